// Stand-in for the phone the game runs on (UnityEngine): its platform, memory, quality level, sound, store page
// and exit, and the Android wrapper reached through AndroidJavaClass/AndroidJavaObject, whose calls are logged.
// The wrapper's billing and ads answer unpaid: nothing is ever called back. Social, Unity's front to Play Games
// sign-in, is never signed in, as the sign-in service is not rebuilt.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11 }

    public static class Application
    {
        /// <summary>Android unless a test sets it.</summary>
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
        public static void Quit() => Debug.Log("Application.Quit");
    }

    public static class Handheld
    {
        public static void StartActivityIndicator() { }
        public static void StopActivityIndicator() { }
    }

    public static class SystemInfo
    {
        internal static int Machine => (int)(GC.GetGCMemoryInfo().TotalAvailableMemoryBytes >> 20);
        /// <summary>This machine's memory in MB unless a test sets it.</summary>
        public static int systemMemorySize = Machine;
    }

    public static class QualitySettings
    {
        static int level;
        public static void SetQualityLevel(int index) => level = index;
        public static int GetQualityLevel() => level;
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Social
    {
        sealed class LocalUser : ILocalUser
        {
            public bool authenticated => false;
        }

        public static ILocalUser localUser { get; } = new LocalUser();
        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) => Debug.Log($"Play Games: progress {achievementID} {progress}");
        public static void ReportScore(long score, string board, Action<bool> callback) => Debug.Log($"Play Games: score {score} to {board}");
        public static void ShowLeaderboardUI() => Debug.Log("Play Games: leaderboard");
        public static void ShowAchievementsUI() => Debug.Log("Play Games: achievements");
    }

    public class AndroidJavaObject : IDisposable
    {
        readonly string className;
        public AndroidJavaObject(string className) => this.className = className;
        public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(className + "." + fieldName);
        public void Call(string methodName, params object[] args) => Debug.Log($"Android {className}: {methodName}");
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        bool authenticated { get; }
    }
}
