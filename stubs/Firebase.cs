// Stand-in for the Firebase Analytics SDK: dependencies are always available; every event is printed.
using System.Threading.Tasks;
using UnityEngine;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public static class FirebaseApp
    {
        /// <summary>
        /// This is always Available, even though the real SDK checks the device's Google Play
        /// services on Android and can report them missing or outdated.
        /// </summary>
        public static DependencyStatus CheckDependencies() { return DependencyStatus.Available; }
        public static Task<DependencyStatus> FixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Analytics
{
    public static class FirebaseAnalytics
    {
        public const string UserPropertySignUpMethod = "sign_up_method";
        public const string EventLogin = "login";
        public const string EventUnlockAchievement = "unlock_achievement";

        public static void SetAnalyticsCollectionEnabled(bool enabled) { Debug.Log("Firebase: collection " + (enabled ? "on" : "off")); }
        public static void SetUserProperty(string name, string value) { Debug.Log("Firebase: " + name + " = " + value); }
        public static void LogEvent(string name) { Debug.Log("Firebase event: " + name); }
        public static void LogEvent(string name, string parameter, int value) { Debug.Log("Firebase event: " + name + " " + parameter + "=" + value); }
        public static void LogEvent(string name, string parameter, string value) { Debug.Log("Firebase event: " + name + " " + parameter + "=" + value); }
    }
}
