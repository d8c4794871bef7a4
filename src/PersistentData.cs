/*
 * Writes a complete set of starting save values through ZPlayerPrefs, overwriting the listed keys,
 * so calling resetPersistentData returns player progress to a fresh start. The keys fall into
 * groups: sound and control settings, character unlocks and upgrade levels, scene unlocks,
 * currency, wave and score records, and tutorial, description and story flags. Start is empty, so
 * nothing here runs automatically; the reset happens only when the static method is called.
 */
using System;
using UnityEngine;

[Serializable]
public class PersistentData : MonoBehaviour
{
    public PersistentData()
    {
    }

    public virtual void Start()
    {
    }

    public static void resetPersistentData()
    {
        ZPlayerPrefs.SetString("Version", "1.1.1");
        ZPlayerPrefs.SetInt("MusicOn", 1);
        ZPlayerPrefs.SetInt("SfxOn", 1);
        // ManipulateMode 0 lines up with ManipulateName.MANIPULATEA, the first member of that
        // enum.
        ZPlayerPrefs.SetInt("ManipulateMode", 0);
        if (ZPlayerPrefs.GetInt("Yanzheng") == 0)
            ZPlayerPrefs.SetInt("Yanzheng", 0);
        // Only Lighting starts unlocked, and the SelectedPlayer default of 1 equals
        // PlayerName.LIGHTING, so the default selection is an unlocked character.
        ZPlayerPrefs.SetInt("LightingUnlock", 1);
        ZPlayerPrefs.SetInt("BlizzardUnlock", 0);
        ZPlayerPrefs.SetInt("TherockUnlock", 0);
        ZPlayerPrefs.SetInt("IceUnlock", 0);
        ZPlayerPrefs.SetInt("TheoneUnlock", 0);
        ZPlayerPrefs.SetInt("RainUnlock", 0);
        // The ShowNew flags for the locked characters start cleared.
        ZPlayerPrefs.SetInt("BlizzardShowNew", 0);
        ZPlayerPrefs.SetInt("TherockShowNew", 0);
        ZPlayerPrefs.SetInt("IceShowNew", 0);
        ZPlayerPrefs.SetInt("TheoneShowNew", 0);
        ZPlayerPrefs.SetInt("SelectedPlayer", 1);
        // Each character has three upgrade levels, Dmg, Cap and Cbt, and all of them start at 0.
        ZPlayerPrefs.SetInt("LightingWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("LightingWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("LightingWeaponCbtLev", 0);
        ZPlayerPrefs.SetInt("BlizzardWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("BlizzardWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("BlizzardWeaponCbtLev", 0);
        ZPlayerPrefs.SetInt("TherockWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("TherockWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("TherockWeaponCbtLev", 0);
        ZPlayerPrefs.SetInt("IceWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("IceWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("IceWeaponCbtLev", 0);
        ZPlayerPrefs.SetInt("TheoneWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("TheoneWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("TheoneWeaponCbtLev", 0);
        ZPlayerPrefs.SetInt("RainWeaponDmgLev", 0);
        ZPlayerPrefs.SetInt("RainWeaponCapLev", 0);
        ZPlayerPrefs.SetInt("RainWeaponCbtLev", 0);
        // Beach is the only scene unlocked at the start. Scene keys use the Snowberg spelling,
        // matching SceneName.SNOWBERG.
        ZPlayerPrefs.SetInt("BeachUnlock", 1);
        ZPlayerPrefs.SetInt("GrasslandUnlock", 0);
        ZPlayerPrefs.SetInt("VolcanoUnlock", 0);
        ZPlayerPrefs.SetInt("DesertUnlock", 0);
        ZPlayerPrefs.SetInt("SnowbergUnlock", 0);
        ZPlayerPrefs.SetInt("MoonUnlock", 0);
        ZPlayerPrefs.SetInt("GrasslandShowNew", 0);
        ZPlayerPrefs.SetInt("VolcanoShowNew", 0);
        ZPlayerPrefs.SetInt("DesertShowNew", 0);
        ZPlayerPrefs.SetInt("SnowbergShowNew", 0);
        ZPlayerPrefs.SetInt("MoonShowNew", 0);
        // Gold, SheepFoldGold, Token, TotalKill and the scores are written as floats, while
        // BloodPots and the waves are written as ints.
        ZPlayerPrefs.SetFloat("Gold", 5000);
        ZPlayerPrefs.SetFloat("SheepFoldGold", 0);
        ZPlayerPrefs.SetFloat("Token", 50);
        ZPlayerPrefs.SetInt("BloodPots", 5);
        ZPlayerPrefs.SetFloat("TotalKill", 0);
        // Wave and score records start at 0 for each of the six battle scenes; SHEEPFOLD has no
        // such keys.
        ZPlayerPrefs.SetInt("GrasslandWave", 0);
        ZPlayerPrefs.SetInt("BeachWave", 0);
        ZPlayerPrefs.SetInt("VolcanoWave", 0);
        ZPlayerPrefs.SetInt("DesertWave", 0);
        ZPlayerPrefs.SetInt("SnowbergWave", 0);
        ZPlayerPrefs.SetInt("MoonWave", 0);
        ZPlayerPrefs.SetFloat("GrasslandScore", 0);
        ZPlayerPrefs.SetFloat("BeachScore", 0);
        ZPlayerPrefs.SetFloat("VolcanoScore", 0);
        ZPlayerPrefs.SetFloat("DesertScore", 0);
        ZPlayerPrefs.SetFloat("SnowbergScore", 0);
        ZPlayerPrefs.SetFloat("MoonScore", 0);
        // KillSheepSysTime is stored as a string and starts at "0".
        ZPlayerPrefs.SetString("KillSheepSysTime", "0");
        ZPlayerPrefs.SetInt("KillSheepFreePlay", 1);
        // ChooseTeaching starts at 1, while the other teaching, description and story flags start
        // at 0.
        ZPlayerPrefs.SetInt("ChooseTeaching", 1);
        ZPlayerPrefs.SetInt("ManipulateOnTeaching", 0);
        ZPlayerPrefs.SetInt("ManipulateOffTeaching", 0);
        ZPlayerPrefs.SetInt("BloodPotTeaching", 0);
        ZPlayerPrefs.SetInt("WeaponTeaching", 0);
        ZPlayerPrefs.SetInt("WeaponUgTeaching", 0);
        ZPlayerPrefs.SetInt("ShowSheepPanel", 0);
        ZPlayerPrefs.SetInt("BigAidBoxDesc", 0);
        ZPlayerPrefs.SetInt("SmallAidBoxDesc", 0);
        ZPlayerPrefs.SetInt("ZxcDesc", 0);
        ZPlayerPrefs.SetInt("ShieldDesc", 0);
        ZPlayerPrefs.SetInt("BeginStory", 0);
        ZPlayerPrefs.SetInt("BeachStory", 0);
        ZPlayerPrefs.SetInt("GrasslandStory", 0);
        ZPlayerPrefs.SetInt("VolcanoStory", 0);
        ZPlayerPrefs.SetInt("DesertStory", 0);
        ZPlayerPrefs.SetInt("SnowbergStory", 0);
        ZPlayerPrefs.SetInt("MoonStory", 0);
        ZPlayerPrefs.SetInt("purchased", 0);
    }
}
