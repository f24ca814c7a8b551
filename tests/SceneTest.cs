using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What the tests share: the level as the example builds it, frames of 0.02 s, triggers, and the
/// engine's time scale and the ad stand-in put back after each test.
/// </summary>
public class SceneTest : System.IDisposable
{
    protected static GameManager Level(int level = 1)
    {
        Engine.LevelBuilder = global::Level.Build;
        Application.LoadLevel(level);
        return GameManager.Instance;
    }

    protected static carStatsBox Car() { return Object.FindObjectOfType<carStatsBox>(); }

    protected static void Run(float seconds)
    {
        for (int i = 0; i < (int)(seconds / 0.02f + 0.5f); i++) Engine.RunFrame(0.02f);
    }

    protected static Collider Trigger(string tag) { return new GameObject(tag) { tag = tag }.AddComponent<Collider>(); }

    protected static string Text(GameObject g) { return g.GetComponentInChildren<UnityEngine.UI.Text>().text; }

    /// <summary>
    /// Four flags with only the i-th set.
    /// </summary>
    protected static bool[] Only(int i) { return Enumerable.Range(0, 4).Select(j => j == i).ToArray(); }

    public void Dispose()
    {
        Time.timeScale = 1;
        Heyzap.HZIncentivizedAd.NoFill = false;
    }
}
