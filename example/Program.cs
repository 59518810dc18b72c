// The host's part of the game: it loads the menu and plays frames from commands typed on standard input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Seconds played per frame; every accepted command ends with one more frame of this length.
    /// </summary>
    const float frame = 0.02f;

    static void Main()
    {
        Scenes.Register();
        SceneManager.LoadScene("menu");
        // One frame after loading runs Start on the menu's scripts, so the first display already
        // shows what they set.
        Host.Frame(frame);
        Show();
        string line;
        while (!Host.stopped && (line = Console.ReadLine()) != null)
        {
            var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            // Only two-word lines count as commands; anything else falls to the default, which
            // prints the usage and plays no frame.
            switch (w.Length == 2 ? w[0] : "")
            {
                case "click": Click(w[1]); break;
                case "key": Input.key = w[1] == "left" ? KeyCode.LeftArrow : w[1] == "right" ? KeyCode.RightArrow : KeyCode.None; break;
                case "touch":
                    // The finger is put at x with y 0; while a touch is set, the engine reports
                    // Android as the platform.
                    Input.touch = w[1] == "none" ? null : new Touch { position = new Vector2(float.Parse(w[1], CultureInfo.InvariantCulture), 0) };
                    break;
                case "wait":
                    // Plays round(seconds / frame) minus one frames, because the common step below
                    // plays the last one: wait 1 gives 49 here plus 1, so 50 in all. A wait that
                    // rounds to zero still plays one frame.
                    for (int i = 1; i < Math.Round(float.Parse(w[1], CultureInfo.InvariantCulture) / frame); i++) Host.Frame(frame);
                    break;
                default:
                    Console.WriteLine("commands: click METHOD, key left|right|none, touch X|none, wait SECONDS");
                    continue;
            }
            // A click such as quit may have stopped the host, and then no further frame is played.
            if (Host.stopped) break;
            Host.Frame(frame);
            Show();
        }
        // If input ends without a quit, Application.Quit still runs, so the quit handlers and
        // PlayerPrefs.Save happen.
        if (!Host.stopped) Application.Quit();
    }

    // A button: the public method of that name on a script of the active scene.
    static void Click(string method)
    {
        // The method runs on the first active object, in creation order, whose script declares a
        // public parameterless method of that name; inherited methods do not match.
        foreach (var o in Host.objects)
            if (o.activeInHierarchy)
                foreach (var b in o.GetComponents<MonoBehaviour>())
                {
                    var m = b.GetType().GetMethod(method, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly);
                    if (m != null && m.GetParameters().Length == 0) { m.Invoke(b, null); return; }
                }
        Console.WriteLine("no button " + method);
    }

    static void Show()
    {
        Console.WriteLine("[" + SceneManager.GetActiveScene().name + "]");
        foreach (var o in Host.objects)
        {
            if (!o.activeInHierarchy) continue;
            var text = o.GetComponent<Text>();
            var image = o.GetComponent<Image>();
            var animator = o.GetComponent<Animator>();
            Console.WriteLine("  " + o.name + " " + o.transform.position
                + (text != null && text.enabled ? " \"" + text.text.Replace("\n", " / ") + "\"" : "")
                + (image != null ? " " + image.sprite.name : "")
                + (animator != null ? " animation " + animator.state : ""));
        }
    }
}
