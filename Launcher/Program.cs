using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start, in the host's place: it builds the scenes, loads the first and plays it from typed
/// commands, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    private static bool quit;

    public static void Main()
    {
        Application.quitting += () => quit = true;
        Scenes.Register();
        Console.WriteLine("commands: axis X | hold Jump | release Jump | key Escape|Mouse0|Mouse1 | mouse X Y (of 800x600)"
            + " | click Type.Method | wait N | show");
        SceneManager.LoadScene(0);
        string line;
        while (!quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Run(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + (e.InnerException ?? e).Message);
            }
        }
        Console.WriteLine("quit");
    }

    /// <summary>
    /// One command: the player's input for the next frames, a UI button, frames, or the screen.
    /// </summary>
    public static void Run(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        float x = 0, y = 0;
        if (command == "axis" && words.Length == 2 && Number(words[1], out x)) Input.SetAxis("Horizontal", x);
        else if ((command == "hold" || command == "release") && words.Length == 2) Input.SetButton(words[1], command == "hold");
        else if (command == "key" && words.Length == 2 && Enum.TryParse(words[1], out KeyCode key)) Input.PressKey(key);
        else if (command == "mouse" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out y)) Input.mousePosition = new Vector3(x, y, 0);
        else if (command == "click" && words.Length == 2) Click(words[1]);
        else if (command == "wait" && words.Length == 2 && int.TryParse(words[1], out int frames))
        {
            for (int i = 0; i < frames && !quit; i++) Engine.RunFrame();
        }
        else if (command == "show" && words.Length == 1) Console.Write(Engine.Listing());
        else Console.WriteLine("unknown command: " + line);
    }

    private static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

    /// <summary>
    /// Presses a button: that public method of the active component of that type.
    /// </summary>
    private static void Click(string button)
    {
        string[] parts = button.Split('.');
        MonoBehaviour target = UnityEngine.Object.FindObjectsOfType<MonoBehaviour>().FirstOrDefault(b => b.GetType().Name == parts[0]);
        MethodInfo method = parts.Length == 2 ? target?.GetType().GetMethod(parts[1], Type.EmptyTypes) : null;
        if (method == null) Console.WriteLine("no such button here: " + button);
        else method.Invoke(target, null);
    }
}
