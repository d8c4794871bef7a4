/*
 * On Start, tags its object as MAPGUI via setGuiName and unloads unreferenced assets.
 */
using System;
using UnityEngine;

[Serializable]
public class MapGui : MonoBehaviour
{
    public MapGui()
    {
    }

    public virtual void Start()
    {
        gameObject.SendMessage("setGuiName", GuiName.MAPGUI);

        Resources.UnloadUnusedAssets();
    }

    public virtual void Main()
    {
    }
}
