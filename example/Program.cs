using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part for the scripts. Builds the scenes, loads Splash, runs the frame loop
/// and reads typed lines (see README).
/// </summary>
public static class Program
{
    public const float FrameTime = 1f / 30f;

    public static void Main()
    {
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Splash");
        Step();
        string line;
        while (Engine.Running && (line = Console.ReadLine()) != null)
        {
            try { Execute(line.Trim()); }
            catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
        }
    }

    public static void Step() { Engine.Step(FrameTime); }

    public static void Wait(float seconds)
    {
        for (float t = 0; t < seconds - 1e-4f; t += FrameTime) Step();
    }

    /// <summary>Runs one typed line: call, tap, swipe, key, pause, wait, show or quit.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
        switch (words[0])
        {
            case "call": if (Call(words[1], words.Skip(2).ToArray())) Step(); break;
            case "tap": Touch(new Vector3(numbers[0], numbers[1]), new Vector3(numbers[0], numbers[1])); break;
            case "swipe": Touch(new Vector3(numbers[0], numbers[1]), new Vector3(numbers[2], numbers[3])); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Step(); break;
            case "pause": foreach (GameObject go in Engine.Objects.Where(o => o.activeInHierarchy)) go.SendMessage("OnApplicationPause", bool.Parse(words[1])); Step(); break;
            case "wait": Wait(numbers[0]); break;
            case "show": Show(); break;
            case "quit": Application.Quit(); break;
            default: Console.WriteLine("Unknown command: " + words[0]); break;
        }
    }

    static void Touch(Vector3 from, Vector3 to)
    {
        Input.SetMouse(true, from);
        Step();
        Input.SetMouse(true, to);
        Step();
        Input.SetMouse(false, to);
        Step();
    }

    /// <summary>What a purchase alone reaches, answered by the billing stand-in (unpaid here), and the engine's own
    /// members, through which a message, an invoke or a pref would reach it: no typed line runs them.</summary>
    static bool StoreOnly(MethodInfo method)
    {
        return (method.DeclaringType.Namespace ?? "").StartsWith("UnityEngine")
            || new[] { "PurchaseSuccess", "PurchasedNoAds", "InAppSucces", "InAppPacks_Succes", "UnlockAll", "BundleSucces_" }.Any(method.Name.StartsWith);
    }

    /// <summary>Calls a method by name, public or private, as a UI event or a plug-in message does: on the scene's
    /// first object of that type (Type[N]: its N-th, counted from 1 in scene order), or a static method. A field or
    /// property is read and printed. Says whether a method ran.</summary>
    static bool Call(string target, string[] args)
    {
        Match parts = Regex.Match(target, @"^(\w+)(?:\[(\d+)\])?\.(\w+)$");
        if (!parts.Success) throw new ArgumentException("Not Type.Member or Type[N].Member: " + target);
        string typeName = parts.Groups[1].Value, methodName = parts.Groups[3].Value;
        Type type = new[] { typeof(MonoBehaviour).Assembly, typeof(AdsManager).Assembly }.SelectMany(a => a.GetTypes()).Distinct()
            .FirstOrDefault(t => t.Name == typeName) ?? throw new ArgumentException("No type " + typeName);
        List<Component> found = Engine.Objects.Select(o => o.GetComponent(type)).Where(c => c != null).ToList();
        Component instance = parts.Groups[2].Success ? found.ElementAtOrDefault(int.Parse(parts.Groups[2].Value) - 1)
            : found.FirstOrDefault(c => c.gameObject.activeInHierarchy) ?? found.FirstOrDefault();
        object On(bool isStatic) { return isStatic ? null : instance ?? throw new ArgumentException("No " + target.Substring(0, target.LastIndexOf('.')) + " in the scene"); }
        const BindingFlags all = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
        foreach (MethodInfo method in type.GetMethods(all)
            .Where(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length)
            .OrderBy(m => m.GetParameters().Any(p => p.ParameterType.IsEnum)))
        {
            if (StoreOnly(method))
            {
                Console.WriteLine("Refused: purchases answer through the store alone, and the engine's own members are not typed");
                return false;
            }
            ParameterInfo[] ps = method.GetParameters();
            object[] values = new object[ps.Length];
            bool fits = true;
            for (int i = 0; i < ps.Length && fits; i++)
            {
                values[i] = ps[i].DefaultValue;
                fits = i >= args.Length || TryConvert(args[i], ps[i].ParameterType, out values[i]);
            }
            if (!fits) continue;
            object result;
            try { result = method.Invoke(On(method.IsStatic), values); }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); return true; }
            if (result is IEnumerator routine) ((MonoBehaviour)instance).StartCoroutine(routine);
            else if (method.ReturnType != typeof(void)) Console.WriteLine("=> " + Printed(result));
            return true;
        }
        FieldInfo field = type.GetField(methodName, all);
        PropertyInfo property = field == null ? type.GetProperty(methodName, all) : null;
        if (args.Length > 0 || field == null && property == null) throw new ArgumentException("No " + methodName + " on " + typeName + " taking " + args.Length + " argument(s)");
        Console.WriteLine("=> " + Printed(field != null ? field.GetValue(On(field.IsStatic)) : property.GetValue(On(property.GetMethod.IsStatic))));
        return false;
    }

    static string Printed(object value)
    {
        return value is IEnumerable items && !(value is string) && !(value is UnityEngine.Object) ? string.Join(", ", items.Cast<object>()) : value + "";
    }

    static bool TryConvert(string text, Type type, out object value)
    {
        value = null;
        try
        {
            if (type.IsEnum) value = Enum.Parse(type, text, true);
            else if (type == typeof(string)) value = text == "\"\"" ? string.Empty : text;
            else if (type == typeof(Vector3))
            {
                float[] xyz = text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();
                value = new Vector3(xyz[0], xyz[1], xyz[2]);
            }
            else if (type == typeof(bool)) value = bool.Parse(text);
            else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception) { return false; }
    }

    /// <summary>Prints the objects active in the hierarchy and not scaled to nothing: a line per object that
    /// holds others, naming its leaves, with their texts, positions and images.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + Engine.CurrentScene + ", " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s, coins " + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null && Visible(o))) Show(root, root.name);
    }

    static bool Visible(GameObject go) { return go.activeSelf && go.transform.localScale.x != 0; }

    static GameObject[] Children(GameObject go) { return go.transform.Cast<Transform>().Select(t => t.gameObject).Where(Visible).ToArray(); }

    /// <summary>An object's text, its position when not (0, 0, 0), and its image's sprite, alpha and fill below 1.</summary>
    static string Details(GameObject go)
    {
        var text = go.GetComponent<UnityEngine.UI.Text>();
        var image = go.GetComponent<UnityEngine.UI.Image>();
        return (text != null && text.text != string.Empty ? " \"" + text.text.Replace("\n", " ") + "\"" : "")
            + (go.transform.localPosition != Vector3.zero ? " at " + go.transform.localPosition : "")
            + (image == null ? "" : (image.sprite != null ? " sprite " + image.sprite.name : "")
                + (image.color.a < 1 ? " alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture) : "")
                + (image.fillAmount < 1 ? " fill " + image.fillAmount.ToString("0.##", CultureInfo.InvariantCulture) : ""));
    }

    /// <summary>The numbers that end the names of a group of alike objects: "1..6", or "1,3,4" where some are missing.</summary>
    static string Numbers(IEnumerable<GameObject> group)
    {
        int[] n = group.Select(c => int.Parse(c.name.Substring(c.name.LastIndexOf(' ') + 1))).ToArray();
        return n.Last() - n.First() == n.Length - 1 ? n.First() + ".." + n.Last() : string.Join(",", n);
    }

    static void Show(GameObject go, string path)
    {
        var leaves = Children(go).Where(c => Children(c).Length == 0)
            .GroupBy(c => (name: Regex.Replace(c.name, " [0-9]+$", " #"), details: Details(c)))
            .Select(g => (g.Count() > 1 && g.Key.name.EndsWith(" #") ? g.Key.name.Replace(" #", " " + Numbers(g)) : g.First().name) + g.Key.details);
        Console.WriteLine(path + Details(go) + (leaves.Any() ? ": " + string.Join(", ", leaves) : ""));
        foreach (GameObject child in Children(go).Where(c => Children(c).Length > 0)) Show(child, path + "/" + child.name);
    }
}
