/*
 * Persists the last login time as a tick count under one storage key; reading gives null when that
 * key has never been written.
 */
using System;
using Zalvevex.Common;

namespace Zalvevex
{
    public class LoginService
    {
        private const string LastLoginKey = "lastLogin";

        private readonly IStorageService _storage;

        public LoginService(IStorageService storage)
        {
            _storage = storage;
        }

        public DateTime? LastLogin
        {
            get => _storage.HasKey(LastLoginKey) ? new DateTime(_storage.GetLong(LastLoginKey, 0)) : null;
            set => _storage.SetLong(LastLoginKey, value.Value.Ticks);
        }
    }
}
