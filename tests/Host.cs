/*
 * Sends console output into a buffer and restarts the program whenever a test instance is built.
 * Tests run one at a time because the engine's object list and the console writer are shared by
 * the whole process.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the example afresh for each test and runs its commands, keeping what they print.
public abstract class Host
{
    readonly StringWriter output = new StringWriter();

    protected Host()
    {
        Console.SetOut(output);
        Program.Start();
    }

    protected string Run(params string[] commands)
    {
        // Clearing first makes the result hold only what these commands printed.
        output.GetStringBuilder().Clear();
        foreach (var command in commands) Program.Run(command);
        return output.ToString();
    }

    protected static T Get<T>(string path) => Engine.Find(path, false).GetComponent<T>();

    protected static bool Active(string path) => Engine.Find(path, false).activeInHierarchy;

    protected static string Texture(string path) => Get<GUITexture>(path).texture?.name;

    /// <summary>
    /// Get gives null when the object has no TextMesh, so the text falls back to its GUIText.
    /// </summary>
    protected static string Text(string path) => Get<TextMesh>(path)?.text ?? Get<GUIText>(path).text;

    protected static int Pref(string key) => PlayerPrefs.GetInt(key);
}
