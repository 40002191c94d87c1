/*
 * Stores plain values directly in Unity `PlayerPrefs`. Objects tracked by the `StorageBase` base
 * are kept as strings under their own names, with the list of their names stored under
 * `ObjectsKey` as JSON. The constructor loads right away. `Save` writes the name list, then each
 * boxed object, then flushes.
 */
using System.Collections.Generic;
using System.Linq;
using MiniJSON;
using UnityEngine;

namespace Zalvevex.Common
{
	
	public class PlayerPrefsStorage : StorageBase
	{
		public PlayerPrefsStorage()
		{
			Load();
		}

		public override void Clear()
		{
			base.Clear();
			PlayerPrefs.DeleteAll();
		}

		public override bool GetBool(string key, bool defaultValue)
		{
			// A bool is stored as 1 or 0, and any nonzero int reads back as true.
			return (PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0);
		}

		public override float GetFloat(string key, float defaultValue)
		{
			return PlayerPrefs.GetFloat(key, defaultValue);
		}

		public override int GetInt(string key, int defaultValue)
		{
			return PlayerPrefs.GetInt(key, defaultValue);
		}

		public override long GetLong(string key, long defaultValue)
		{
			// A long is kept as a string because `PlayerPrefs` has no 64-bit integer. `long.Parse`
			// throws if the key holds text that is not a number.
			return PlayerPrefs.HasKey(key) ? long.Parse(PlayerPrefs.GetString(key)) : defaultValue;
		}

		public override string GetString(string key, string defaultValue)
		{
			return PlayerPrefs.GetString(key, defaultValue);
		}

		public override List<string> GetStringList(string key)
		{
		    // Returns null rather than an empty list when the key is absent; any element of the
		    // stored JSON array that is not a string is dropped.
		    if (!PlayerPrefs.HasKey(key))
            {
                return null;
            }

			return (Json.Deserialize(PlayerPrefs.GetString(key, "[]")) as List<object>).OfType<string>().ToList();
		}

		public override bool HasKey(string key)
		{
			return PlayerPrefs.HasKey(key);
		}

		public override void Load(bool isCloudSync = false)
		{
			UnboxObjects();
			Loaded();
		}

		/// <summary>
		/// The `immiediate` flag is not checked; every call ends with `PlayerPrefs.Save`.
		/// </summary>
		protected override void Save(bool immiediate)
		{
			Saving();
		    // The name list is written before the objects it refers to.
		    PlayerPrefs.SetString(ObjectsKey, Json.Serialize(_objects.ToList()));
			foreach (string objectName in _objects)
			{
				PlayerPrefs.SetString(objectName, (string)BoxObject(objectName, _storage, _objects));
			}
			PlayerPrefs.Save();
		}

		public override void SetBool(string key, bool value)
		{
			PlayerPrefs.SetInt(key, value ? 1 : 0);
		}

		public override void SetDontSync(string key)
		{
			// no sync for Playerprefs
		}

		public override void SetFloat(string key, float value)
		{
			PlayerPrefs.SetFloat(key, value);
		}

		public override void SetInt(string key, int value)
		{
			PlayerPrefs.SetInt(key, value);
		}

		public override void SetLong(string key, long value)
		{
			PlayerPrefs.SetString(key, value.ToString());
		}

		public override void SetString(string key, string value)
		{
			PlayerPrefs.SetString(key, value);
		}
		public override void SetStringList(string key, List<string> value)
		{
			PlayerPrefs.SetString(key, Json.Serialize(value));
		}
	}
}
