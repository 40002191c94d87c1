/*
 * Checks saving and loading: both IStorageService implementations keep every value type across
 * Engine.Reset, and PlayerPrefs storage rewrites the keys listed as objects. It also checks that
 * the file does not hold plain text, that saving happens on pause and quit but not on resume, and
 * that confirming a cloud sync keeps local data or takes the cloud copy. Last, it checks which
 * sync-device UI services allow interaction.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using Xunit;
using Zalvevex;
using Zalvevex.Common;
using Zalvevex.GUI;
using Zenject;

public class StorageTests : GameTest
{
    [Theory]
    [InlineData(typeof(EncryptedFileStorage))]
    [InlineData(typeof(PlayerPrefsStorage))]
    public void ValuesOutliveARestart(System.Type type)
    {
        var storage = (IStorageService)System.Activator.CreateInstance(type);
        storage.SetInt("i", 7);
        storage.SetBool("b", true);
        storage.SetFloat("f", 1.5f);
        storage.SetLong("l", 1L << 40);
        storage.SetString("s", "text");
        storage.SetStringList("list", new List<string> { "a", "b" });
        storage.SaveImmiediate();
        // Reset begins a new run, so the new instance must read back what SaveImmiediate wrote.
        Engine.Reset();
        storage = (IStorageService)System.Activator.CreateInstance(type);
        Assert.Equal(7, storage.GetInt("i", 0));
        Assert.True(storage.GetBool("b", false));
        Assert.Equal(1.5f, storage.GetFloat("f", 0));
        Assert.Equal(1L << 40, storage.GetLong("l", 0));
        Assert.Equal("text", storage.GetString("s", null));
        Assert.Equal(new[] { "a", "b" }, storage.GetStringList("list"));
        // A missing key returns the default passed in, or null for a list.
        Assert.Equal(3, storage.GetInt("none", 3));
        Assert.Null(storage.GetStringList("none"));
        Assert.False(storage.HasKey("none"));
    }

    [Fact]
    public void PlayerPrefsStorageCarriesBoxedObjects()
    {
        // Keys named in the JSON list under __objects are handled as objects, and saving rewrites
        // cfg in compact form.
        PlayerPrefs.SetString("__objects", "[\"cfg\"]");
        PlayerPrefs.SetString("cfg", "{\"a\": [1, 2]}");
        new PlayerPrefsStorage().SaveImmiediate();
        Engine.Reset();
        Assert.Equal("{\"a\":[1,2]}", PlayerPrefs.GetString("cfg"));
    }

    [Fact]
    public void StorageFileIsEncrypted()
    {
        Storage.SetString("secret", "plain words");
        Storage.Save();
        var bytes = File.ReadAllBytes(Path.Combine(Application.persistentDataPath, "storage.dat"));
        Assert.DoesNotContain("plain words", Encoding.UTF8.GetString(bytes));
    }

    [Fact]
    public void AutoSaveOnQuitAndOnPauseOnly()
    {
        Storage.SetInt("n", 1);
        Engine.SendApplicationPause(false);
        // Resuming writes nothing; pausing and quitting both write the value held in memory.
        Assert.Equal(0, new EncryptedFileStorage().GetInt("n", 0));
        Engine.SendApplicationPause(true);
        Assert.Equal(1, new EncryptedFileStorage().GetInt("n", 0));
        Storage.SetInt("n", 2);
        Engine.SendApplicationQuit();
        Assert.Equal(2, new EncryptedFileStorage().GetInt("n", 0));
    }

    [Fact]
    public void ConfirmSyncKeepsLocalOrTakesCloud()
    {
        var cloud = _container.Resolve<CloudSaveService>();
        var feature = new SaveSystem(_contexts);
        _container.Inject(feature);
        Storage.SetInt("stage", 4);
        // True keeps the local 4 for the cloud. The later local 9 is saved, then false takes the
        // cloud copy. That queues two meta entities, which the save feature consumes in its next
        // Execute, leaving 4 in memory and on disk.
        cloud.ConfirmSync(true);
        Storage.SetInt("stage", 9);
        Storage.Save();
        cloud.ConfirmSync(false);
        Assert.Equal(2, _contexts.meta.GetEntities().Length);
        feature.Execute();
        Assert.Empty(_contexts.meta.GetEntities());
        Assert.Equal(4, Storage.GetInt("stage", 0));
        Assert.Equal(4, new EncryptedFileStorage().GetInt("stage", 0));
    }

    [Fact]
    public void SyncDeviceButtonsAnswer()
    {
        var android = _container.Instantiate<AndroidSyncDeviceUIService>();
        var ios = _container.Instantiate<IOSSyncDeviceUIService>();
        Assert.True(_container.Instantiate<EditorSyncDeviceUIService>().SetInteractive());
        // Of the three, only the Android service returns false.
        Assert.False(android.SetInteractive());
        Assert.True(ios.SetInteractive());
    }
}
