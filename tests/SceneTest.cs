using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's stand-in keeps its scene and frame loop in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its scene as the example does, with PlayerPrefs in a file of the tests' own,
/// and closes the scene when it ends.
/// </summary>
public abstract class SceneTest : IDisposable
{
    protected SceneTest() =>
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", Path.Combine(Path.GetTempPath(), "citydriving-tests-prefs.txt"));

    public void Dispose()
    {
        while (UnityEngine.Object.FindObjectOfType(typeof(Component)) is Component component)
            UnityEngine.Object.Destroy(component.gameObject);
    }
}
