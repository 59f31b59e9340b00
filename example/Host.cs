/*
 * Drives a loaded scene from text commands. Start resets the engine, seeds randomness, registers
 * the scenes and loads one, then Run passes each input line to Command until input ends or a quit
 * is requested. Commands look up objects by name through Engine.Find and refuse inactive ones for
 * input. Pointer, drag and text input go through Engine, and Show prints an object's state on one
 * line.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host
{
    public static void Start(string scene, int seed, string prefsDir)
    {
        // The engine is reset first, and the data path and random seed are set before any scene is
        // registered or loaded, so random calls made while the scene loads follow the chosen seed.
        Engine.Reset();
        Application.persistentDataPath = prefsDir;
        UnityEngine.Random.InitState(seed);
        Scenes.RegisterAll();
        SceneManager.LoadScene(scene);
        Engine.Step();
    }

    public static void Run(TextReader input)
    {
        string line;
        while (!Application.quitRequested && (line = input.ReadLine()) != null) Command(line);
    }

    public static void Command(string line)
    {
        // Blank lines and lines starting with # are skipped. The first word is the command and the
        // trimmed rest is its argument, so "show Main Camera" gives cmd "show" and rest "Main
        // Camera".
        line = line.Trim();
        if (line.Length == 0 || line.StartsWith("#")) return;
        int space = line.IndexOf(' ');
        string cmd = space < 0 ? line : line.Substring(0, space);
        string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
        GameObject go;
        switch (cmd)
        {
            case "quit":
                Application.quitRequested = true;
                break;
            case "wait":
                // Parsed with the invariant culture, so "0.5" means one half on any machine
                // locale; text that is not a number throws.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                if ((go = Lookup(rest)) != null) Console.WriteLine(Show(go));
                break;
            case "click":
            case "down":
            case "up":
                if ((go = Pressable(rest)) == null) break;
                // click sends a press then a release, down sends only the press, and up sends only
                // the release.
                if (cmd != "up") Engine.PointerDown(go);
                if (cmd != "down") Engine.PointerUp(go);
                break;
            case "drag":
                // The last two words are X and Y and everything before them is the name, so "drag
                // Big Box 3 4" drags "Big Box" to (3, 4) and keeps the object's current z.
                var parts = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
                if (parts.Length < 3) { Console.WriteLine("usage: drag NAME X Y"); break; }
                if ((go = Pressable(string.Join(" ", parts.Take(parts.Length - 2)))) == null) break;
                var target = new Vector3(float.Parse(parts[parts.Length - 2], CultureInfo.InvariantCulture), float.Parse(parts[parts.Length - 1], CultureInfo.InvariantCulture), go.transform.position.z);
                // An Engine.Step separates the press from the drag and the drag from the release,
                // so each reaches the engine on its own step.
                Engine.PointerDown(go);
                Engine.Step();
                Engine.Drag(go, target);
                Engine.Step();
                Engine.PointerUp(go);
                break;
            case "type":
                var words = rest.Split(' ');
                int n = words.Length;
                while (n > 1 && Engine.Find(string.Join(" ", words.Take(n))) == null) n--;
                if ((go = Pressable(string.Join(" ", words.Take(n)))) == null) break;
                var field = go.GetComponent<InputField>();
                if (field == null) { Console.WriteLine("not an input field: " + go.name); break; }
                field.text = string.Join(" ", words.Skip(n));
                break;
            default:
                Console.WriteLine("unknown command: " + line);
                break;
        }
    }

    static GameObject Lookup(string name)
    {
        var go = Engine.Find(name);
        if (go == null) Console.WriteLine("not found: " + name);
        return go;
    }

    static GameObject Pressable(string name)
    {
        var go = Lookup(name);
        if (go != null && !go.activeInHierarchy) { Console.WriteLine("inactive: " + name); return null; }
        return go;
    }

    public static string Show(GameObject go)
    {
        var s = go.name + " active=" + go.activeInHierarchy + " pos=" + go.transform.position + " scale=" + go.transform.localScale;
        // Text is taken from a Text, then a TMP_Text, then an InputField, whichever is found
        // first.
        var text = go.GetComponent<Text>()?.text ?? go.GetComponent<TMP_Text>()?.text ?? go.GetComponent<InputField>()?.text;
        if (text != null) s += " text=\"" + text + "\"";
        var graphic = go.GetComponent<Graphic>();
        var renderer = go.GetComponent<SpriteRenderer>();
        // A Graphic's colour wins over a SpriteRenderer's. A sprite is reported only when an Image
        // or SpriteRenderer exists, and the Image's sprite is preferred.
        if (graphic != null) s += " color=" + graphic.color;
        else if (renderer != null) s += " color=" + renderer.color;
        var sprite = go.GetComponent<Image>() != null ? go.GetComponent<Image>().sprite : renderer?.sprite;
        if (go.GetComponent<Image>() != null || renderer != null) s += " sprite=" + (sprite != null ? sprite.name : "none");
        var selectable = go.GetComponent<Selectable>();
        if (selectable != null) s += " interactable=" + selectable.interactable;
        var animation = go.GetComponent<Animation>();
        if (animation != null) s += " animation=" + (animation.playing ?? "none");
        // Lists only direct children, since enumerating a Transform yields its immediate children.
        return s + " children=[" + string.Join(", ", go.transform.Cast<Transform>().Select(t => t.name)) + "]";
    }
}
