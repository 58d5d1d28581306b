// The host's part that Unity and Android play on a phone: the scene, the frames and the player's input.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Builds one of two scenes, then plays it a frame at a time. Input is given in screen pixels from
/// the top-left and flipped to the engine's bottom-left before it is queued.
/// </summary>
public class Host
{
    /// <summary>
    /// Each frame advances game time by a thirtieth of a second, so Wait(1) runs 30 frames.
    /// </summary>
    public const float Step = 1f / 30;

    /// <summary>The Android activity handed to the engine; null off Android.</summary>
    public readonly AndroidActivity activity;

    /// <summary>How many placeholders each texture array gets: as many as the code indexes.</summary>
    static readonly Dictionary<string, int> textureCounts = new Dictionary<string, int>
    {
        ["t_rnums"] = 10, ["t_ynums"] = 10, ["t_snums"] = 10, ["t_rolleyes"] = 6, ["t_sideslight"] = 3,
        ["t_which_coin"] = 3, ["t_star_b"] = 2, ["t_coin_remain"] = 2, ["texiao_level_up"] = 20,
        ["texiao_prize"] = 20, ["texiao_bomb"] = 10, ["t_singleprize"] = 24, ["t_a_prizes"] = 1, ["t_a_nums"] = 0,
    };

    /// <summary>Loads the game's scene, or AllStatus's with old, and runs its first frame.</summary>
    public Host(bool old = false, bool desktop = false, int width = 0, int height = 0, string prefs = "PlayerPrefs.txt")
    {
        // On desktop the activity stays null, so UnityPlayer.currentActivity gives null, as it
        // does off Android.
        if (!desktop) activity = new AndroidActivity();
        // A size of 0 falls back to a default: old gives 800 by 480, otherwise 480 by 800, and
        // --screen overrides each side separately.
        Engine.Reset(width > 0 ? width : old ? 800 : 480, height > 0 ? height : old ? 480 : 800,
            desktop ? RuntimePlatform.LinuxPlayer : RuntimePlatform.Android, prefs, activity);
        if (old) LoadAllStatus(); else LoadGame();
        // The first frame runs Awake, Start and Update on every behaviour in the scene, then one
        // physics step and a paint, so Show already has output right after construction.
        Frames(1);
    }

    static void LoadGame()
    {
        // Bodies that fall inside x -1.2..17 and z -4..4 stop at y 1; bodies outside that
        // rectangle keep falling.
        Engine.Table(1, -1.2f, 17, -4, 4);
        var camera = new GameObject("Main Camera");
        var fc = camera.AddComponent<FrenziedControl>();
        fc.cam = camera.AddComponent<Camera>();
        // Each sound object hangs under the camera, so a path such as "Main Camera/level_up"
        // reaches it through GameObject.Find.
        foreach (string name in new[] { "coin_remain_audio", "click_ui_audio", "get_coin_happy", "prize_fall_to_desk",
                                        "level_up", "prize_fall_sides", "get_prize_happy", "bomb_explode" })
        {
            var child = new GameObject(name);
            child.AddComponent<AudioSource>();
            child.transform.SetParent(camera.transform);
        }
        new GameObject("force").transform.position = new Vector3(8.34f, -10, 0);
        new GameObject("debug").AddComponent<GUIText>();
        fc.r_shetou = new GameObject("r_shetou").transform;
        fc.r_shetou.position = new Vector3(12.4f, 1, 0);

        // These are prefabs outside the scene: physics and messages skip them until Instantiate
        // copies them in.
        fc.r_coin = Coin("r_coin", 1);
        fc.r_coin_5 = Coin("r_coin_5", 5);
        fc.r_coin_10 = Coin("r_coin_10", 10);
        fc.r_coin_big = Piece<ForBigCoin>("r_coin_big");
        fc.r_coin_spec = Piece<ForSpecCoin>("r_coin_spec");
        fc.r_coin_wall = Piece<ForCoinWall>("r_coin_wall");
        fc.r_coin_xp = Piece<ForCoinXP>("r_coin_xp");
        fc.r_giant_coin = Piece<ForCoinGiant>("r_giant_coin");
        fc.r_bomb = Piece<ForBomb>("r_bomb");
        fc.r_prizes = new Transform[24];
        for (int i = 0; i < 24; i++)
        {
            fc.r_prizes[i] = Piece<Destroy_prize>("r_prizes" + i);
            // The tens digit counts groups of four and the units digit the place within the group.
            // For example, i=0 gives 11, i=3 gives 14, i=4 gives 21 and i=23 gives 64.
            fc.r_prizes[i].GetComponent<Destroy_prize>().mark = (i / 4 + 1) * 10 + i % 4 + 1;
        }
        // The wall gets no Rigidbody, so its copies are never moved by the physics step.
        var wall = Engine.Prefab("r_wall");
        wall.AddComponent<ForWall>();
        fc.r_wall = wall.transform;
        Textures(fc);
    }

    static void LoadAllStatus()
    {
        // This scene uses its own table: top -7.35f (not 1), x -0.8..7.3 and z 10..? is wrong; the
        // arguments are top 1, x -7.35..10 and z -0.8..7.3.
        Engine.Table(1, -7.35f, 10, -0.8f, 7.3f);
        var ui = new GameObject("UI show");
        var status = ui.AddComponent<AllStatus>();
        ui.AddComponent<QuitKey>();
        new GameObject("GUI Text").AddComponent<GUIText>();
        var mesh = new GameObject("Mesh");
        mesh.AddComponent<MoveMesh>();
        // Because of this parent, Find("tuijinbi_plus/Mesh") reaches the mesh, while a plain
        // Find("Mesh") skips it, since path lookups start only from root objects.
        mesh.transform.SetParent(new GameObject("tuijinbi_plus").transform);
        status.r_coin = Body<CoinDestroy>("r_coin").transform;
        status.r_prize1 = Body<SpecialPrize>("r_prize1").transform;
        status.r_prize2 = Body<SpecialPrize>("r_prize2").transform;
        status.r_prize3 = Body<SpecialPrize>("r_prize3").transform;
        status.r_prize4 = Body<SpecialPrize>("r_prize4").transform;
        status.r_prize5 = Body<SpecialPrize>("r_prize5").transform;
        status.r_prize6 = Body<SpecialPrize>("r_prize6").transform;
        Textures(status);
    }

    /// <summary>
    /// The behaviour is added before the Rigidbody, so GetComponent finds it first among the added
    /// components.
    /// </summary>
    static GameObject Body<T>(string name) where T : MonoBehaviour, new()
    {
        var go = Engine.Prefab(name);
        go.AddComponent<T>();
        go.AddComponent<Rigidbody>();
        return go;
    }

    static Transform Piece<T>(string name) where T : MonoBehaviour, new()
    {
        var go = Body<T>(name);
        go.AddComponent<AudioSource>();
        return go.transform;
    }

    static Transform Coin(string name, int value)
    {
        var coin = Piece<Destroy_coin_trem>(name);
        coin.GetComponent<Destroy_coin_trem>().value = value;
        return coin;
    }

    /// <summary>A blank placeholder named after each texture field, with its index in an array.</summary>
    static void Textures(MonoBehaviour behaviour)
    {
        // GetFields returns only public fields, so private texture fields stay unset. Every public
        // Texture2D[] field must have a key in textureCounts, or the indexer throws
        // KeyNotFoundException.
        foreach (FieldInfo f in behaviour.GetType().GetFields())
        {
            if (f.FieldType == typeof(Texture2D))
                f.SetValue(behaviour, new Texture2D(1, 1) { name = f.Name });
            else if (f.FieldType == typeof(Texture2D[]))
            {
                // For example, t_rnums gets ten textures named t_rnums[0] through t_rnums[9], and
                // t_a_nums gets an empty array.
                var array = new Texture2D[textureCounts[f.Name]];
                for (int i = 0; i < array.Length; i++) array[i] = new Texture2D(1, 1) { name = f.Name + "[" + i + "]" };
                f.SetValue(behaviour, array);
            }
        }
    }

    /// <summary>Runs n frames, or fewer where the application quits.</summary>
    public void Frames(int n)
    {
        for (int i = 0; i < n && !Engine.Stopped; i++) Engine.Frame(Step);
    }

    /// <summary>
    /// The count is rounded to whole frames: 0.5 s gives 15 frames, and anything under about 0.017
    /// s gives none.
    /// </summary>
    public void Wait(float seconds) => Frames((int)Math.Round(seconds / Step));

    /// <summary>A touch at screen pixels from the top-left: it begins this frame and ends the next.</summary>
    public void Tap(float x, float y)
    {
        // Each Touch call runs its own frame, so the begin and the end never share a frame. Only
        // the Began frame raises a GUI tap.
        Touch(TouchPhase.Began, x, y);
        Touch(TouchPhase.Ended, x, y);
    }

    public void Drag(float x1, float y1, float x2, float y2)
    {
        // A drag takes three frames; only its start, at the first point, reaches OnGUI as a tap.
        Touch(TouchPhase.Began, x1, y1);
        Touch(TouchPhase.Moved, x2, y2);
        Touch(TouchPhase.Ended, x2, y2);
    }

    void Touch(TouchPhase phase, float x, float y)
    {
        // The y is flipped from top-left to bottom-left: on an 800-pixel-high screen, y 100
        // becomes 700. Engine.Frame flips it back when it raises the GUI event.
        Engine.Touch(phase, x, Screen.height - y);
        Frames(1);
    }

    public void Click(float x, float y)
    {
        // The mouse is down for this one frame only, since Frame clears mouseDown when it ends.
        Engine.Click(x, Screen.height - y);
        Frames(1);
    }

    /// <summary>Pressed this frame, released the next.</summary>
    public void Key(KeyCode key)
    {
        Engine.Key(key);
        // Two frames are needed: GetKeyDown is true in the first, and GetKeyUp in the second.
        Frames(2);
    }

    /// <summary>
    /// No frame runs here. Resting bodies move at once, and one pushed off the table starts to fall
    /// in the next frame's physics step.
    /// </summary>
    public void Push(float dx, float dz) => Engine.Push(dx, dz);

    public void Pause() => Engine.Pause(true);

    public void Resume() => Engine.Pause(false);

    /// <summary>
    /// After this, Frames runs nothing, and further Quit calls return at once.
    /// </summary>
    public void Quit() => Application.Quit();

    /// <summary>What the last frame painted, a line a call, then each GUIText, then the scene's objects with their positions.</summary>
    public static void Show(TextWriter output)
    {
        // Newlines are escaped so that each painted item or text stays on one output line.
        foreach (var (what, rect) in Engine.painted) output.WriteLine("paint " + what.Replace("\n", "\\n") + " " + rect);
        foreach (GameObject go in Engine.objects)
            if (go.guiText != null) output.WriteLine("text " + go.name + " " + go.guiText.text.Replace("\n", "\\n"));
        foreach (GameObject go in Engine.objects) output.WriteLine("object " + go.name + " " + go.transform.position);
    }
}
