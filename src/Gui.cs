/*
 * Stores a GuiName tag: Awake resets it to NONE, and setGuiName, which LogoGui and MapGui reach by
 * SendMessage, replaces it.
 */
using System;
using UnityEngine;

[Serializable]
public class Gui : MonoBehaviour
{
    private GuiName guiName;

    public Gui()
    {
    }

    public virtual void setGuiName(GuiName gName)
    {
        guiName = gName;
    }

    public virtual GuiName getGuiName()
    {
        return guiName;
    }

    public virtual void Awake()
    {
        guiName = GuiName.NONE;
    }

    public virtual void Main()
    {
    }
}
