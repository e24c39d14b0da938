using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the start does: its scenes, and its typed commands.
/// </summary>
internal static class Play
{
    public static void Start(string scene, params string[] commands)
    {
        Scenes.Register();
        Time.timeScale = 1;
        Do("axis 0", "release Jump", "mouse 0 0");
        SceneManager.LoadScene(scene);
        Do(commands);
    }

    public static void Do(params string[] commands)
    {
        foreach (string command in commands) Program.Run(command);
    }

    /// <summary>
    /// Runs the commands and returns what they printed.
    /// </summary>
    public static string Printed(params string[] commands)
    {
        TextWriter console = Console.Out;
        var printed = new StringWriter();
        Console.SetOut(printed);
        try
        {
            Do(commands);
        }
        finally
        {
            Console.SetOut(console);
        }
        return printed.ToString();
    }

    public static GameObject Player => GameObject.FindGameObjectWithTag("Player");
    public static PlayerHealth Health => Player.GetComponent<PlayerHealth>();
    public static GameManager Game => GameManager.Instance;
    public static PlatformCreator Creator => PlatformCreator.Instance;
    public static float Bar => Get<LifeBarscriptController>(Health, "lifeBar").HealthBar.fillAmount;
    public static string Counter(string name) => UnityEngine.Object.FindObjectsOfType<TextMeshProUGUI>().Single(t => t.gameObject.name == name).text;
    public static T[] All<T>() where T : UnityEngine.Object => UnityEngine.Object.FindObjectsOfType<T>();

    /// <summary>
    /// A field as the inspector or the script set it, whatever its access.
    /// </summary>
    public static T Get<T>(object owner, string field) => (T)Scenes.Field(owner, field).GetValue(owner);
}
