/*
 * Emulates the cloud with a file under persistentDataPath, raising the provider events
 * synchronously inside Save and Load. There is no network, so IsTimeout is always false.
 */
using System;
using System.IO;
using UnityEngine;

namespace Zalvevex.Common
{
    // The editor's cloud: one file in a local folder.
    public class EditorCloudFileProvider : ICloudFileProvider
    {
        public event Action OnCloudSaved;
        public event Action<string> OnCloudLoaded;

        private bool _downloaded;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "Cloud", "save.json");

        public void Save(string contents)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllText(FilePath, contents);
            OnCloudSaved?.Invoke();
        }

        public void Load()
        {
            // With no file yet, an empty JSON object is passed on, so Deserialize merges nothing.
            var contents = File.Exists(FilePath) ? File.ReadAllText(FilePath) : "{}";
            // Set before the event fires, so OnCloudLoaded handlers already see IsDownloaded
            // return true.
            _downloaded = true;
            OnCloudLoaded?.Invoke(contents);
        }

        public bool IsTimeout()
        {
            return false;
        }

        public bool IsDownloaded()
        {
            return _downloaded;
        }
    }
}
