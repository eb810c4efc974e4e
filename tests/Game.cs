// Plays the example as a player does: a fresh start of the program in an empty working directory
// (PlayerPrefs start empty but for the keys a test sets), then typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Game : IDisposable
{
    public const string ToLevel1 = "click OnPlay; click LoadLevel 1; wait 5";
    public const string Chain1 = "drive PickUp1; wait 3.6; drive DropPoint1; wait 4.2";
    public const string Chain02 = "drive PickUp02; wait 3.6; drive DropPoint02; wait 4.2";
    public const string Chain2 = "drive PickUp2; wait 3.6; drive DropPoint2; wait 4.2";

    readonly TextWriter stdout = Console.Out, stderr = Console.Error;
    readonly StringWriter output = new StringWriter(), errors = new StringWriter();
    readonly string home = Directory.GetCurrentDirectory();
    readonly string folder = Directory.CreateTempSubdirectory("taxi").FullName;

    public Game(params (string key, int value)[] prefs)
    {
        Directory.SetCurrentDirectory(folder);
        foreach ((string key, int value) in prefs) PlayerPrefs.SetInt(key, value);
        Console.SetOut(output);
        Console.SetError(errors);
        Program.Start();
    }

    public static string ToLevel(int n) { return "click OnPlay; click LoadLevel " + n + "; wait 5"; }

    /// <summary>What the scripts threw so far.</summary>
    public string Errors { get { return errors.ToString(); } }

    /// <summary>Plays commands separated by ';' and returns all printed since the last call.</summary>
    public string Play(params string[] commands)
    {
        foreach (string command in commands.SelectMany(c => c.Split(';'))) Program.Do(command.Trim());
        string printed = output.ToString();
        output.GetStringBuilder().Clear();
        return printed;
    }

    public static int Count(string text, string part) { return text.Split(part).Length - 1; }

    public void Dispose()
    {
        Console.SetOut(stdout);
        Console.SetError(stderr);
        Directory.SetCurrentDirectory(home);
        Directory.Delete(folder, true);
    }
}
