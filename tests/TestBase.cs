using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is static: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts every test from a fresh engine and fresh game statics, and fails a test whose
/// scripts threw.</summary>
public abstract class TestBase : IDisposable
{
    protected readonly StringWriter Log = new StringWriter();

    protected TestBase()
    {
        Engine.Out = Log;
        Engine.Reset();
        Engine.ClearScenes();
        typeof(GameManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        typeof(Task1).GetField("taskIn_Count", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
        Task1.box_Count = Task3.enemy_Count = Task4.ScreenShort_Count = 0;
        typeof(RewardedVideoHelper).GetField("rewardedVideoAd", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, 0);
    }

    public void Dispose()
    {
        // A kept light cycle whose Sun went with its level ends as in Unity, with this error.
        Assert.DoesNotContain(Engine.Errors, e => !(e is MissingReferenceException));
    }

    protected static void Run(double seconds) { Engine.Run(seconds); }

    /// <summary>Any object of the scene by name, inactive ones too.</summary>
    protected static GameObject Obj(string name) { return Engine.SceneObjects.First(o => o.name == name); }

    protected static T Put<T>(string name = "Subject") where T : Component { return new GameObject(name).AddComponent<T>(); }

    /// <summary>Typed player commands.</summary>
    protected static void Play(params string[] commands)
    {
        foreach (string command in commands) Player.Execute(command);
    }

    /// <summary>From Splash through the menus, the showroom and the level selection into LevelN,
    /// won already, on its panel.</summary>
    protected static GamePlay ToLevel(int level, string mood = "Mood_Free")
    {
        Player.Start();
        Play("wait 3.1");
        PlayerPrefsX.SetBool("level" + level, false);
        Play("click main_menu_script " + mood, "wait 3.1", "click Car_Selection Goto_GamePlay", "wait 0.5");
        for (int i = 1; i < level; i++) Play("click Level_Selection Btn_Next");
        Play("click Level_Selection SelectLevel " + level, "wait 0.1");
        return UnityEngine.Object.FindObjectOfType<GamePlay>();
    }

    protected static int Coins { get { return PlayerPrefs.GetInt("currency"); } }
}
