/*
 * Starts the game: Awake loads saved preferences and resets persistent data on first launch. Start
 * waits one second, creates the GUI camera, GUI manager and logo flow, then sets quality from the
 * device generation. Preferences are saved on pause and on quit.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class GameMain : MonoBehaviour
{
    public int gameLaunched;
    public GameObject umengManager;

    public virtual void Awake()
    {
        ZPlayerPrefs.SetPath();
        ZPlayerPrefs.InitData();
        // A stored 0 marks first launch; writing 1 and saving at once keeps the reset from
        // happening again.
        gameLaunched = ZPlayerPrefs.GetInt("GameLaunched");

        if (gameLaunched == 0)
        {
            PersistentData.resetPersistentData();
            ZPlayerPrefs.SetInt("GameLaunched", 1);
            ZPlayerPrefs.Save();
        }
    }

    public virtual IEnumerator Start()
    {
        yield return new WaitForSeconds(1.0f);
        GlobalVar.umengMgr = umengManager;
        EVVERIACameraManager.createCamera(CameraName.GUICAMERA, new Vector3(0, 0, -1000), Quaternion.identity);
        EVVERIAGuiManager.createGuiManager();
        EVVERIAFlowManager.createFlow(FlowName.LOGOFLOW);

        if (iPhoneSettings.generation == iPhoneGeneration.Unknown)
        {
            QualitySettings.currentLevel = QualityLevel.Fantastic;
        }
        else if (iPhoneSettings.generation < iPhoneGeneration.iPad1Gen || iPhoneSettings.generation == iPhoneGeneration.iPodTouch4Gen)
        {
            QualitySettings.currentLevel = QualityLevel.Fastest;
        }
        else
        {
            QualitySettings.currentLevel = QualityLevel.Good;
        }
    }

    public virtual void Update()
    {
    }

    public virtual void OnApplicationPause(bool pause)
    {
        ZPlayerPrefs.Save();
    }

    public virtual void OnApplicationQuit()
    {
        ZPlayerPrefs.Save();
    }

    public virtual void Main()
    {
    }
}
