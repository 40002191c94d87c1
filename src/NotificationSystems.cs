/*
 * Handles local notifications: pending ones are cancelled at startup, and each pause of the
 * application schedules a reminder one day ahead.
 */
using System;
using Entitas;
using Notifications;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitNotificationsSystem : IInitializeSystem
    {
        public InitNotificationsSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            // This runs only at startup, so a reminder scheduled on a pause is not cancelled when
            // the app simply resumes.
            NotificationCenter.CancelAll();
        }
    }

    // A come-back reminder is scheduled when the app goes to the background.
    public class ScheduleNotificationsSystem : IInitializeSystem
    {
        [Inject] private readonly IApplicationEventService _applicationEvents;

        public ScheduleNotificationsSystem(Contexts contexts)
        {
        }

        public void Initialize()
        {
            _applicationEvents.ApplicationPause.Add(paused =>
            {
                if (paused)
                {
                    NotificationCenter.Schedule("Zalvevex", "Come back and play!", DateTime.Now.AddDays(1));
                }
            });
        }
    }
}
