using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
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

    /// <summary>Runs one typed line: call, tap, swipe, key, wait, show or quit.</summary>
    public static void Execute(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float[] numbers = words.Skip(1).Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : 0f).ToArray();
        switch (words[0])
        {
            case "call": Call(words[1], words.Skip(2).ToArray()); Step(); break;
            case "tap": Touch(new Vector3(numbers[0], numbers[1]), new Vector3(numbers[0], numbers[1])); break;
            case "swipe": Touch(new Vector3(numbers[0], numbers[1]), new Vector3(numbers[2], numbers[3])); break;
            case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), words[1], true)); Step(); break;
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

    /// <summary>Calls a method by name, public or private, as a UI event or a plug-in message does: on the scene's
    /// first object of that type, or a static method.</summary>
    public static object Call(string target, string[] args)
    {
        int dot = target.LastIndexOf('.');
        string typeName = target.Substring(0, dot), methodName = target.Substring(dot + 1);
        Type type = new[] { typeof(MonoBehaviour).Assembly, typeof(AdsManager).Assembly }.SelectMany(a => a.GetTypes()).Distinct()
            .FirstOrDefault(t => t.Name == typeName) ?? throw new ArgumentException("No type " + typeName);
        object instance = null;
        if (typeof(Component).IsAssignableFrom(type))
        {
            instance = Engine.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null && c.gameObject.activeInHierarchy)
                ?? Engine.Objects.Select(o => o.GetComponent(type)).FirstOrDefault(c => c != null)
                ?? throw new ArgumentException("No " + typeName + " in the scene");
        }
        foreach (MethodInfo method in type.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
            .Where(m => m.Name == methodName && m.GetParameters().Count(p => !p.IsOptional) <= args.Length && m.GetParameters().Length >= args.Length)
            .OrderBy(m => m.GetParameters().Any(p => p.ParameterType.IsEnum)))
        {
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
            try { result = method.Invoke(method.IsStatic ? null : instance, values); }
            catch (TargetInvocationException e) { Engine.Report(e.InnerException); return null; }
            if (result is System.Collections.IEnumerator routine) ((MonoBehaviour)instance).StartCoroutine(routine);
            else if (method.ReturnType != typeof(void)) Console.WriteLine("=> " + result);
            return result;
        }
        throw new ArgumentException("No " + methodName + " on " + typeName + " taking " + args.Length + " argument(s)");
    }

    static bool TryConvert(string text, Type type, out object value)
    {
        value = null;
        try
        {
            if (type.IsEnum) value = Enum.Parse(type, text, true);
            else if (type == typeof(string)) value = text;
            else if (type == typeof(bool)) value = bool.Parse(text);
            else value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
            return true;
        }
        catch (Exception) { return false; }
    }

    /// <summary>Prints the objects active in the hierarchy and not scaled to nothing: a line per object that
    /// holds others, naming its leaves and their texts.</summary>
    static void Show()
    {
        Console.WriteLine("Scene " + Engine.CurrentScene + ", " + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s, coins " + PlayerPrefs.GetInt(MyGamePrefs.TotalCoins));
        foreach (GameObject root in Engine.Objects.Where(o => o.transform.parent == null && Visible(o))) Show(root, root.name);
    }

    static bool Visible(GameObject go) { return go.activeSelf && go.transform.localScale.x != 0; }

    static GameObject[] Children(GameObject go) { return go.transform.Cast<Transform>().Select(t => t.gameObject).Where(Visible).ToArray(); }

    static string Label(GameObject go)
    {
        var text = go.GetComponent<UnityEngine.UI.Text>();
        return go.name + (text != null && text.text != string.Empty ? " \"" + text.text.Replace("\n", " ") + "\"" : "");
    }

    static void Show(GameObject go, string path)
    {
        var leaves = Children(go).Where(c => Children(c).Length == 0).Select(Label)
            .GroupBy(label => System.Text.RegularExpressions.Regex.Replace(label, " [0-9]+$", " #"))
            .Select(g => g.Count() > 1 && g.Key.EndsWith("#") ? g.Key.Replace("#", "1.." + g.Count()) : g.First());
        Console.WriteLine(path + (leaves.Any() ? ": " + string.Join(", ", leaves) : ""));
        foreach (GameObject child in Children(go).Where(c => Children(c).Length > 0)) Show(child, path + "/" + child.name);
    }
}
