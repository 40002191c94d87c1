/*
 * Stores the whole StorageBase dictionary as MiniJSON text encrypted with AES in CBC mode. Each
 * file is the 16-byte IV followed by the ciphertext. Load runs once in the constructor. Save
 * rewrites the whole file on every call and ignores the immediate flag.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using MiniJSON;
using UnityEngine;

namespace Zalvevex.Common
{
    // Keeps every value in one AES-encrypted file under Application.persistentDataPath.
    public class EncryptedFileStorage : StorageBase
    {
        /// <summary>
        /// A SHA-256 hash is 32 bytes, so AES runs with a 256-bit key derived from a fixed text.
        /// </summary>
        private static readonly byte[] Key = SHA256.HashData(Encoding.UTF8.GetBytes("Zalvevex.Storage"));

        private readonly string _path = Path.Combine(Application.persistentDataPath, "storage.dat");

        public EncryptedFileStorage()
        {
            Load();
        }

        public override void Load(bool isCloudSync = false)
        {
            if (File.Exists(_path))
            {
                var data = File.ReadAllBytes(_path);
                using var aes = Aes.Create();
                aes.Key = Key;
                // The first 16 bytes are the IV written by Save, and the rest is the ciphertext.
                var json = Encoding.UTF8.GetString(aes.DecryptCbc(data.Skip(16).ToArray(), data.Take(16).ToArray()));
                // The loaded dictionary replaces the current one. When no file exists, the current
                // values are kept.
                _storage = (Dictionary<string, object>)Json.Deserialize(json);
            }
            Loaded();
        }

        protected override void Save(bool immiediate)
        {
            // The Saving hook runs first, so a subclass can still change _storage before it is
            // written.
            Saving();
            Directory.CreateDirectory(Application.persistentDataPath);
            using var aes = Aes.Create();
            aes.Key = Key;
            // Aes.Create produces a fresh random IV, which is stored in front of the data so Load
            // can read it back.
            var encrypted = aes.EncryptCbc(Encoding.UTF8.GetBytes(Json.Serialize(_storage)), aes.IV);
            File.WriteAllBytes(_path, aes.IV.Concat(encrypted).ToArray());
        }
    }
}
