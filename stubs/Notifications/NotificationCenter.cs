// Stand-in for the device's local notification API (a device, not rebuilt): it records what is
// scheduled.
using System;
using System.Collections.Generic;

namespace Notifications
{
    public static class NotificationCenter
    {
        public static List<(string title, string text, DateTime fireTime)> Scheduled { get; } = new List<(string, string, DateTime)>();

        public static void Schedule(string title, string text, DateTime fireTime) => Scheduled.Add((title, text, fireTime));

        public static void CancelAll() => Scheduled.Clear();
    }
}
