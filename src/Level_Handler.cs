using System;
using UnityEngine;

/// <summary>
/// Spawns one mission's enemies when the scene starts. Start calls Handle_Levels, which picks a
/// SelectMission method from the stored mission number. That method turns the stored level into an
/// enemy count and passes it to one InitialEnemies method. Each InitialEnemies method shuffles spot
/// indexes into randomNumbers with DecimalRandomGenerate, then creates one prefab per enemy index
/// at the spot chosen for that index.
/// </summary>
[Serializable]
public class Level_Handler : MonoBehaviour
{
    /// <summary>
    /// Spawning is driven only from here, so enemies are placed once at scene start rather than per
    /// frame.
    /// </summary>
    public virtual void Start()
    {
        // Must be set before Handle_Levels runs, because every count the SelectMission methods
        // compute adds it. For example, mission 1 level 2 gives 2 + 3 = 5 enemies.
        numEnemies = 3;
        // Cleared before dispatch so the guard in the SelectMission methods lets this pass spawn.
        // A true value serialized on the component would otherwise block it.
        IsInstantiated = false;
        Handle_Levels();
    }

    /// <summary>
    /// Empty, so nothing is added or removed while the level runs.
    /// </summary>
    public virtual void Update()
    {
    }

    /// <summary>
    /// Each mission value from 1 to 8 goes to its own SelectMission method. Any other value,
    /// including the 0 that PlayerPrefs.GetInt returns for a missing key, spawns nothing.
    /// </summary>
    public virtual void Handle_Levels()
    {
        int selectedMission = PlayerPrefs.GetInt("SelectMission");
        if (selectedMission == 1)
        {
            SelectMission1();
        }
        else if (selectedMission == 2)
        {
            SelectMission2();
        }
        else if (selectedMission == 3)
        {
            SelectMission3();
        }
        else if (selectedMission == 4)
        {
            SelectMission4();
        }
        else if (selectedMission == 5)
        {
            SelectMission5();
        }
        else if (selectedMission == 6)
        {
            SelectMission6();
        }
        else if (selectedMission == 7)
        {
            SelectMission7();
        }
        else if (selectedMission == 8)
        {
            SelectMission8();
        }
    }

    /// <summary>
    /// Every level branch from 1 to 8 spawns level + numEnemies enemies, so level 1 gives 4 and
    /// level 8 gives 11. Levels outside 1 to 8 match no branch and spawn nothing. Because of the
    /// IsInstantiated check, a second call after a spawn does nothing.
    /// </summary>
    public virtual void SelectMission1()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                // Reads the key again instead of using selectedLevel, which gives the same number
                // within this call. Level 8 asks for 11 enemies, so Prefab_Marine_M1 needs at
                // least 11 entries.
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                // Set only after the spawn call returns. If InitialEnemies_M01 throws, the flag
                // stays false.
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M01(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Same formula as mission 1: level + 3, so 4 to 11 enemies are passed to InitialEnemies_M02.
    /// </summary>
    public virtual void SelectMission2()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M02(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Level 1 gives 1 + 3 = 4 enemies, while levels 2 to 8 add two more. Level 2 therefore gives 7
    /// and level 8 gives 13, the highest count any mission asks for.
    /// </summary>
    public virtual void SelectMission3()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                // Level 2 gives 2 + 3 + 2 = 7 enemies at indexes 0 to 6. These reach both
                // parachute spots, run spots for indexes 2 and 5, and fixed spots 18 and 19 in
                // InitialEnemies_M03.
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M03(PlayerPrefs.GetInt("SelectLevel") + numEnemies + 2);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Level + 3 for every level, giving 4 to 11 enemies for InitialEnemies_M04.
    /// </summary>
    public virtual void SelectMission4()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                // Level 1 gives 4 enemies at indexes 0 to 3, all placed on fixed, run or parachute
                // spots, so none of them reads randomNumbers.
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M04(PlayerPrefs.GetInt("SelectLevel") + numEnemies);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Level + 3 - 1, so level 1 gives 3 and level 8 gives 10. Ten is the most InitialEnemies_M05
    /// can place with its ten shuffled spots.
    /// </summary>
    public virtual void SelectMission5()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                // 8 + 3 - 1 = 10, which uses every shuffled spot from 0 to 9.
                InitialEnemies_M05(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Level + 2, giving 3 to 10 enemies, which matches the ten shuffled spots in
    /// InitialEnemies_M06.
    /// </summary>
    public virtual void SelectMission6()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M06(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Levels 1 to 7 give level + 1, from 2 to 8 enemies. Level 8 subtracts only 1 and gives 10
    /// instead of 9.
    /// </summary>
    public virtual void SelectMission7()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                // Level 1 gives 1 + 3 - 2 = 2 enemies: index 0 at fixed spot 10 and index 1 at a
                // shuffled spot.
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 2);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                // 8 + 3 - 1 = 10 enemies. Indexes 0 and 3 take fixed spots and the other eight
                // read randomNumbers[i] up to index 9, the last shuffled entry.
                InitialEnemies_M07(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// Level + 2 for every level, giving 3 to 10 enemies for InitialEnemies_M08.
    /// </summary>
    public virtual void SelectMission8()
    {
        int selectedLevel = PlayerPrefs.GetInt("SelectLevel");
        if (selectedLevel == 1)
        {
            if (!IsInstantiated)
            {
                // Level 1 gives 3 enemies: index 0 at fixed spot 12, and indexes 1 and 2 at
                // shuffled spots.
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 2)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 3)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 4)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 5)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 6)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 7)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
        else if (selectedLevel == 8)
        {
            if (!IsInstantiated)
            {
                InitialEnemies_M08(PlayerPrefs.GetInt("SelectLevel") + numEnemies - 1);
                IsInstantiated = true;
            }
        }
    }

    /// <summary>
    /// The parameter hides the numEnemies field, so the loop uses the count passed in. Each index i
    /// gets its own prefab Prefab_Marine_M1[i] and a spot chosen by index. Indexes 0 and 4 take
    /// parachute spots, 2, 5 and 6 take run spots, and the rest take shuffled spots.
    /// </summary>
    public virtual void InitialEnemies_M01(int numEnemies)
    {
        // Shuffles every index of Mission_01_Positions, so the spot counter below can hand out
        // distinct spots up to the array's length.
        DecimalRandomGenerate(Mission_01_Positions.Length);
        // Advances only in the final else branch, so shuffled entries are taken in order with no
        // gaps whichever indexes are routed elsewhere.
        int spot = 0;
        for (int i = 0; i < numEnemies; i++)
        {
            if (i == 0)
            {
                Debug.Log("Num" + i);
                // Random.Range with ints excludes the upper bound, so this picks parachute spot 0,
                // 1 or 2, and index 4 picks 3, 4 or 5. The ranges never overlap, so the two
                // parachute enemies never share a spot.
                Instantiate(Prefab_Marine_M1[i], Mission_01_ParaShute_Pos[UnityEngine.Random.Range(0, 3)].transform.position, Quaternion.identity);
            }
            else if (i == 4)
            {
                Debug.Log("Num" + i);
                Instantiate(Prefab_Marine_M1[i], Mission_01_ParaShute_Pos[UnityEngine.Random.Range(3, 6)].transform.position, Quaternion.identity);
            }
            else if (i == 5 || i == 6 || i == 2)
            {
                Debug.Log("VALUE :" + i);
                // The three run ranges 0-1, 2-3 and 4-5 are disjoint, so run enemies never share a
                // spot, and Mission_01_Run_Pos needs at least six entries.
                if (i == 5)
                    Instantiate(Prefab_Marine_M1[i], Mission_01_Run_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
                if (i == 6)
                    Instantiate(Prefab_Marine_M1[i], Mission_01_Run_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
                if (i == 2)
                    Instantiate(Prefab_Marine_M1[i], Mission_01_Run_Pos[UnityEngine.Random.Range(4, 6)].transform.position, Quaternion.identity);
            }
            else
            {
                // Only indexes not routed to a parachute or run spot read randomNumbers, each the
                // next entry, so level 8 takes six and Mission_01_Positions needs six entries.
                Instantiate(Prefab_Marine_M1[i], Mission_01_Positions[randomNumbers[spot++]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Indexes 0 and 4 take parachute spots 0-1 and 2-3, and indexes 2, 5 and 6 take run spots.
    /// Index 3 takes position 21, 22 or 23. The rest read randomNumbers[i], indexed by the loop
    /// counter rather than a separate counter.
    /// </summary>
    public virtual void InitialEnemies_M02(int numEnemies)
    {
        // Shuffles 0 to 19 whatever the length of Mission_02_Positions, so that array needs at
        // least 24 entries to cover the index 3 range. With at most 11 enemies, only
        // randomNumbers[1] and [7] to [10] are read.
        DecimalRandomGenerate(20);
        for (int i = 0; i < numEnemies; i++)
        {
            if (i == 0)
            {
                Instantiate(Prefab_Marine_M2[i], Mission_02_ParaShute_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
            }
            else if (i == 5 || i == 6 || i == 2)
            {
                if (i == 5)
                    Instantiate(Prefab_Marine_M2[i], Mission_02_Run_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
                if (i == 6)
                    Instantiate(Prefab_Marine_M2[i], Mission_02_Run_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
                if (i == 2)
                    Instantiate(Prefab_Marine_M2[i], Mission_02_Run_Pos[UnityEngine.Random.Range(4, 6)].transform.position, Quaternion.identity);
            }
            else if (i == 4)
            {
                Instantiate(Prefab_Marine_M2[i], Mission_02_ParaShute_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
            }
            else if (i == 3)
            {
                // Range(21, 24) yields 21 to 23, above the shuffled 0 to 19, so index 3 never
                // lands on a shuffled enemy's spot.
                Instantiate(Prefab_Marine_M2[i], Mission_02_Positions[UnityEngine.Random.Range(21, 24)].transform.position, Quaternion.identity);
            }
            else
            {
                // Distinct per index because randomNumbers is a permutation. At level 1 (4
                // enemies) only randomNumbers[1] is read here.
                Instantiate(Prefab_Marine_M2[i], Mission_02_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Indexes 1 and 4 take parachute spots, and indexes 3, 6, 9 and 12 take fixed positions 18 to
    /// 21. Indexes 2, 5 and 7 take run spots, and 0, 8, 10 and 11 read randomNumbers[i]. The
    /// largest count, 13 at level 8, reaches index 12, so Prefab_Marine_M3 needs 13 entries and
    /// Mission_03_Positions at least 22.
    /// </summary>
    public virtual void InitialEnemies_M03(int numEnemies)
    {
        // Shuffles 0 to 16, below the fixed spots 18 to 21, so shuffled and fixed enemies never
        // share a spot.
        DecimalRandomGenerate(17);
        for (int i = 0; i < numEnemies; i++)
        {
            Debug.Log("Num :" + i);
            if (i == 1)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_ParaShute_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
            }
            else if (i == 4)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_ParaShute_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
            }
            else if (i == 3)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_Positions[18].transform.position, Quaternion.identity);
            }
            else if (i == 6)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_Positions[19].transform.position, Quaternion.identity);
            }
            else if (i == 9)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_Positions[20].transform.position, Quaternion.identity);
            }
            else if (i == 12)
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_Positions[21].transform.position, Quaternion.identity);
            }
            else if (i == 5 || i == 7 || i == 2)
            {
                // Run spots split as 0-1 for index 5, 2-3 for index 7 and 4-5 for index 2, so they
                // never overlap.
                if (i == 5)
                    Instantiate(Prefab_Marine_M3[i], Mission_03_Run_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
                if (i == 7)
                    Instantiate(Prefab_Marine_M3[i], Mission_03_Run_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
                if (i == 2)
                    Instantiate(Prefab_Marine_M3[i], Mission_03_Run_Pos[UnityEngine.Random.Range(4, 6)].transform.position, Quaternion.identity);
            }
            else
            {
                Instantiate(Prefab_Marine_M3[i], Mission_03_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Indexes 0, 3, 6 and 9 take fixed positions, and indexes 1 and 4 take parachute spots 0-1 and
    /// 2-3. Index 2 takes run spot 0 or 1. Indexes 5, 7, 8 and 10 read randomNumbers[i]. Level 8
    /// passes 11, reaching index 10, which still fits the 11 shuffled entries.
    /// </summary>
    public virtual void InitialEnemies_M04(int numEnemies)
    {
        // Shuffled spots cover 0 to 10 while indexes 6 and 9 use fixed spots 13 and 14, index 0
        // uses 12 and index 3 uses 11, so those never clash.
        DecimalRandomGenerate(11);
        Debug.Log("Num : " + numEnemies + "Position :" + Mission_04_Positions.Length);
        for (int i = 0; i < numEnemies; i++)
        {
            if (i == 0)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_Positions[12].transform.position, Quaternion.identity);
            }
            else if (i == 2)
            {
                // Only index 2 uses a run spot in this mission, so Mission_04_Run_Pos needs just
                // two entries.
                Instantiate(Prefab_Marine_M4[i], Mission_04_Run_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
            }
            else if (i == 3)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_Positions[11].transform.position, Quaternion.identity);
            }
            else if (i == 6)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_Positions[13].transform.position, Quaternion.identity);
            }
            else if (i == 9)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_Positions[14].transform.position, Quaternion.identity);
            }
            else if (i == 1)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_ParaShute_Pos[UnityEngine.Random.Range(0, 2)].transform.position, Quaternion.identity);
            }
            else if (i == 4)
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_ParaShute_Pos[UnityEngine.Random.Range(2, 4)].transform.position, Quaternion.identity);
            }
            else
            {
                Instantiate(Prefab_Marine_M4[i], Mission_04_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Every enemy reads randomNumbers[i], so each gets a distinct spot from 0 to 9. The count must
    /// stay at 10 or below to fit the ten shuffled entries, and SelectMission5 passes at most 10.
    /// </summary>
    public virtual void InitialEnemies_M05(int numEnemies)
    {
        // The shuffle size is fixed at ten, so Mission_05_Positions needs at least ten entries
        // whatever the level.
        DecimalRandomGenerate(10);
        Debug.Log("Num : " + numEnemies + "Position :" + Mission_05_Positions.Length);
        for (int i = 0; i < numEnemies; i++)
        {
            Instantiate(Prefab_Marine_M5[i], Mission_05_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Same pattern as InitialEnemies_M05 with the mission 6 arrays. SelectMission6 passes 3 to 10,
    /// which fits the ten shuffled entries.
    /// </summary>
    public virtual void InitialEnemies_M06(int numEnemies)
    {
        DecimalRandomGenerate(10);
        for (int i = 0; i < numEnemies; i++)
        {
            Instantiate(Prefab_Marine_M6[i], Mission_06_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
        }
    }

    /// <summary>
    /// Indexes 0 and 3 use fixed positions 10 and 11, above the shuffled 0 to 9, so no two enemies
    /// share a spot. Mission_07_Positions needs at least 12 entries.
    /// </summary>
    public virtual void InitialEnemies_M07(int numEnemies)
    {
        Debug.Log("Num : " + numEnemies + "Position :" + Mission_07_Positions.Length);
        DecimalRandomGenerate(10);
        for (int i = 0; i < numEnemies; i++)
        {
            if (i == 0)
            {
                Instantiate(Prefab_Marine_M7[i], Mission_07_Positions[10].transform.position, Quaternion.identity);
            }
            else if (i == 3)
            {
                Instantiate(Prefab_Marine_M7[i], Mission_07_Positions[11].transform.position, Quaternion.identity);
            }
            else
            {
                Debug.Log("Ravel ");
                // Uses the loop counter as the index, so entries 0 and 3 of randomNumbers are
                // skipped and the rest map one to one onto enemies.
                Instantiate(Prefab_Marine_M7[i], Mission_07_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Indexes 0, 3 and 6 use fixed positions 12, 11 and 10, while the rest read randomNumbers[i]
    /// from 0 to 9. Mission_08_Positions needs 13 entries, and counts up to 10, as SelectMission8
    /// gives, fit randomNumbers.
    /// </summary>
    public virtual void InitialEnemies_M08(int numEnemies)
    {
        Debug.Log("Num : " + numEnemies + "Position :" + Mission_08_Positions.Length);
        DecimalRandomGenerate(10);
        for (int i = 0; i < numEnemies; i++)
        {
            if (i == 0)
            {
                Instantiate(Prefab_Marine_M8[i], Mission_08_Positions[12].transform.position, Quaternion.identity);
            }
            else if (i == 3)
            {
                Instantiate(Prefab_Marine_M8[i], Mission_08_Positions[11].transform.position, Quaternion.identity);
            }
            else if (i == 6)
            {
                Instantiate(Prefab_Marine_M8[i], Mission_08_Positions[10].transform.position, Quaternion.identity);
            }
            else
            {
                Debug.Log("Ravel ");
                Instantiate(Prefab_Marine_M8[i], Mission_08_Positions[randomNumbers[i]].transform.position, Quaternion.identity);
            }
        }
    }

    /// <summary>
    /// Builds a random permutation of 0 to genPos - 1 by rejection: each slot draws from the full
    /// range and redraws while the value already sits in an earlier slot. Later slots need more
    /// draws, about genPos on average for the last one. A genPos of 0 leaves an empty array. Each
    /// call replaces the array, so an InitialEnemies method must call it before reading
    /// randomNumbers.
    /// </summary>
    public virtual void DecimalRandomGenerate(int genPos)
    {
        // A new array each call, so values from an earlier shuffle never carry over.
        randomNumbers = new int[genPos];
        for (int i = 0; i < randomNumbers.Length; i++)
        {
            bool isDouble = false;
            // The int overload excludes the upper bound, so values run from 0 to genPos - 1.
            randomNumbers[i] = UnityEngine.Random.Range(0, genPos);
            // Compares only against slots before i, the ones already settled.
            for (int j = 0; j < i; j++)
            {
                if (randomNumbers[j] == randomNumbers[i])
                {
                    isDouble = true;
                    break;
                }
            }
            // Decrementing i makes the loop's i++ return to the same slot on the next pass, where
            // the duplicate left in it is overwritten by a fresh draw.
            if (isDouble)
                i--;
        }
    }

    public virtual void Main()
    {
    }

    /// <summary>
    /// Set to 3 in Start and added into every count. The InitialEnemies methods take a parameter of
    /// the same name that hides it.
    /// </summary>
    private int numEnemies;
    private int genPos;
    /// <summary>
    /// Written by DecimalRandomGenerate and read by the InitialEnemies methods right after. Being
    /// public, it holds the last shuffle where the Inspector can show it.
    /// </summary>
    public int[] randomNumbers;
    /// <summary>
    /// Parachute spots per mission. Mission 1 needs six entries for its two ranges of three, and
    /// missions 2 to 4 need four for two ranges of two.
    /// </summary>
    public GameObject[] Mission_01_ParaShute_Pos;
    public GameObject[] Mission_02_ParaShute_Pos;
    public GameObject[] Mission_03_ParaShute_Pos;
    public GameObject[] Mission_04_ParaShute_Pos;
    /// <summary>
    /// Run spots. Missions 1 to 3 split six entries into three pairs, and mission 4 uses only the
    /// first two.
    /// </summary>
    public GameObject[] Mission_01_Run_Pos;
    public GameObject[] Mission_02_Run_Pos;
    public GameObject[] Mission_03_Run_Pos;
    public GameObject[] Mission_04_Run_Pos;
    /// <summary>
    /// Fixed and shuffled spawn spots. Minimum lengths follow from the highest index each method
    /// reads: mission 2 needs 24, mission 3 needs 22, mission 4 needs 15, missions 5 and 6 need 10,
    /// mission 7 needs 12 and mission 8 needs 13.
    /// </summary>
    public GameObject[] Mission_01_Positions;
    public GameObject[] Mission_02_Positions;
    public GameObject[] Mission_03_Positions;
    public GameObject[] Mission_04_Positions;
    public GameObject[] Mission_05_Positions;
    public GameObject[] Mission_06_Positions;
    public GameObject[] Mission_07_Positions;
    public GameObject[] Mission_08_Positions;
    /// <summary>
    /// One prefab per enemy index, instantiated as element i. At level 8, missions 1, 2 and 4 need
    /// 11 entries, mission 3 needs 13, and missions 5 to 8 need 10.
    /// </summary>
    public Transform[] Prefab_Marine_M1;
    public Transform[] Prefab_Marine_M2;
    public Transform[] Prefab_Marine_M3;
    public Transform[] Prefab_Marine_M4;
    public Transform[] Prefab_Marine_M5;
    public Transform[] Prefab_Marine_M6;
    public Transform[] Prefab_Marine_M7;
    public Transform[] Prefab_Marine_M8;
    /// <summary>
    /// Read and set by every SelectMission method. Once true, later calls spawn nothing until Start
    /// clears it again.
    /// </summary>
    public bool IsInstantiated;
}
