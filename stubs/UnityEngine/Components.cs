// Stands in for the Unity engine: the built-in components that src/ uses.
namespace UnityEngine
{
    /// <summary>A body that moves with its velocity and falls; the engine's physics step moves it.</summary>
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        internal bool resting;
    }

    /// <summary>The stand-in's speaker: it prints which object's sound starts.</summary>
    public class AudioSource : Component
    {
        public void Play() => System.Console.WriteLine("sound: " + gameObject.name);
        public void Play(ulong delay) => Play();
        public void Stop() { }
    }

    public class AudioClip : Object { }

    /// <summary>No renderer is rebuilt: rendering draws nothing.</summary>
    public class Camera : Behaviour
    {
        public void Render() { }
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Texture : Object { }

    /// <summary>A blank placeholder: the host names it after the field that holds it.</summary>
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { }
    }

    public class GUISkin : Object { }

    public enum RuntimePlatform { LinuxPlayer, Android }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.Android;

        /// <summary>Runs OnApplicationQuit on every behaviour, saves the preferences and tells the host to stop.</summary>
        public static void Quit()
        {
            if (Engine.stopped) return;
            Engine.stopped = true;
            Engine.SendAll("OnApplicationQuit");
            PlayerPrefs.Save();
        }
    }

    public static class Screen
    {
        public static int width = 480, height = 800;
    }

    public static class Time
    {
        public static float time, deltaTime;
        public static int frameCount, captureFramerate;
    }

    /// <summary>Unity's random numbers, from a generator that a test can seed.</summary>
    public static class Random
    {
        public static System.Random generator = new System.Random();
        public static float value => (float)generator.NextDouble();

        public static Vector3 onUnitSphere
        {
            get
            {
                float z = value * 2 - 1, a = value * 2 * (float)System.Math.PI, r = (float)System.Math.Sqrt(1 - z * z);
                return new Vector3(r * (float)System.Math.Cos(a), r * (float)System.Math.Sin(a), z);
            }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => System.Console.WriteLine(message);
    }
}
