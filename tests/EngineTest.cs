using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts as a fresh run of the program, with its own data folder.
public abstract class EngineTest
{
    protected EngineTest()
    {
        Engine.Reset();
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "zalvevex-tests", Path.GetRandomFileName());
    }

    protected static void Frames(int count, float deltaTime = 0.1f)
    {
        for (var i = 0; i < count; i++) Engine.RunFrame(deltaTime);
    }

    protected static T Add<T>(string name = "go", Transform parent = null) where T : Component
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent, false);
        return go.transform as T ?? go.AddComponent<T>();
    }
}
