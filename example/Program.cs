// The example host: starts scene 0, reads a player's commands from standard input and runs the frames.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static void Main()
    {
        Scenes.Register();
        Engine.LoadScene(0);
        Engine.Frame();
        string line;
        while (!Engine.QuitRequested && (line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            if (words[0] == "click" && words.Length == 2)
                Click(words[1]);
            else if (words[0] == "slide" && words.Length == 3)
                Slide(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
            else if (words[0] == "axis" && words.Length == 3)
                Engine.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
            else if (words[0] == "wait" && words.Length == 2)
                Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
            else if (words[0] == "look")
                Console.Write(Look());
            else
                Console.WriteLine("Commands: click NAME, slide NAME VALUE, axis NAME VALUE, wait SECONDS, look");
        }
    }

    // Clicks the visible Button on the object NAME, or the one whose label reads NAME, then runs a frame.
    public static void Click(string name)
    {
        Button button = Engine.ActiveObjects.Where(Visible).Select(go => go.GetComponent<Button>())
            .FirstOrDefault(b => b != null && (b.name == name || b.GetComponentInChildren<Text>()?.text == name));
        if (button == null)
            Console.WriteLine("Nothing to click named " + name);
        else if (button.interactable)
            button.onClick.Invoke();
        Engine.Frame();
    }

    public static void Slide(string name, float value)
    {
        Slider slider = GameObject.Find(name)?.GetComponent<Slider>();
        if (slider == null)
            Console.WriteLine("No slider named " + name);
        else
            slider.value = value;
    }

    public static void Wait(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
            Engine.Frame();
    }

    // What a player sees: the visible Texts and Buttons, and where the objects with a Collider are.
    public static string Look()
    {
        StringBuilder view = new StringBuilder("-- " + SceneManager.GetSceneAt(0).name + Environment.NewLine);
        foreach (GameObject go in Engine.ActiveObjects.Where(Visible))
        {
            Text text = go.GetComponent<Text>();
            if (text != null && text.enabled)
                view.AppendLine(go.name + ": " + text.text);
            if (go.GetComponent<Button>() != null)
                view.AppendLine("[" + go.name + "]");
            if (go.GetComponent<Collider>() != null)
                view.AppendLine(go.name + " at " + go.transform.position);
        }
        return view.ToString();
    }

    static bool Visible(GameObject go)
    {
        for (Transform t = go.transform; t != null; t = t.parent)
        {
            CanvasGroup group = t.GetComponent<CanvasGroup>();
            if (t.localScale.x == 0 || (group != null && group.alpha == 0))
                return false;
        }
        return true;
    }
}
