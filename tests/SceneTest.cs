using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test gets a fresh engine state, its own persistent data path and the example's scene after its first
/// frame.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected readonly string dataPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    protected GameScene scene;

    protected SceneTest()
    {
        Application.isEditor = false;
        Application.persistentDataPath = dataPath;
        Restart();
    }

    protected string saveFile => Path.Combine(dataPath, "Saves", "save.dat");

    protected void Restart()
    {
        Engine.Reset();
        scene = GameScene.Build();
        Engine.Frame();
    }

    public void Dispose()
    {
        if (Directory.Exists(dataPath))
        {
            Directory.Delete(dataPath, true);
        }
    }
}
