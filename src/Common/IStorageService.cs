/*
 * The key–value store behind settings, progress and cloud saves, implemented by StorageBase and
 * its subclasses. Getters return the given default when a key is missing. Setters change only the
 * in-memory values until Save or SaveImmiediate is called.
 */
using System.Collections.Generic;

namespace Zalvevex.Common
{
    public interface IStorageService
    {
        void Save();

        /// <summary>
        /// In StorageBase both save calls reach Save(bool), and the flag is the only difference
        /// between them.
        /// </summary>
        void SaveImmiediate();

        /// <summary>
        /// CompleteCloudSaveSyncSystem passes true after a cloud sync. The constructor of
        /// EncryptedFileStorage uses the default.
        /// </summary>
        void Load(bool isCloudSync = false);

        void Clear();

        bool HasKey(string key);

        bool GetBool(string key, bool defaultValue);

        float GetFloat(string key, float defaultValue);

        int GetInt(string key, int defaultValue);

        long GetLong(string key, long defaultValue);

        string GetString(string key, string defaultValue);

        /// <summary>
        /// Has no default value. The StorageBase version returns null for a missing key.
        /// </summary>
        List<string> GetStringList(string key);

        void SetBool(string key, bool value);

        void SetFloat(string key, float value);

        void SetInt(string key, int value);

        void SetLong(string key, long value);

        void SetString(string key, string value);

        void SetStringList(string key, List<string> value);

        /// <summary>
        /// Keys marked here are left out of Serialize, so they stay on this device.
        /// </summary>
        void SetDontSync(string key);

        // The synced values as one text, for the cloud save, and back.
        string Serialize();

        void Deserialize(string contents);
    }
}
