// The host's part, done by the engine in the real game: it builds the three scenes in code (the
// engine's scene files are not written), with the objects of shared/SCENES.md, runs frames and
// passes on taps, keys and UI button messages.
using System;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host
{
    public const float Step = 1f / 60;
    public static int screenWidth = 960, screenHeight = 640;

    public static void Register()
    {
        Engine.Register("Start", BuildStart);
        Engine.Register("Introduce", BuildIntroduce);
        Engine.Register("Game", BuildGame);
    }

    /// <summary>Runs frames for that many real seconds, until the game quits.</summary>
    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds / Step) && !Application.quitting; i++) Engine.Frame(Step);
    }

    /// <summary>Taps the screen: button 0 down in one frame, up in the next.</summary>
    public static void Tap()
    {
        Input.Tap();
        Wait(2 * Step);
    }

    public static void Key(KeyCode key)
    {
        Input.Press(key);
        Wait(Step);
    }

    /// <summary>A UI button: its message goes to the scene's active objects.</summary>
    public static void Press(string message)
    {
        foreach (GameObject o in new System.Collections.Generic.List<GameObject>(Engine.Objects)) o.SendMessage(message);
    }

    /// <summary>The loaded scene and what a player would see and hear in it.</summary>
    public static string Show()
    {
        var text = new StringBuilder("scene " + Application.loadedLevelName);
        if (GameObject.Find("Blood") != null) text.Append(", health " + Blood.bleed.ToString("f2", CultureInfo.InvariantCulture));
        text.AppendLine();
        foreach (GameObject o in Engine.Objects)
        {
            if (!o.activeSelf) continue;
            var line = new StringBuilder();
            var mesh = o.GetComponent<tk2dTextMesh>();
            if (mesh != null && mesh.text != "") line.Append(" text \"" + mesh.text.Replace("\n", "\\n") + "\"");
            var sprite = o.GetComponent<tk2dSprite>();
            if (sprite != null) line.Append(" sprite " + (sprite.spriteName ?? "-") + " alpha " + sprite.color.a.ToString("0.##", CultureInfo.InvariantCulture));
            var animator = o.GetComponent<tk2dSpriteAnimator>();
            if (animator != null && animator.playing) line.Append(" clip " + animator.clip);
            foreach (AudioSource source in o.GetComponents<AudioSource>())
                if (source.isPlaying) line.Append(" playing " + source.clip.name);
            text.AppendLine("  " + o.name + " " + o.transform.position + line);
        }
        return text.ToString();
    }

    static GameObject Make(string name, float x = 0, float y = 0, float z = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, z);
        return o;
    }

    static Component Add(GameObject o, Type type)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
    }

    /// <summary>Hands each public field of the script that is still empty its object, named after
    /// the field: a GameObject, a Transform, a component on an object of its own, a clip, or a
    /// prefab (an inactive object with that script and a trigger box, tagged Enemy). The fields
    /// named in inactive get objects that start switched off.</summary>
    static T Fill<T>(T script, params string[] inactive) where T : MonoBehaviour
    {
        foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            Type type = field.FieldType;
            if (field.GetValue(script) != null || type.IsValueType) continue;
            if (type == typeof(AudioClip))
            {
                field.SetValue(script, new AudioClip { name = field.Name });
                continue;
            }
            GameObject o = Make(field.Name);
            if (Array.IndexOf(inactive, field.Name) >= 0 || typeof(MonoBehaviour).IsAssignableFrom(type)) o.SetActive(false);
            if (typeof(MonoBehaviour).IsAssignableFrom(type))
            {
                o.tag = "Enemy";
                o.AddComponent<Collider>().isTrigger = true;
            }
            field.SetValue(script, type == typeof(GameObject) ? o : type == typeof(Transform) ? o.transform : (object)Add(o, type));
        }
        return script;
    }

    static void Camera()
    {
        GameObject camera = Make("Main Camera");
        Camera view = camera.AddComponent<Camera>();
        view.pixelWidth = screenWidth;
        view.pixelHeight = screenHeight;
        camera.AddComponent<tk2dCamera>();
        camera.AddComponent<CameraController>();
        Fill(Make("Sound").AddComponent<Sound>());
    }

    static void BuildStart()
    {
        Camera();
        var control = Make("StartbuttonControl").AddComponent<StartbuttonControl>();
        Make("Start");
        Make("Title");
        control.chick = Make("chick", -8.7f).AddComponent<tk2dSpriteAnimator>();
        Fill(control, "introduce1", "introduce2", "introduce3");
    }

    static void BuildIntroduce()
    {
        Fill(Make("Story").AddComponent<Story>(), "black");
    }

    static void BuildGame()
    {
        Camera();
        GameObject score = Make("Score");
        score.AddComponent<tk2dTextMesh>();
        Fill(score.AddComponent<Score>());

        GameObject player = Make("Player", 2, 1.45f, -0.55f);
        player.tag = "Player";
        var playerSprite = player.AddComponent<tk2dSprite>();
        player.AddComponent<tk2dSpriteAnimator>();
        player.AddComponent<Collider>();
        player.AddComponent<Rigidbody>();

        GameObject blood = Make("Blood");
        blood.AddComponent<tk2dSprite>();
        var health = blood.AddComponent<Blood>();
        health.player = playerSprite;
        Fill(health, "gameover", "newrecord", "revive");
        Fill(health.revive.gameObject.AddComponent<Revive>());

        Fill(player.AddComponent<Player>(), "chickbleed2");
        GameObject ground = Make("Ground", 5, 0.45f, -0.55f);
        ground.tag = "Ground";
        ground.AddComponent<Collider>().size = new Vector3(40, 1, 1);

        var waves = Fill(Make("EnemyTurnUp").AddComponent<EnemyTurnUp>(), "guide1", "guide2", "guide3", "guide4", "guide5", "guide6");
        waves.enemy2.gameObject.tag = "Enemy2";
        waves.addbleed.gameObject.tag = "Addbleed";
        waves.enemy8.gameObject.AddComponent<Rigidbody>().useGravity = false;
        waves.enemy9.gameObject.AddComponent<tk2dSpriteAnimator>();

        Fill(Make("BackGround").AddComponent<BackGround>());
        Make("Background7-1");
        Make("PointUpLeft", -9.6f, 6.4f);
        Make("PointUpRight", 9.6f, 6.4f);
        Make("MyAchieve");
        Make("pointMiddleCenter");
        Make("10").AddComponent<score10>();
        Make("20").AddComponent<score20>();
        Make("30").AddComponent<score30>();
        Make("40").AddComponent<score40>();
        Make("50").AddComponent<score50>();
        Make("backSpeed", 11, 5).AddComponent<backSpeed>();
        GameObject bird = Make("Bird", -4, 5);
        bird.AddComponent<tk2dSpriteAnimator>().defaultClip = "Bird";
        bird.AddComponent<Bird>();
    }
}
