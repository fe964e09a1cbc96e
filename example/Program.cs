// Plays the engine's part for the two scripts, as the Unity engine does in the game: it builds the
// level-select scene, draws its frames with the player's clicks, runs coroutines over time, and
// loads the level that was picked.
// dotnet run --project example -- MISSION [KEY=VALUE ...] [X,Y ...]
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Program
{
    // Long enough for the largest level of every mission: Mission_02_Positions needs 24 spots.
    const int ArrayLength = 24;

    public static int Main(string[] args)
    {
        // The main menu, which is not part of this code, saves the mission it chose.
        int mission = int.Parse(args[0]);
        Main_Menu.missionNumber = mission;
        PlayerPrefs.SetInt("SelectMission", mission);
        foreach (string[] pair in args.Skip(1).Where(arg => arg.Contains('=')).Select(arg => arg.Split('=')))
            PlayerPrefs.SetInt(pair[0], int.Parse(pair[1]));
        var clicks = args.Skip(1).Where(arg => arg.Contains(','))
            .Select(arg => arg.Split(',').Select(float.Parse).ToArray())
            .Select(point => (Vector3?)new Vector3(point[0], point[1], 0));

        LevelSelection screen = LoadLevelSelection();
        AudioSource audio = screen.GetComponent<AudioSource>();
        foreach (Vector3? click in clicks.Append(null))
        {
            Console.WriteLine(click is Vector3 point ? $"frame, click at {point.x},{point.y}:" : "frame, no click:");
            Frame(screen, click);
            foreach (GUIDrawing drawing in GUI.drawn)
                Console.WriteLine($"  {drawing.kind} ({drawing.screenRect.x}, {drawing.screenRect.y}, {drawing.screenRect.width}, {drawing.screenRect.height}) {drawing.content}");
            Console.WriteLine($"  played [{string.Join(", ", audio.played.Select(clip => clip.name))}], SelectLevel {PlayerPrefs.GetInt("SelectLevel")}"
                + $", bg_Loading {(screen.bg_Loading.activeSelf ? "shown" : "hidden")}, activity indicator {Handheld.activityIndicator?.ToString() ?? "off"}");
            audio.played.Clear();
            if (screen.bg_Loading.activeSelf)
            {
                Console.WriteLine($"loading level {PlayerPrefs.GetInt("SelectLevel")} of mission {mission}:");
                Level_Handler level = LoadLevel();
                foreach (Transform enemy in UnityEngine.Object.instantiated)
                    Console.WriteLine($"  {enemy.name.Replace("(Clone)", "")} on {SpotAt(level, enemy.position)}");
                return 0;
            }
            if (Application.loadedLevelName != null)
            {
                Console.WriteLine($"scene {Application.loadedLevelName} loaded");
                return 0;
            }
            Time.Pass(0.6f);
        }
        return 0;
    }

    // The level-select scene as its scene file holds it, on a 2048x1536 screen, started.
    public static LevelSelection LoadLevelSelection()
    {
        Screen.width = 2048;
        Screen.height = 1536;
        GameObject gameObject = new GameObject("LevelSelection");
        gameObject.AddComponent<AudioSource>();
        LevelSelection screen = gameObject.AddComponent<LevelSelection>();
        foreach (FieldInfo field in typeof(LevelSelection).GetFields())
        {
            if (field.FieldType == typeof(Texture))
                field.SetValue(screen, new Texture { name = field.Name });
            else if (field.FieldType == typeof(GUIStyle))
                field.SetValue(screen, new GUIStyle { name = field.Name });
            else if (field.FieldType == typeof(AudioClip))
                field.SetValue(screen, new AudioClip { name = field.Name });
        }
        screen.bg_Loading = new GameObject("bg_Loading");
        screen.bg_Loading.SetActive(false);
        screen.Start();
        return screen;
    }

    // One frame: OnGUI runs, with the click, only while the screen is enabled.
    public static void Frame(LevelSelection screen, Vector3? click)
    {
        GUI.drawn.Clear();
        GUI.click = click;
        if (screen.enabled)
            screen.OnGUI();
        GUI.click = null;
    }

    // A mission level's scene: every spot and prefab a placeholder at its own position, started.
    public static Level_Handler LoadLevel()
    {
        Level_Handler level = new GameObject("Level_Handler").AddComponent<Level_Handler>();
        int row = 0;
        foreach (FieldInfo field in typeof(Level_Handler).GetFields())
        {
            if (field.FieldType != typeof(GameObject[]) && field.FieldType != typeof(Transform[]))
                continue;
            GameObject[] objects = new GameObject[ArrayLength];
            for (int i = 0; i < ArrayLength; i++)
            {
                objects[i] = new GameObject($"{field.Name}[{i}]");
                objects[i].transform.position = new Vector3(i, row, 0);
            }
            row++;
            field.SetValue(level, field.FieldType == typeof(GameObject[]) ? objects : objects.Select(spot => spot.transform).ToArray());
        }
        level.Start();
        return level;
    }

    // The name of the level's spot that stands at this position, such as "Mission_03_Positions[18]".
    public static string SpotAt(Level_Handler level, Vector3 position)
    {
        return typeof(Level_Handler).GetFields().Where(field => field.FieldType == typeof(GameObject[]))
            .SelectMany(field => (GameObject[])field.GetValue(level))
            .First(spot => spot.transform.position == position).name;
    }
}
