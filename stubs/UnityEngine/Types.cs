// Stand-in for the Unity engine: values, assets, audio, logging and yield instructions, with only
// the members that the game's scripts call.
using System;

namespace UnityEngine
{
    public record struct Vector3(float x, float y, float z);

    public record struct Color(float r, float g, float b, float a)
    {
        public static Color red => new(1, 0, 0, 1);
        public static Color yellow => new(1, 0.92f, 0.016f, 1);
        public static Color green => new(0, 1, 0, 1);
        public static Color gray => new(0.5f, 0.5f, 0.5f, 1);
    }

    public class Material : Object
    {
        public Color color;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip;
        public bool hasPlayed { get; private set; }

        public void Play() => hasPlayed = true;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    // Nothing here scales time, so real time and game time are the same.
    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float time) : base(time) { }
    }
}
