/*
 * Runs the store step: Start registers the flow name and opens the store GUI, and goChooseFlow
 * replaces both with the choose flow. A loading overlay can also be placed at z -950 and removed.
 */
using UnityEngine;
using System;

[Serializable]
public class StoreFlow : MonoBehaviour
{

    private GameObject loadingGui;

    public virtual void goChooseFlow()
    {
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
        EVVERIAFlowManager.createFlow(FlowName.CHOOSEFLOW);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void Start()
    {
        gameObject.SendMessage("setFlowName", FlowName.STOREFLOW);
        EVVERIAGuiManager.createGui(GuiName.STOREGUI, new Vector3(0, 0, -400), Quaternion.identity);
    }

    public virtual void createLoadingGui()
    {
        loadingGui = (GameObject)(UnityEngine.Object.Instantiate(Resources.Load("prefab/gui/other/LoadingGui")));
        loadingGui.transform.position = new Vector3(0, 0, -950);
    }

    public virtual void deleteLoadingGui()
    {
        // Skips Destroy when no overlay was created or it was already destroyed, since destroyed
        // Unity objects compare equal to null.
        if (loadingGui != null)
        {
            UnityEngine.Object.Destroy(loadingGui);
        }
    }

    public virtual void Main()
    {
    }

}
