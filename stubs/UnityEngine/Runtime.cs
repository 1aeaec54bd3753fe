// Stand-in for Unity's Time, Input, KeyCode, Screen, Application, Debug and Handheld: simulated time and keys, logging through StandIn.Host.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime => Host.FrameTime;
        public static float realtimeSinceStartup => (float)Engine.time;
    }

    public enum KeyCode { Escape = 27 }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        public static Vector3 mousePosition { get; internal set; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1280 by 720 whatever the window; Unity reports the actual screen or window size
        /// in pixels.
        /// </summary>
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Application
    {
        public static string persistentDataPath => Host.PersistentDataPath;
        public static bool isEditor => false;
        public static void OpenURL(string url) { Host.OpenedUrls.Add(url); Host.Write("OpenURL: " + url); }
        public static void Quit() { Host.quit = true; Host.Write("Application.Quit"); }
    }

    public static class Debug
    {
        public static void Log(object message) => Host.Write(message?.ToString() ?? "Null");
        public static void LogWarning(object message) => Host.Write("Warning: " + message);
        public static void LogError(object message) => Host.Error("Error: " + message);
        public static void LogException(Exception exception) => Host.Error("Exception: " + exception);
    }

    public static class Handheld
    {
        // The phone's player covers the app while the movie plays: the app is paused, then resumed.
        public static bool PlayFullScreenMovie(string path) { Host.Write("PlayFullScreenMovie: " + path); Engine.Pause(true); Engine.Pause(false); return true; }
    }
}
