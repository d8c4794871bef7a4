/*
 * Handles the world-map step. Start registers the flow name with a component on this object and
 * opens the map GUI, and each go method removes the map GUI, creates the next flow and destroys
 * this flow's object. A store GUI can be opened over the map and closed again. The coroutine
 * transitions turn the GUI camera off for half a second around the switch.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class MapFlow : MonoBehaviour
{

    /// <summary>
    /// showGoods is sent half a second after creation, by which time the new store GUI has run its
    /// first frames.
    /// </summary>
    public virtual IEnumerator createStoreGui(int type)
    {
        EVVERIAGuiManager.createGui(GuiName.STOREGUI, new Vector3(0, 0, -400), Quaternion.identity);
        yield return new WaitForSeconds(0.5f);
        EVVERIAGuiManager.getGui(GuiName.STOREGUI).SendMessage("showGoods", type);
    }

    public virtual void dstyStoreGui()
    {
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
    }

    /// <summary>
    /// Destroying gameObject stops coroutines running on it, so that call must stay last or the
    /// camera would never be re-enabled.
    /// </summary>
    public virtual IEnumerator goChooseFlow()
    {
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.MAPGUI));
        EVVERIAFlowManager.createFlow(FlowName.CHOOSEFLOW);
        ((Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera))).enabled = false;
        yield return new WaitForSeconds(0.5f);
        ((Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera))).enabled = true;
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual IEnumerator goBtlClgFlow()
    {
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMapToBattleClip");
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.MAPGUI));
        EVVERIAFlowManager.createFlow(FlowName.BTLCLGFLOW);
        // Each scene picks a background track and a matching ambient clip; any other scene goes to
        // default and leaves both sound controllers unchanged.
        switch (GlobalVar.selectScene)
        {
            case SceneName.GRASSLAND:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playGoAheadClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playGrasslandClip");

                break;
            case SceneName.BEACH:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playCoverGuiClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playBeachClip");
                break;
            case SceneName.VOLCANO:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playMarsClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playVolcanoClip");
                break;
            case SceneName.DESERT:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playForeignLandClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playDesertClip");
                break;
            case SceneName.SNOWBERG:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playSnowbergClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playSnowbergClip");
                break;
            case SceneName.MOON:

                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playHeroClip");
                EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SCENESOUNDEFFCTRLLER).SendMessage("playMoonClip");
                break;
            default:
                break;
        }

        // The background track is set not to loop here, whereas goKillSheepFlow sets it to loop.
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = false;
        ((Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera))).enabled = false;
        yield return new WaitForSeconds(0.5f);
        ((Camera)EVVERIACameraManager.getCamera(CameraName.GUICAMERA).GetComponent(typeof(Camera))).enabled = true;
        // Only a stored 0 is changed to 1; any other value is left alone.
        if (ZPlayerPrefs.GetInt("ShowSheepPanel") == 0)
        {
            ZPlayerPrefs.SetInt("ShowSheepPanel", 1);
        }
        UnityEngine.Object.Destroy(gameObject);
    }

    /// <summary>
    /// No coroutine here: the camera is not hidden, and this object is destroyed in the same call.
    /// </summary>
    public virtual void goKillSheepFlow()
    {
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.SOUNDEFFCTRLLER).SendMessage("playMapToBattleClip");
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.MAPGUI));
        EVVERIAFlowManager.createFlow(FlowName.KILLSHEEPFLOW);
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).SendMessage("playSheepFoldClip");
        EVVERIASoundManager.getSoundCtrller(SoundCtrllerName.BGMUSICCTRLLER).audio.loop = true;
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Start()
    {
        gameObject.SendMessage("setFlowName", FlowName.MAPFLOW);
        EVVERIAGuiManager.createGui(GuiName.MAPGUI, new Vector3(0, 0, -400), Quaternion.identity);
    }

    public virtual void Main()
    {
    }

}
