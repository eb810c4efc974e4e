// The start: it does the engine's part for the scripts in src/. It registers the scenes of
// Scenes.cs, opens the main menu, then plays the commands read from standard input, one a line:
//   click METHOD [N]   a UI button: calls public METHOD (with N) on the scene's script that has it
//   drive NAME         drives the taxi to object NAME; refused while the taxi is held
//   wait SECONDS       runs frames of 0.02 s
//   show [NAME]        prints object NAME and its components, or the scene
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    const string Usage = "commands: click METHOD [N], drive NAME, wait SECONDS, show [NAME]";

    public static void Main()
    {
        Start();
        string line;
        while ((line = Console.ReadLine()) != null) Do(line);
    }

    public static void Start()
    {
        Engine.Reset();
        Scenes.Register();
        Application.LoadLevel("mainmenu");
        Frames(1);
    }

    public static void Do(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string rest = words.Length > 1 ? string.Join(" ", words.Skip(1)) : null;
        if (words.Length == 0) return;
        if (words[0] == "click" && rest != null) Click(words);
        else if (words[0] == "drive" && rest != null) Drive(rest);
        else if (words[0] == "wait" && float.TryParse(rest, NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) Frames((int)Math.Round(seconds / Engine.FrameSeconds));
        else if (words[0] == "show") Show(rest);
        else Console.WriteLine(Usage);
    }

    /// <summary>Runs the frames, and more while they load a scene, so that the new scene's scripts have started.</summary>
    static void Frames(int count)
    {
        bool loaded = false;
        for (int i = 0; i < count; i++) loaded = Engine.Frame();
        while (loaded) loaded = Engine.Frame();
    }

    static void Click(string[] words)
    {
        MonoBehaviour script = Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
            .FirstOrDefault(b => b.GetType().GetMethod(words[1], BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly) != null);
        if (script == null)
        {
            Console.WriteLine("no button " + words[1] + " here");
            return;
        }
        Engine.Call(script, words[1], words.Skip(2).Select(n => (object)int.Parse(n, CultureInfo.InvariantCulture)).ToArray());
        Frames(1);
    }

    static void Drive(string name)
    {
        GameObject taxi = GameObject.Find("taxi");
        GameObject target = GameObject.Find(name);
        if (taxi == null || target == null)
        {
            Console.WriteLine("no " + name + " to drive to");
        }
        else if ((taxi.GetComponent<Rigidbody>().constraints & RigidbodyConstraints.FreezePosition) != 0)
        {
            Console.WriteLine("the taxi is held");
        }
        else
        {
            taxi.transform.position = target.transform.position;
            Console.WriteLine("taxi at " + name);
        }
    }

    static void Show(string name)
    {
        if (name == null)
        {
            Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + Format(Time.timeScale)
                + ", steering wheel " + RCC_Settings.Instance.useSteeringWheelForSteering
                + ", accelerometer " + RCC_Settings.Instance.useAccelerometerForSteering);
            return;
        }
        GameObject shown = Engine.Objects.FirstOrDefault(g => g.name == name);
        if (shown == null)
        {
            Console.WriteLine("no " + name);
            return;
        }
        Console.WriteLine(name + ": active " + shown.activeInHierarchy + ", position " + shown.transform.position + ", facing " + shown.transform.forward);
        foreach (Component component in shown.GetComponents<Component>().Where(c => !(c is Transform)))
        {
            var state = component.GetType().GetMembers(BindingFlags.Public | BindingFlags.Instance)
                .Where(m => (m is FieldInfo || m is PropertyInfo) && m.DeclaringType != typeof(Component) && m.DeclaringType != typeof(UnityEngine.Object))
                .Select(m => m.Name + "=" + Format(m is FieldInfo field ? field.GetValue(component) : ((PropertyInfo)m).GetValue(component)));
            Console.WriteLine("  " + component.GetType().Name + ": " + string.Join(", ", state));
        }
    }

    /// <summary>A reference to an object that is gone reads as null, as in the engine.</summary>
    static string Format(object value)
    {
        switch (value)
        {
            case null: return "null";
            case float number: return number.ToString("0.####", CultureInfo.InvariantCulture);
            case GameObject g: return Engine.Objects.Contains(g) ? g.name : "null";
            case Component c: return Format(c.gameObject);
            case string text: return text;
            case IEnumerable list: return "[" + string.Join(" ", list.Cast<object>().Select(Format)) + "]";
            default: return value.ToString();
        }
    }
}
