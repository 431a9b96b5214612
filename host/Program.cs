/*
 * The example that plays Unity's part: loads the Start scene, then reads commands from standard
 * input, one a line (tap PATH, wait SECONDS, escape), and after each prints the screen: the scene's
 * name and every shown image with its sprite and, under 1, its alpha.
 * Options: --platform Android|IPhonePlayer, --language Japanese|English.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
    static void Main(string[] args)
    {
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            if (args[i] == "--platform") Application.platform = Enum.Parse<RuntimePlatform>(args[i + 1]);
            if (args[i] == "--language") Application.systemLanguage = Enum.Parse<SystemLanguage>(args[i + 1]);
        }
        SceneManager.build = Scenes.Build;
        Scenes.Build("Start");
        Engine.Frame();
        PrintScreen();
        string line;
        while (!Application.quit && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2);
            if (words[0] == "tap" && words.Length == 2) Tap(words[1]);
            else if (words[0] == "wait" && words.Length == 2 && double.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out double seconds))
            {
                for (int frame = (int)Math.Round(seconds / Engine.frameTime); frame > 0; frame--) Engine.Frame();
            }
            else if (words[0] == "escape")
            {
                Input.held = KeyCode.Escape;
                Engine.Frame();
                Input.held = KeyCode.None;
            }
            else Console.WriteLine("commands: tap PATH, wait SECONDS, escape");
            if (!Application.quit) PrintScreen();
        }
    }

    static void Tap(string path)
    {
        GameObject button = GameObject.Find(path);
        if (button == null || !Scenes.buttons.ContainsKey(button) || !button.GetComponent<Image>().enabled || Hidden(button))
        {
            Console.WriteLine("cannot tap " + path);
            return;
        }
        Scenes.buttons[button]();
        Engine.Frame();
    }

    // True where a Canvas on the object or above it is disabled.
    static bool Hidden(GameObject item)
    {
        for (; item != null; item = item.parent)
        {
            Canvas canvas = item.GetComponent<Canvas>();
            if (canvas != null && !canvas.enabled) return true;
        }
        return false;
    }

    static void PrintScreen()
    {
        Console.WriteLine("scene " + Scenes.scene);
        foreach (GameObject item in Engine.objects)
        {
            Image image = item.GetComponent<Image>();
            if (image == null || !image.enabled || image.color.a <= 0f || Hidden(item)) continue;
            Console.WriteLine(item.path + (image.sprite == null ? "" : " " + image.sprite.name)
                + (image.color.a < 1f ? " alpha " + image.color.a.ToString("0.##", CultureInfo.InvariantCulture) : ""));
        }
        Console.WriteLine();
    }
}
