/*
 * Keeps a streak of daily logins. At startup, a first-ever login time is stored if none exists,
 * and the streak is loaded from storage. When CheckLoginsInARowSystem's OnEnter runs, it compares
 * calendar days with the last login, records the new time and adjusts the streak. Any add or
 * replace of the streak component makes SaveLoginsInARowSystem write the value back to storage.
 */
using System;
using System.Collections.Generic;
using Entitas;
using Zalvevex.Common;
using Zenject;

namespace Zalvevex
{
    public class InitLoginDateTimeSystem : IInitializeSystem
    {
        public const string LoginsInARowKey = "loginsInARow";

        private readonly Contexts _contexts;
        [Inject] private readonly IStorageService _storage;
        [Inject] private readonly LoginService _loginService;

        public InitLoginDateTimeSystem(Contexts contexts)
        {
            _contexts = contexts;
        }

        public void Initialize()
        {
            // On a first run the time becomes now, so a later day check finds 0 days and leaves
            // the streak at its loaded value.
            if (_loginService.LastLogin == null)
            {
                _loginService.LastLogin = DateTime.Now;
            }
            _contexts.meta.ReplaceLoginsInARow(_storage.GetInt(LoginsInARowKey, 1));
        }
    }

    // A login on the next day adds one to the streak, a later one starts it again.
    public class CheckLoginsInARowSystem : EnterGameStateSystem
    {
        [Inject] private readonly LoginService _loginService;

        public CheckLoginsInARowSystem(Contexts contexts, GameState state) : base(contexts, state)
        {
        }

        protected override void OnEnter(GameState previous)
        {
            var now = DateTime.Now;
            // Compares dates, not times: a login late one evening and another just after midnight
            // are 1 day apart, and a missing last login counts as now, giving 0.
            var days = (now.Date - _loginService.LastLogin.GetValueOrDefault(now).Date).Days;
            _loginService.LastLogin = now;
            _contexts.meta.flagSaveRequest = true;

            // A gap of 0 days, or a negative gap such as after the clock was set back, leaves the
            // streak unchanged.
            if (days == 1)
            {
                _contexts.meta.ReplaceLoginsInARow(_contexts.meta.loginsInARow.value + 1);
            }
            else if (days > 1)
            {
                _contexts.meta.ReplaceLoginsInARow(1);
            }
        }
    }

    public class SaveLoginsInARowSystem : TriggeredSystem<MetaEntity>
    {
        [Inject] private readonly IStorageService _storage;

        public SaveLoginsInARowSystem(Contexts contexts) : base(contexts, contexts.meta)
        {
        }

        protected override IMatcher<MetaEntity> Trigger => MetaMatcher.LoginsInARow;

        /// <summary>
        /// Runs whenever CheckLoginsInARowSystem replaces the streak, which only raises the save
        /// flag itself, so this is the step that writes the count.
        /// </summary>
        protected override void Execute(List<MetaEntity> entities)
        {
            _storage.SetInt(InitLoginDateTimeSystem.LoginsInARowKey, _contexts.meta.loginsInARow.value);
            _contexts.meta.flagSaveRequest = true;
        }
    }
}
