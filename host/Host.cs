// The host: plays the engine's part for the game. It registers the scenes, boots the game, runs
// frames, takes typed commands (click LABEL, key Escape, wait SECONDS, quit) and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static class Host
{
    public const float Frame = 1f / 30f;

    public static void Main()
    {
        Console.OutputEncoding = Encoding.UTF8;
        Boot();
        Console.WriteLine(Screen());
        string output;
        while ((output = Command(Console.ReadLine() ?? "quit")) != null)
        {
            Console.WriteLine(output);
        }
    }

    /// <summary>Loads the boot scene and runs until the main menu shows.</summary>
    public static void Boot()
    {
        Engine.Reset();
        Scenes.Register();
        UnityEngine.SceneManagement.SceneManager.LoadScene("Loading");
        for (float t = 0; Engine.SceneName != "MainScene" && t < 60; t += Frame) Engine.Step(Frame);
        Settle();
    }

    /// <summary>Runs one command; returns the screen, a message, or null for quit (end of input quits too).</summary>
    public static string Command(string line)
    {
        var words = line.Trim().Split(' ', 2);
        var argument = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "click":
                var button = FindButton(argument);
                if (button == null) return "Böyle bir düğme yok: " + argument;
                try { button.onClick.Invoke(); }
                catch (Exception e) { Debug.LogError(e); }
                break;
            case "key":
                if (!Enum.TryParse(argument, out KeyCode key)) return "Bilinmeyen tuş: " + argument;
                Engine.PressKey(key);
                break;
            case "wait":
                if (!float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds)) return "Süre bir sayı olmalı: " + argument;
                for (float t = 0; t < seconds; t += Frame) Engine.Step(Frame);
                break;
            case "quit":
                // As Unity does when the application quits.
                PlayerPrefs.Save();
                return null;
            default:
                return "Komutlar: click ETİKET, key Escape, wait SANİYE, quit";
        }
        Settle();
        return Screen();
    }

    public static string Click(string label) => Command("click " + label);
    public static string Wait(float seconds) => Command("wait " + seconds.ToString(CultureInfo.InvariantCulture));

    /// <summary>Runs frames until nothing waits or 15 s of game time have passed.</summary>
    private static void Settle()
    {
        int frames = 0;
        do { Engine.Step(Frame); frames++; }
        while ((frames < 2 || Engine.Waiting) && frames * Frame < 15f);
    }

    private static IEnumerable<GameObject> Active(GameObject go)
    {
        if (!go.activeSelf) yield break;
        yield return go;
        foreach (Transform child in go.transform)
            foreach (var o in Active(child.gameObject)) yield return o;
    }

    private static List<string> Texts(GameObject go) =>
        Active(go).Select(o => o.GetComponent<Text>()).Where(t => t != null && t.enabled && !string.IsNullOrWhiteSpace(t.text)).Select(t => t.text.Trim()).ToList();

    /// <summary>The active, interactable button whose label (a Text on it or its children) or name is label.</summary>
    public static Button FindButton(string label) =>
        Engine.Roots().SelectMany(Active).Select(o => o.GetComponent<Button>())
            .FirstOrDefault(b => b != null && b.enabled && b.interactable && (b.gameObject.name == label || Texts(b.gameObject).Contains(label)));

    /// <summary>The scene's name, then every active object that shows something, in hierarchy order.</summary>
    public static string Screen()
    {
        var screen = new StringBuilder("== " + Engine.SceneName + " ==\n");
        foreach (var root in Engine.Roots()) Print(root, 0, screen);
        return screen.ToString().TrimEnd();
    }

    private static void Print(GameObject go, int depth, StringBuilder screen)
    {
        if (!go.activeSelf) return;
        var shown = new List<string>();
        var button = go.GetComponent<Button>();
        var text = go.GetComponent<Text>();
        var image = go.GetComponent<Image>();
        if (button != null) shown.Add("[" + string.Join(" ", Texts(go)) + "]" + (button.interactable ? "" : " (kapalı)"));
        else if (text != null && text.enabled && !string.IsNullOrWhiteSpace(text.text)) shown.Add(text.text);
        if (image != null && image.enabled && image.sprite != null) shown.Add("<" + image.sprite.name + ">");
        if (image != null && image.enabled && image.type == Image.Type.Filled) shown.Add("süre dolumu %" + (int)(image.fillAmount * 100));
        if (shown.Count > 0) screen.Append(new string(' ', depth * 2)).AppendLine(string.Join(" ", shown));
        if (button != null) return;
        foreach (Transform child in go.transform) Print(child.gameObject, shown.Count > 0 ? depth + 1 : depth, screen);
    }
}
