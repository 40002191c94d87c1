/*
 * Holds every value in one dictionary, filled by the Set methods and saved or loaded by a
 * subclass. Getters convert the stored value to the requested type, so numbers read back from JSON
 * work with any numeric getter. Serialize and Deserialize move the whole dictionary, minus the
 * keys marked don't-sync, to and from one JSON text for the cloud. Objects are boxed to JSON text
 * and unboxed back into values, with their names listed under ObjectsKey.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using MiniJSON;

namespace Zalvevex.Common
{
    // Keeps values by key in _storage. An object is a value kept as one JSON text under its own
    // name, the names listed under ObjectsKey.
    public abstract class StorageBase : IStorageService
    {
        protected const string ObjectsKey = "__objects";

        protected Dictionary<string, object> _storage = new Dictionary<string, object>();
        protected HashSet<string> _objects = new HashSet<string>();
        private readonly HashSet<string> _dontSync = new HashSet<string>();

        /// <summary>
        /// Both public save calls go to the subclass's Save(bool), differing only in the flag.
        /// </summary>
        public void Save()
        {
            Save(false);
        }

        public void SaveImmiediate()
        {
            Save(true);
        }

        protected abstract void Save(bool immiediate);

        public abstract void Load(bool isCloudSync = false);

        // Hooks for a storage that must act once loading is done or before saving starts.
        protected virtual void Loaded()
        {
        }

        protected virtual void Saving()
        {
        }

        /// <summary>
        /// The don't-sync marks survive a Clear.
        /// </summary>
        public virtual void Clear()
        {
            _storage.Clear();
            _objects.Clear();
        }

        /// <summary>
        /// Returns the object's value as JSON text, or null for a name that is not a registered
        /// object.
        /// </summary>
        protected object BoxObject(string objectName, Dictionary<string, object> storage, HashSet<string> objects)
        {
            return objects.Contains(objectName) ? Json.Serialize(storage[objectName]) : null;
        }

        /// <summary>
        /// Reads each name listed under ObjectsKey, registers it and replaces its stored JSON text
        /// with the parsed value. A missing list means no objects.
        /// </summary>
        protected void UnboxObjects()
        {
            foreach (var objectName in GetStringList(ObjectsKey) ?? new List<string>())
            {
                _objects.Add(objectName);
                _storage[objectName] = Json.Deserialize(GetString(objectName, "null"));
            }
        }

        private T Get<T>(string key, T defaultValue)
        {
            // Convert.ChangeType uses the invariant culture, so a stored 3L read with GetInt gives
            // 3 and "1.5" read with GetFloat gives 1.5 under any locale. A long beyond int range
            // makes the conversion throw OverflowException.
            return _storage.TryGetValue(key, out var value) ? (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture) : defaultValue;
        }

        public virtual bool HasKey(string key) => _storage.ContainsKey(key);
        public virtual bool GetBool(string key, bool defaultValue) => Get(key, defaultValue);
        public virtual float GetFloat(string key, float defaultValue) => Get(key, defaultValue);
        public virtual int GetInt(string key, int defaultValue) => Get(key, defaultValue);
        public virtual long GetLong(string key, long defaultValue) => Get(key, defaultValue);
        public virtual string GetString(string key, string defaultValue) => Get(key, defaultValue);
        /// <summary>
        /// Returns null when the key is missing or does not hold a list. Items that are not strings
        /// are dropped.
        /// </summary>
        public virtual List<string> GetStringList(string key) => (_storage.GetValueOrDefault(key) as IEnumerable<object>)?.OfType<string>().ToList();
        public virtual void SetBool(string key, bool value) => _storage[key] = value;
        public virtual void SetFloat(string key, float value) => _storage[key] = value;
        public virtual void SetInt(string key, int value) => _storage[key] = value;
        public virtual void SetLong(string key, long value) => _storage[key] = value;
        public virtual void SetString(string key, string value) => _storage[key] = value;
        /// <summary>
        /// Stored as a list of objects, the same shape a list has after JSON parsing.
        /// </summary>
        public virtual void SetStringList(string key, List<string> value) => _storage[key] = value.Cast<object>().ToList();
        public virtual void SetDontSync(string key) => _dontSync.Add(key);

        public string Serialize()
        {
            // Copies every pair except the don't-sync keys, so the local dictionary is left
            // untouched.
            return Json.Serialize(_storage.Where(p => !_dontSync.Contains(p.Key)).ToDictionary(p => p.Key, p => p.Value));
        }

        /// <summary>
        /// Merges the cloud values into the current ones. For example, {"a":1} over {"a":0,"b":2}
        /// gives {"a":1,"b":2}.
        /// </summary>
        public void Deserialize(string contents)
        {
            foreach (var pair in (Dictionary<string, object>)Json.Deserialize(contents))
            {
                _storage[pair.Key] = pair.Value;
            }
            // The merged result is written to disk at once.
            SaveImmiediate();
        }
    }
}
