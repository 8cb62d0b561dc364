// The host's part: opens the menu scene, then reads one command a line from standard input and runs
// the frame loop for it, until the input ends or the application quits.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Each simulated frame stands for one sixtieth of a second; Host.Frame multiplies it by
    /// Time.timeScale, so with a time scale of 0 a frame adds no time.
    /// </summary>
    const float frame = 1 / 60f;

    public static void Main()
    {
        Scenes.Open("menu");
        // One frame runs before any command is read, so the menu's scripts have had Start called;
        // loading the scene only wakes them.
        Host.Frame(frame);
        string line;
        // quit is tested before reading, so a command that quits ends the loop without taking
        // another line.
        while (!Host.quit && (line = Console.ReadLine()) != null)
            Run(line);
    }

    public static void Run(string line)
    {
        // Repeated spaces give no empty words, and a blank line gives no words at all, which the
        // empty case below ignores.
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length > 0 ? words[0] : "")
        {
            case "click":
                // FindAny also reaches inactive objects. Each script on the object that has a
                // public parameterless method of that name gets it called, and the null check
                // skips the rest. No frame runs here, so Update and any scene load wait for a
                // later key or wait command.
                foreach (MonoBehaviour script in Host.FindAny(words[1]).GetComponents<MonoBehaviour>())
                    script.GetType().GetMethod(words[2])?.Invoke(script, null);
                break;
            case "key":
                // The key counts as pressed for exactly this one frame, because Frame clears the
                // set at its end.
                Host.Press(Enum.Parse<KeyCode>(words[1]));
                Host.Frame(frame);
                break;
            case "mouse":
                // Only moves the pointer; nothing runs until the next key or wait.
                Host.Point(Number(words[1]), Number(words[2]));
                break;
            case "drag":
                RectTransform list = Host.FindAny(words[1]).GetComponent<RectTransform>();
                // Adds DY to the anchored y only: from (0, 100), "drag productsContener 50" gives
                // (0, 150).
                list.anchoredPosition = new Vector2(list.anchoredPosition.x, list.anchoredPosition.y + Number(words[2]));
                break;
            case "wait":
                // Seconds become whole frames, rounded: wait 1.5 runs 90 frames and wait 0.005
                // runs none. A quit stops the loop early.
                for (int i = (int)Math.Round(Number(words[1]) / frame); i > 0 && !Host.quit; i--)
                    Host.Frame(frame);
                break;
            case "show":
                Show();
                break;
            case "":
                break;
            default:
                Console.WriteLine("commands: click OBJECT METHOD, key Escape, mouse X Y, drag OBJECT DY, wait SECONDS, show");
                break;
        }
    }

    /// <summary>
    /// With the invariant culture, 1.5 parses the same under any machine locale.
    /// </summary>
    static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);

    /// <summary>Prints each active object by its path, with its tag, position and what it shows.</summary>
    static void Show()
    {
        Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Host.Active)
        {
            string line = o.name;
            // Prepends each parent's name, so card0's bg prints as productsContener/card0/bg.
            for (Transform up = o.transform.parent; up != null; up = up.parent)
                line = up.gameObject.name + "/" + line;
            if (o.tag != "Untagged") line += " [" + o.tag + "]";
            line += " at " + o.transform.position;
            if (o.GetComponent<Text>() is Text text) line += " text \"" + text.text + "\"";
            if (o.GetComponent<Image>() is Image image) line += " sprite " + image.sprite?.name + " color " + image.color;
            if (o.GetComponent<SpriteRenderer>() is SpriteRenderer renderer) line += " sprite " + renderer.sprite?.name + " color " + renderer.color;
            if (o.GetComponent<Animation>() is Animation animation) line += " plays " + animation.playing;
            if (o.GetComponent<RectTransform>() is RectTransform rect) line += " anchoredPosition " + rect.anchoredPosition;
            // Lists each component that is switched off, scripts and UI components alike.
            foreach (Behaviour part in o.GetComponents<Behaviour>())
                if (!part.enabled) line += " off: " + part.GetType().Name;
            Console.WriteLine(line);
        }
    }
}
