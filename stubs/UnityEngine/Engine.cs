// Stand-in for the Unity engine's static services (Random, Time, Application, Debug, Input, KeyCode) and the attributes the scripts carry.
using System;

namespace UnityEngine
{
    public static class Random
    {
        internal static System.Random rng = new System.Random();

        public static void InitState(int seed)
        {
            rng = new System.Random(seed);
        }

        // The max is excluded; an empty range gives min.
        public static int Range(int min, int max)
        {
            return min >= max ? min : rng.Next(min, max);
        }

        public static float Range(float min, float max)
        {
            // NextDouble is below 1, so max is never returned; Unity's float Range includes max.
            return min + (float)rng.NextDouble() * (max - min);
        }
    }

    public static class Time
    {
        public static float deltaTime
        {
            get { return Host.deltaTime; }
        }

        public static float time
        {
            get { return (float)Host.time; }
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            // Only logs the URL; nothing is opened.
            Host.Log("OpenURL: " + url);
        }

        public static void Quit()
        {
            // Only sets the flag that ends Host.Run; the process goes on running.
            Host.QuitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Host.Log(message == null ? "Null" : message.ToString());
        }
    }

    public enum KeyCode
    {
        None,
        Escape,
        Return,
        Space,
        Backspace
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key)
        {
            return Host.keysDown.Contains(key);
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public readonly string header;

        public HeaderAttribute(string header)
        {
            this.header = header;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class MultilineAttribute : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class DefaultExecutionOrder : Attribute
    {
        public int order { get; private set; }

        public DefaultExecutionOrder(int order)
        {
            this.order = order;
        }
    }
}
