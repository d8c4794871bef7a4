/*
 * Tags its game object as LOGOGUI by sending setGuiName on Start.
 */
using System;
using UnityEngine;

[Serializable]
public class LogoGui : MonoBehaviour
{
    public LogoGui()
    {
    }

    public virtual void Start()
    {
        gameObject.SendMessage("setGuiName", GuiName.LOGOGUI);
    }

    public virtual void Main()
    {
    }
}
