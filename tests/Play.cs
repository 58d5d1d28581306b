// Helpers: a scene loaded as the example loads it, and what the player sees of it.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
    protected readonly string prefs = Path.GetTempFileName();

    protected Host Load(bool old = false, bool desktop = false, int width = 0, int height = 0, int seed = 1)
    {
        Random.generator = new System.Random(seed);
        return new Host(old, desktop, width, height, prefs);
    }

    /// <summary>Loads the game and taps Continue on the welcome screen.</summary>
    protected Host Playing(bool desktop = false, int seed = 1)
    {
        Host host = Load(desktop: desktop, seed: seed);
        host.Tap(240, 620);
        return host;
    }

    protected static bool Painted(string what) => Engine.painted.Any(p => p.what == what);

    protected static bool Painted(string what, float x, float y) => Engine.painted.Any(p => p.what == what && p.rect.x == x && p.rect.y == y);

    /// <summary>Any frame of a texture array.</summary>
    protected static bool PaintedFrame(string array) => Engine.painted.Any(p => p.what.StartsWith(array + "["));

    protected static string Label(string start) => Engine.painted.Select(p => p.what).FirstOrDefault(w => w.StartsWith(start));

    /// <summary>The three balance digits of the HUD.</summary>
    protected static int Balance() =>
        int.Parse(string.Concat(Engine.painted.Where(p => p.rect.y == 50 && p.what.StartsWith("t_rnums[")).Select(p => p.what[8])));

    /// <summary>A one-digit number drawn from a digit array at x.</summary>
    protected static int Digit(string array, float x) =>
        Engine.painted.Where(p => p.rect.x == x && p.what.StartsWith(array + "[")).Select(p => p.what[array.Length + 1] - '0').Single();

    /// <summary>The width of the level progress bar.</summary>
    protected static float Progress() => Engine.painted.Single(p => p.what == "t_slide2").rect.width;

    protected static GameObject[] Objects(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToArray();

    /// <summary>Preferences saved before the game starts.</summary>
    protected void Saved(params (string key, int value)[] values) =>
        File.WriteAllLines(prefs, values.Select(v => v.key + "=" + v.value));

    protected int Pref(string key) =>
        File.ReadAllLines(prefs).Where(l => l.StartsWith(key + "=")).Select(l => int.Parse(l.Substring(key.Length + 1))).Single();
}

public static class Drops
{
    /// <summary>n taps on the table (by default the middle of the game's), waiting for the burst to refill after every four.</summary>
    public static void Drop(this Host host, int n, float x = 240, float y = 290)
    {
        for (int i = 0; i < n; i++)
        {
            host.Tap(x, y);
            if (i % 4 == 3) host.Wait(3.1f);
        }
    }
}
