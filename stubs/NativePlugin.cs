// Stand-in for the game's native Android plug-in: prints dialogs, toasts and shares; the dialog's answer is sent back to AdsManager by the host.
using System.Collections.Generic;
using UnityEngine;

public class CaltaVoLibHandler : StandIn<CaltaVoLibHandler>
{
    readonly List<string> installedPackages = new List<string>();

    public void FBShare(string title, string url) { Debug.Log("Facebook share: " + title + " " + url); }

    public void ShowAlert(string title, string message, string yes, string no, bool withEditText)
    {
        Debug.Log("Dialog [" + title + "] " + message + (withEditText ? " [text field]" : "") + " [" + yes + "]" + (no == string.Empty ? "" : " [" + no + "]"));
    }

    public void ShowToast(string message) { Debug.Log("Toast: " + message); }

    public bool IsGameInstalled(string packageName) { return installedPackages.Contains(packageName); }

    /// <summary>The device's side: the player installs a package.</summary>
    public void InstallPackage(string packageName)
    {
        installedPackages.Add(packageName);
        Debug.Log("Installed " + packageName);
    }
}

public static class AppsflyerAnalyticsHandler
{
    public static void TrackEvent(string eventName, string[] keys, string[] values)
    {
        Debug.Log("AppsFlyer: " + eventName + " {" + string.Join(", ", System.Linq.Enumerable.Zip(keys, values, (k, v) => k + "=" + v)) + "}");
    }
}
