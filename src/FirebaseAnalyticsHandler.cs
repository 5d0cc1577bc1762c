/*
 * Starts Firebase Analytics when this component starts. If Firebase's dependency check fails, it
 * waits for an asynchronous fix and checks again. Once dependencies are available, it enables
 * collection, sets the sign-up-method property and logs a login event. If they are still missing,
 * it only logs an error. Static TrackEvent overloads and AchievementUnlocked let other scripts log
 * events without a reference to this component.
 */
using Firebase;
using Firebase.Analytics;
using UnityEngine;

public class FirebaseAnalyticsHandler : MonoBehaviour
{
    /// <summary>
    /// Stays at UnavailableOther until Start runs the first check.
    /// </summary>
    Firebase.DependencyStatus dependencyStatus = Firebase.DependencyStatus.UnavailableOther;
    void Start()
    {
        dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
        if (dependencyStatus != Firebase.DependencyStatus.Available)
        {
            // The continuation may run on a thread-pool thread instead of Unity's main thread, so
            // InitializeFirebase can run there in this branch.
            Firebase.FirebaseApp.FixDependenciesAsync().ContinueWith(task =>
            {
                // Checks again after the fix attempt, and analytics is only initialized if the
                // status is now Available.
                dependencyStatus = Firebase.FirebaseApp.CheckDependencies();
                if (dependencyStatus == Firebase.DependencyStatus.Available)
                {
                    InitializeFirebase();
                }
                else
                {
                    Debug.LogError(
                      "Could not resolve all Firebase dependencies: " + dependencyStatus);
                }
            });
        }
        else
        {
            InitializeFirebase();
        }
    }
    void InitializeFirebase()
    {
        Debug.Log("Enabling data collection.");
        FirebaseAnalytics.SetAnalyticsCollectionEnabled(true);

        Debug.Log("Set user properties.");
        // Set the user's sign up method.
        FirebaseAnalytics.SetUserProperty(
          FirebaseAnalytics.UserPropertySignUpMethod,
          "Google");
        
        AnalyticsLogin();
    }
    
    public void AnalyticsLogin()
    {
        Debug.Log("Logging a login event.");
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin);
    }

    public static void TrackEvent(string eventName)
    {
        FirebaseAnalytics.LogEvent(eventName);
    }

    /// <summary>
    /// Logs "player_status" with one parameter named by status and valued by the level, so (5,
    /// "won") sends won = 5.
    /// </summary>
    public static void TrackEvent(int reachedLevel, string status)
    {
        FirebaseAnalytics.LogEvent("player_status", status, reachedLevel);
    }

    /// <summary>
    /// Here the store id is the parameter name and the status is its string value.
    /// </summary>
    public static void TrackEvent(string storeId, string status)
    {
        FirebaseAnalytics.LogEvent("store_inapp", storeId, status);
    }
    public static void AchievementUnlocked()
    {
        FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventUnlockAchievement);
    }

}
