/*
 * Drives the level-select screen through Program's scene builder and frame loop, and checks what
 * it draws, plays, saves and loads. Each test sets Main_Menu.missionNumber and
 * Level_{mission}_{level} keys before building the screen. It then passes clicks in 2048x1536
 * screen pixels, and a click counts only inside a button's scaled rect.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in's state is static, like the engine's: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelSelectionTests
{
    /// <summary>
    /// Resets the static state that an earlier test may leave behind. GUI.drawn needs no reset
    /// here, since Frame clears it at the start of every frame.
    /// </summary>
    public LevelSelectionTests()
    {
        PlayerPrefs.DeleteAll();
        Application.loadedLevelName = null;
        Handheld.activityIndicator = null;
    }

    [Fact]
    public void Level_grid_draws_open_locked_and_empty_slots_at_screen_scale()
    {
        Main_Menu.missionNumber = 3;
        PlayerPrefs.SetInt("SelectLevel", 5);
        PlayerPrefs.SetInt("Level_3_2", 1);
        PlayerPrefs.SetInt("Level_3_3", 0);
        // Level_4_4 belongs to mission 4, so level 4 of mission 3 stays locked and gives the
        // second lockLevel, at (2, 1040). Level_3_3 is 0 and gives the first lock, at (2, 850).
        PlayerPrefs.SetInt("Level_4_4", 1);
        PlayerPrefs.SetInt("Level_3_5", 2);
        PlayerPrefs.SetInt("Level_3_6", 1);
        PlayerPrefs.SetInt("Level_3_7", 1);
        PlayerPrefs.SetInt("Level_3_8", 1);

        LevelSelection screen = Program.LoadLevelSelection();
        // Building the screen runs Start, and after it the SelectLevel of 5 saved above reads 0.
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        Program.Frame(screen, null);

        // On 2048x1536 every 1024x768 rect stands at twice its place and size; level 5 is left empty.
        Assert.Equal(new[]
        {
            ("unlockLevel1", new Rect(2, 470, 740, 100)),
            ("unlockLevel2", new Rect(2, 660, 740, 100)),
            ("unlockLevel6", new Rect(1306, 660, 740, 100)),
            ("unlockLevel7", new Rect(1306, 850, 740, 100)),
            ("unlockLevel8", new Rect(1306, 1040, 740, 100)),
            ("lockLevel", new Rect(2, 850, 740, 100)),
            ("lockLevel", new Rect(2, 1040, 740, 100)),
            ("backButton", new Rect(2, 1380, 700, 100)),
        }, GUI.drawn.Where(drawing => drawing.kind == "button").Select(drawing => (drawing.content, drawing.screenRect)));
    }

    [Fact]
    public void Picking_an_open_level_saves_it_shows_loading_and_closes_the_screen()
    {
        Main_Menu.missionNumber = 3;
        PlayerPrefs.SetInt("Level_3_6", 1);
        LevelSelection screen = Program.LoadLevelSelection();

        // (1676, 710) lies inside unlockLevel6's rect, with x from 1306 to 2046 and y from 660 to
        // 760.
        Program.Frame(screen, new Vector3(1676, 710, 0));
        Assert.Equal(6, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Equal(new[] { "buttonSound" }, screen.GetComponent<AudioSource>().played.Select(clip => clip.name));
        Assert.True(screen.bg_Loading.activeSelf);
        // The pick disabled the screen, and Frame calls OnGUI only while it is enabled, so a
        // second click draws nothing.
        Program.Frame(screen, new Vector3(1676, 710, 0));
        Assert.Empty(GUI.drawn);

        // Level 1 needs no key; with FX on, no click sound plays.
        PlayerPrefs.SetInt("FX", 1);
        screen = Program.LoadLevelSelection();
        Program.Frame(screen, new Vector3(370, 520, 0));
        Assert.Equal(1, PlayerPrefs.GetInt("SelectLevel"));
        Assert.Empty(screen.GetComponent<AudioSource>().played);
        Assert.False(screen.enabled);
    }

    [Fact]
    public void Clicking_a_locked_level_shows_the_hint_for_half_a_second()
    {
        Main_Menu.missionNumber = 2;
        LevelSelection screen = Program.LoadLevelSelection();

        // With no level key set in mission 2, (370, 1090) hits the left-column lock at y 1040 to
        // 1140.
        Program.Frame(screen, new Vector3(370, 1090, 0));
        Assert.Equal(new Rect(680, 320, 184, 236), GUI.drawn.Single(drawing => drawing.content == "Clear Previous Levels!").screenRect);
        Assert.Equal(0, PlayerPrefs.GetInt("SelectLevel"));
        Assert.False(screen.bg_Loading.activeSelf);

        // Time.Pass resumes the coroutines whose wait is over, and after 0.5 seconds the hint must
        // be gone.
        Time.Pass(0.5f);
        Program.Frame(screen, null);
        Assert.DoesNotContain(GUI.drawn, drawing => drawing.kind == "label");
    }

    [Fact]
    public void Back_loads_the_mission_scene_and_only_for_missions_1_to_8()
    {
        Main_Menu.missionNumber = 4;
        LevelSelection screen = Program.LoadLevelSelection();
        // (350, 1430) falls in backButton's rect (2, 1380, 700, 100).
        Program.Frame(screen, new Vector3(350, 1430, 0));
        Assert.Equal("M4", Application.loadedLevelName);
        Assert.Equal(AndroidActivityIndicatorStyle.Large, Handheld.activityIndicator);
        Assert.Equal(new[] { "buttonSound" }, screen.GetComponent<AudioSource>().played.Select(clip => clip.name));

        Application.loadedLevelName = null;
        Handheld.activityIndicator = null;
        // The same click with mission 9 loads no scene and starts no indicator.
        Main_Menu.missionNumber = 9;
        Program.Frame(Program.LoadLevelSelection(), new Vector3(350, 1430, 0));
        Assert.Null(Application.loadedLevelName);
        Assert.Null(Handheld.activityIndicator);
    }
}
