// Does Unity's part for the scripts: builds the scenes (Scenes.cs), reads input commands from standard
// input, one a line, runs frames on the engine stand-in (stubs/) and prints what happens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Program
{
    /// <summary>
    /// Runs until input ends or a script calls Application.Quit, which sets Engine.quit; redirected
    /// input is echoed after "&gt; " so the output reads as a transcript.
    /// </summary>
    public static void Main()
    {
        Start();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            if (Console.IsInputRedirected) Console.WriteLine("> " + line);
            Run(line);
        }
    }

    /// <summary>
    /// Application.LoadLevel in the stub only stores Engine.pendingLevel, so Engine.load must be
    /// set first; the frames that follow are what act on the request for MAIN_menu, index 0 of
    /// Scenes.Names.
    /// </summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.load = Scenes.Build;
        Application.LoadLevel(0);
        Engine.Frame();
        Engine.Frame();
    }

    public static void Run(string line)
    {
        // Splits off the command word; arg is also read as numbers, a non-number giving NaN:
        // "swipe 400 20 400 300" gives [400, 20, 400, 300], while "wait x" gives [NaN], fails the
        // wait guard and ends as an unknown command.
        var words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1].Trim() : "";
        var number = arg.Split(' ').Select(w => float.TryParse(w, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
        GameObject go;
        switch (words[0])
        {
            case "":
                return;
            case "load":
                if (int.TryParse(arg, out int index)) Application.LoadLevel(index);
                else Application.LoadLevel(arg);
                Engine.Frame();
                break;
            case "click":
                // Each message gets its own frame, and the case returns, so no frame follows the
                // exit.
                if ((go = Find(arg, true)) == null) return;
                foreach (var message in new[] { "OnMouseEnter", "OnMouseUp", "OnMouseExit" })
                {
                    go.SendMessage(message, SendMessageOptions.DontRequireReceiver);
                    Engine.Frame();
                }
                return;
            case "touch":
                if ((go = Find(arg, true)) == null) return;
                // GUI positions are screen fractions and touches are pixels: an object at (0.25,
                // 0.15) is touched at (200, 72) on the 800 x 480 screen.
                var at = new Vector2(go.transform.position.x * Screen.width, go.transform.position.y * Screen.height);
                Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = at } };
                Engine.Frame();
                Input.touches = new[] { new Touch { phase = TouchPhase.Ended, position = at } };
                break;
            // The pointer is placed and a frame runs, Fire1 goes down in a second frame, then the
            // pointer moves and Fire1 is released in the frame after the switch.
            case "swipe" when number.Length == 4 && !number.Any(float.IsNaN):
                Input.mousePosition = new Vector3(number[0], number[1], 0);
                Engine.Frame();
                Input.fire1Down = true;
                Engine.Frame();
                Input.mousePosition = new Vector3(number[2], number[3], 0);
                Input.fire1Up = true;
                break;
            // The name must match a KeyCode member exactly, case included.
            case "key" when Enum.TryParse(arg, out KeyCode key):
                Input.keyUp = key;
                break;
            case "platform" when Enum.TryParse(arg, out RuntimePlatform platform):
                Application.platform = platform;
                break;
            case "wait" when number[0] >= 0:
                // Runs frames until game time is within 1e-4 of the end, capped at 600 frames per
                // second waited: "wait 2" stops after 1200 frames even if time stands still, and
                // "wait 0" runs none.
                float end = Time.time + number[0];
                for (int n = 0; n < number[0] * 600 && Time.time < end - 1e-4f; n++) Engine.Frame();
                return;
            case "show":
                // Inactive objects can be shown too; the frame runs first so its effects are
                // printed.
                if ((go = Find(arg, false)) == null) return;
                Engine.Frame();
                Show(go);
                return;
            case "prefs":
                Engine.Frame();
                Console.WriteLine(string.Join(", ", PlayerPrefs.values.Select(p => p.Key + " = " + p.Value)));
                return;
            default:
                Console.WriteLine("unknown command: " + line.Trim());
                return;
        }
        // Commands that break instead of returning get this frame, in which their last input is
        // seen.
        Engine.Frame();
    }

    /// <summary>
    /// Every caller ends the command when this returns null.
    /// </summary>
    static GameObject Find(string path, bool activeOnly)
    {
        var go = Engine.Find(path, activeOnly);
        if (go == null) Console.WriteLine("no " + (activeOnly ? "active " : "") + "object " + path);
        return go;
    }

    static void Show(GameObject go)
    {
        var parts = new List<string> { go.name, go.activeInHierarchy ? "active" : "inactive", "at " + go.transform.position };
        // TextMesh is read only when there is no GUIText or its text is null.
        var text = go.GetComponent<GUIText>()?.text ?? go.GetComponent<TextMesh>()?.text;
        if (text != null) parts.Add("text \"" + text + "\"");
        if (go.GetComponent<GUITexture>() is GUITexture gui) parts.Add("texture " + gui.texture?.name);
        if (go.GetComponent<Renderer>() is Renderer renderer) parts.Add("material " + renderer.material?.name);
        if (go.GetComponent<AudioSource>() is AudioSource audio)
            parts.Add("audio " + (audio.isPlaying ? "playing" : "stopped") + (audio.lastOneShot != null ? ", last sound " + audio.lastOneShot.name : ""));
        // Listed only once a clip has been played; "ended" after its length in game time.
        if (go.GetComponent<Animation>() is Animation a && a.playing != null)
            parts.Add("animation " + a.playing + (a.IsPlaying(a.playing) ? " playing" : " ended"));
        Console.WriteLine(string.Join(", ", parts));
    }
}
