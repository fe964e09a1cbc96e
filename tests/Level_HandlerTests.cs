/*
 * Checks how Level_Handler spawns enemy prefabs onto the placeholder spots that Program.LoadLevel
 * builds. Each spot array stands on its own row, with spot i at x = i, so Program.SpotAt can name
 * the spot under each clone. Rules and LastShuffled hold the spots allowed for each enemy index,
 * Count holds the expected number of enemies, and the tests match the instantiated clones against
 * them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class Level_HandlerTests
{
    // For each mission, the enemies that do not take a shuffled spot: enemy index, then the spot
    // array and the first and last index it may stand on.
    static readonly Dictionary<int, (string array, int first, int last)>[] Rules =
    {
        null,
        new() { [0] = ("ParaShute_Pos", 0, 2), [4] = ("ParaShute_Pos", 3, 5), [5] = ("Run_Pos", 0, 1), [6] = ("Run_Pos", 2, 3), [2] = ("Run_Pos", 4, 5) },
        new() { [0] = ("ParaShute_Pos", 0, 1), [4] = ("ParaShute_Pos", 2, 3), [5] = ("Run_Pos", 0, 1), [6] = ("Run_Pos", 2, 3), [2] = ("Run_Pos", 4, 5), [3] = ("Positions", 21, 23) },
        new() { [1] = ("ParaShute_Pos", 0, 1), [4] = ("ParaShute_Pos", 2, 3), [5] = ("Run_Pos", 0, 1), [7] = ("Run_Pos", 2, 3), [2] = ("Run_Pos", 4, 5),
            [3] = ("Positions", 18, 18), [6] = ("Positions", 19, 19), [9] = ("Positions", 20, 20), [12] = ("Positions", 21, 21) },
        new() { [0] = ("Positions", 12, 12), [2] = ("Run_Pos", 0, 1), [3] = ("Positions", 11, 11), [6] = ("Positions", 13, 13), [9] = ("Positions", 14, 14),
            [1] = ("ParaShute_Pos", 0, 1), [4] = ("ParaShute_Pos", 2, 3) },
        new(),
        new(),
        new() { [0] = ("Positions", 10, 10), [3] = ("Positions", 11, 11) },
        new() { [0] = ("Positions", 12, 12), [3] = ("Positions", 11, 11), [6] = ("Positions", 10, 10) },
    };

    // The last shuffled spot of each mission; mission 1 shuffles all of its 24 spots.
    static readonly int[] LastShuffled = { 0, 23, 19, 16, 10, 9, 9, 9, 9 };

    /// <summary>
    /// Mission 3 level 4 gives 4 + 5 = 9, but mission 3 level 1 falls through to 1 + 3 = 4. Mission
    /// 7 gives level + 1, except 10 at level 8. Mission 5 level 2 gives 4, and mission 2 level 2
    /// gives 5.
    /// </summary>
    static int Count(int mission, int level)
    {
        if (mission == 3 && level > 1)
            return level + 5;
        if (mission == 7)
            return level == 8 ? 10 : level + 1;
        return mission >= 5 ? level + 2 : level + 3;
    }

    /// <summary>
    /// Instantiated is static and grows with every Instantiate, so each test starts from an empty
    /// list and empty prefs.
    /// </summary>
    public Level_HandlerTests()
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Object.instantiated.Clear();
    }

    [Fact]
    public void Each_mission_level_spawns_its_count_once_on_its_own_spots()
    {
        for (int mission = 1; mission <= 8; mission++)
        {
            for (int level = 1; level <= 8; level++)
            {
                // Cleared for each level, because the list keeps the clones of all earlier loads.
                UnityEngine.Object.instantiated.Clear();
                PlayerPrefs.SetInt("SelectMission", mission);
                PlayerPrefs.SetInt("SelectLevel", level);
                Level_Handler handler = Program.LoadLevel();
                handler.Handle_Levels();

                List<Transform> enemies = UnityEngine.Object.instantiated;
                Assert.Equal(Count(mission, level), enemies.Count);
                List<string> spots = enemies.Select(enemy => Program.SpotAt(handler, enemy.position)).ToList();
                for (int i = 0; i < enemies.Count; i++)
                {
                    // The clone name carries prefab index i, so the i-th enemy spawned must come
                    // from the mission's i-th prefab.
                    Assert.Equal($"Prefab_Marine_M{mission}[{i}](Clone)", enemies[i].name);
                    // An enemy without a rule may take any shuffled position. In mission 3, enemy
                    // 6 must stand on Mission_03_Positions[19], while enemy 0 may stand on any of
                    // 0 to 16.
                    var (array, first, last) = Rules[mission].GetValueOrDefault(i, ("Positions", 0, LastShuffled[mission]));
                    // "Mission_03_Positions[18]" splits into the array name, "18" and an empty
                    // tail.
                    string[] spot = spots[i].Split('[', ']');
                    Assert.Equal($"Mission_0{mission}_{array}", spot[0]);
                    Assert.InRange(int.Parse(spot[1]), first, last);
                }
                Assert.Equal(spots.Count, spots.Distinct().Count());
            }
        }
    }

    [Fact]
    public void Mission_1_level_8_fills_six_positions()
    {
        Level_Handler handler = Program.LoadLevel();
        // With only six positions, level 8 still expects Count(1, 8) = 11 enemies on distinct
        // spots, so five must stand on other arrays.
        handler.Mission_01_Positions = handler.Mission_01_Positions.Take(6).ToArray();
        PlayerPrefs.SetInt("SelectMission", 1);
        PlayerPrefs.SetInt("SelectLevel", 8);
        handler.Handle_Levels();
        List<string> spots = UnityEngine.Object.instantiated.Select(enemy => Program.SpotAt(handler, enemy.position)).ToList();
        Assert.Equal(6, spots.Count(spot => spot.StartsWith("Mission_01_Positions[")));
        Assert.Equal(11, spots.Distinct().Count());
    }

    [Fact]
    public void Mission_or_level_zero_spawns_nothing()
    {
        // SelectMission is not set yet, so it reads 0; the second load sets a mission but level 0.
        PlayerPrefs.SetInt("SelectLevel", 3);
        Program.LoadLevel();
        PlayerPrefs.SetInt("SelectMission", 3);
        PlayerPrefs.SetInt("SelectLevel", 0);
        Program.LoadLevel();
        Assert.Empty(UnityEngine.Object.instantiated);
    }

    [Fact]
    public void Example_runs_from_the_level_pick_to_the_spawn()
    {
        // Console output is captured to read Main's report, and it is restored in finally.
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            // The click (370, 700) falls in level 2's button (2, 660, 740, 100), which Level_1_2
            // opens.
            Assert.Equal(0, Program.Main(new[] { "1", "Level_1_2=1", "370,700" }));
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("played [buttonSound], SelectLevel 2, bg_Loading shown", output.ToString());
        // Count(1, 2) = 5, with one line for each enemy spawned.
        Assert.Equal(5, output.ToString().Split('\n').Count(line => line.Contains(" on Mission_01_")));
    }
}
