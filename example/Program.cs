// The start: loads the first scene and runs frames, taking commands from standard input, one a line.
//   wait N | key K[+K...] [N] | click X Y [N] [B] | mouse X Y | axis NAME V [N] | touch X Y [X Y ...] [N] | show [PREFIX] | # comment
// Options: --platform Android|IPhonePlayer (default: a desktop player), --prefs FILE (the PlayerPrefs file).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static int Main(string[] args)
    {
        // Set before the options are read so that --prefs can replace it.
        PlayerPrefs.file = "playerprefs.txt";
        // Options are read as name/value pairs. A last word with no value after it is ignored, and
        // an unknown name ends the run with exit code 2.
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            // Enum.Parse throws on a name that is not a RuntimePlatform member.
            if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
            else if (args[i] == "--prefs") PlayerPrefs.file = args[i + 1];
            else { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
        }
        Scenes.Register();
        Host.LoadNow("rogo");
        string line;
        while ((line = Console.ReadLine()) != null) Command(line);
        return 0;
    }

    static void Frames(int n) { for (int i = 0; i < n; i++) Host.Frame(); }

    /// <summary>
    /// Returns word i as an int, or d when the command is shorter. A word that is not a number
    /// throws, and Command has no catch.
    /// </summary>
    static int Arg(string[] w, int i, int d) { return w.Length > i ? int.Parse(w[i]) : d; }

    // The screen point (X, Y) px given as the command's words i and i + 1.
    static Vector2 Point(string[] w, int i = 1)
    {
        return new Vector2(float.Parse(w[i], CultureInfo.InvariantCulture), float.Parse(w[i + 1], CultureInfo.InvariantCulture));
    }

    public static void Command(string line)
    {
        // A null separator array splits on any whitespace. Empty entries are dropped, so runs of
        // spaces make no empty words and a blank line gives zero words.
        string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
        if (w.Length == 0 || w[0].StartsWith("#")) return;
        switch (w[0])
        {
            case "wait":
                Frames(Arg(w, 1, 1));
                break;
            case "key":
                // Mouse0-2 hold that mouse button where the mouse is.
                foreach (string k in w[1].Split('+'))
                    if (k.StartsWith("Mouse")) Input.heldButtons[int.Parse(k.Substring(5))] = true;
                    else if (Enum.TryParse(k, out KeyCode kc)) Input.heldKeys.Add(kc);
                    else Console.Error.WriteLine("unknown key: " + k);
                // The keys are held for N frames (default 1). Then every held key and button is
                // released, not only the ones this command set.
                Frames(Arg(w, 2, 1));
                Input.heldKeys.Clear();
                Array.Clear(Input.heldButtons);
                break;
            case "click":
                Input.mousePosition = Point(w);
                int b = Arg(w, 4, 0);
                Input.heldButtons[b] = true;
                Frames(Arg(w, 3, 1));
                Input.heldButtons[b] = false;
                break;
            case "mouse":
                Input.mousePosition = Point(w);
                break;
            case "axis":
                Input.axes[w[1]] = float.Parse(w[2], CultureInfo.InvariantCulture);
                Frames(Arg(w, 3, 1));
                Input.axes.Remove(w[1]);
                break;
            case "touch":
                // touches held together: X Y pairs, then N when the count of numbers is odd
                Input.touches = Enumerable.Range(0, (w.Length - 1) / 2).Select(i => new Touch { position = Point(w, 1 + 2 * i) }).ToArray();
                Frames(w.Length % 2 == 0 ? int.Parse(w[w.Length - 1]) : 1);
                Input.touches = new Touch[0];
                break;
            case "show":
                string prefix = w.Length > 1 ? w[1] : "";
                // Iterates over a copy of the object list. An empty prefix matches every name.
                foreach (GameObject g in Host.objects.ToList())
                    if (g.activeInHierarchy && g.name.StartsWith(prefix)) Console.WriteLine(Describe(g));
                break;
            default:
                Console.Error.WriteLine("unknown command: " + line);
                break;
        }
    }

    // name, position in game px, sprite, enabled and size of its SpriteRenderer, its text
    static string Describe(GameObject g)
    {
        Vector3 p = g.transform.position;
        // World units become game px as ×100 plus 120 in x and 200 in y, the inverse of the player
        // placement in Game_StageInit. World (0.2, -0.5) prints as (140, 150).
        string s = string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.#}, {2:0.#})", g.name, p.x * 100 + 120, p.y * 100 + 200);
        var sr = g.GetComponent<SpriteRenderer>();
        if (sr != null) s += " sprite " + (sr.sprite ? sr.sprite.name : "-") + (sr.enabled ? "" : " (hidden)") + " size " + sr.size + " color " + sr.color;
        var tx = g.GetComponent<Text>();
        // Newlines are escaped so each object stays on one output line.
        if (tx != null) s += " text \"" + tx.text.Replace("\n", "\\n") + "\"";
        return s;
    }
}
