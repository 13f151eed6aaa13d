using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the game as example/ joins it, from empty PlayerPrefs in a file of its
/// own; the engine's state is shared, so tests run one at a time.</summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "playerprefs-" + Guid.NewGuid() + ".txt");
        Time.timeScale = 1;
        Application.quitting = false;
        Host.Register();
    }

    public void Dispose()
    {
        PlayerPrefs.DeleteAll();
    }

    /// <summary>Stores the prefs (pairs of key and int or float), loads the scene and runs its first frame.</summary>
    protected static void Load(string scene, params object[] prefs)
    {
        for (int i = 0; i < prefs.Length; i += 2)
            if (prefs[i + 1] is float value) PlayerPrefs.SetFloat((string)prefs[i], value);
            else PlayerPrefs.SetInt((string)prefs[i], (int)prefs[i + 1]);
        Engine.Load(scene);
        Host.Wait(Host.Step);
    }

    protected static GameObject Obj(string name) => Engine.Objects.Last(o => o.name == name);
    protected static T Get<T>(string name) where T : Component => Obj(name).GetComponent<T>();
    protected static T Script<T>() where T : Component => Engine.Objects.Select(o => o.GetComponent<T>()).First(c => c != null);
    protected static string Text(string name) => Get<tk2dTextMesh>(name).text;
    protected static string Sprite(string name) => Get<tk2dSprite>(name).spriteName;
    protected static float Alpha(string name) => Get<tk2dSprite>(name).color.a;
    protected static bool Active(string name) => Obj(name).activeSelf;
    protected static Sound Sounds => Sound.Instance;
    protected static EnemyTurnUp Waves => Script<EnemyTurnUp>();
    protected static Transform Player => Obj("Player").transform;

    /// <summary>What the game printed (the EasySDK stand-in's answers) while act ran.</summary>
    protected static string Said(Action act)
    {
        var writer = new StringWriter();
        TextWriter old = Console.Out;
        Console.SetOut(writer);
        try { act(); }
        finally { Console.SetOut(old); }
        return writer.ToString();
    }

    /// <summary>Runs frames until the condition holds, at most max seconds; the seconds it took.</summary>
    protected static float Until(Func<bool> condition, float max = 30)
    {
        float waited = 0;
        for (; waited < max && !condition(); waited += Host.Step) Host.Wait(Host.Step);
        Assert.True(condition(), "not within " + max + " s");
        return waited;
    }

    /// <summary>Holds the player at rest at (x, y) for one frame.</summary>
    protected static void Hold(float x, float y)
    {
        Player.position = new Vector3(x, y, -0.55f);
        Obj("Player").rigidbody.velocity = new Vector3(0, 0, 0);
        Host.Wait(Host.Step);
    }

    /// <summary>An obstacle or pickup from its pool, put at (x, y).</summary>
    protected static T Put<T>(T prefab, float x, float y) where T : Component
    {
        T thing = prefab.Spawn();
        thing.transform.position = new Vector3(x, y, -0.55f);
        return thing;
    }
}
