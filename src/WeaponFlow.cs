/*
 * Runs the weapon step: Start registers the flow name and opens the weapon GUI, and goChooseFlow
 * removes it, creates the choose flow and destroys this object. A store GUI can be opened on top
 * with a goods type and closed.
 */
using UnityEngine;
using System;
using System.Collections;

[Serializable]
public class WeaponFlow : MonoBehaviour
{

    public virtual void goChooseFlow()
    {
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.WEAPONGUI));
        EVVERIAFlowManager.createFlow(FlowName.CHOOSEFLOW);
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual IEnumerator createStoreGui(int type)
    {
        EVVERIAGuiManager.createGui(GuiName.STOREGUI, new Vector3(0, 0, -400), Quaternion.identity);
        // showGoods is sent half a second after the store GUI is created, once it has run its
        // first frames.
        yield return new WaitForSeconds(0.5f);
        EVVERIAGuiManager.getGui(GuiName.STOREGUI).SendMessage("showGoods", type);
    }

    public virtual void dstyStoreGui()
    {
        UnityEngine.Object.Destroy(EVVERIAGuiManager.getGui(GuiName.STOREGUI));
    }

    public virtual void Start()
    {
        gameObject.SendMessage("setFlowName", FlowName.WEAPONFLOW);
        EVVERIAGuiManager.createGui(GuiName.WEAPONGUI, new Vector3(0, 0, -400), Quaternion.identity);
    }

    public virtual void Main()
    {
    }

}
