/*
 * Holds static values shared across the game, such as the selected scene, the batch number and a
 * starting wave for each battle scene. Because they belong to the class and not to an instance,
 * they keep their values across scene loads.
 */
using System;
using UnityEngine;

[Serializable]
public class GlobalVar : MonoBehaviour
{
    [NonSerialized]
    public static GameObject umengMgr;

    public GlobalVar()
    {
    }

    [NonSerialized]
    public static bool canMakePayments = true;

    [NonSerialized]
    public static SceneName selectScene = SceneName.GRASSLAND;

    [NonSerialized]
    public static int selectBatchNum = 1;

    [NonSerialized]
    public static bool isFirstStory = true;

    /// <summary>
    /// Wave selections start at 1, while the saved wave records written by resetPersistentData
    /// start at 0.
    /// </summary>
    [NonSerialized]
    public static int selectGrasslandWave = 1;

    [NonSerialized]
    public static int selectBeachWave = 1;

    [NonSerialized]
    public static int selectVolcanoWave = 1;

    [NonSerialized]
    public static int selectDesertWave = 1;

    [NonSerialized]
    public static int selectSnowWave = 1;

    [NonSerialized]
    public static int selectMoonWave = 1;
}
