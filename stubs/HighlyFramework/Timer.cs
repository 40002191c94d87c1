// Stand-in for the Highly framework's timers (HighlyFramework.Timers): delayed calls that fire on
// the player loop's frame time.
using System;
using System.Collections.Generic;

namespace HighlyFramework.Timers
{
    public static class Timer
    {
        private static readonly List<Task> _tasks = new List<Task>();

        public class Task
        {
            internal float left;
            internal Action action;

            public void Abort() => _tasks.Remove(this);
        }

        // recursive: the action may itself start a new delayed call, which then runs from the next frame.
        public static Task InvokeDelayed(float seconds, Action action, bool recursive = false)
        {
            var task = new Task { left = seconds, action = action };
            _tasks.Add(task);
            return task;
        }

        internal static void Update(float deltaTime)
        {
            foreach (var task in _tasks.ToArray())
            {
                task.left -= deltaTime;
                if (task.left > 0 || !_tasks.Remove(task)) continue;
                task.action();
            }
        }

        internal static void Clear() => _tasks.Clear();
    }
}
