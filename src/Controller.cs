/*
 * Holds a ControllerName that Awake resets to NONE and setControllerName replaces; nothing in this
 * class reads it.
 */
using UnityEngine;

[System.Serializable]
public class Controller : MonoBehaviour
{
private ControllerName controllerName;

public void   setControllerName ( ControllerName  ctrlName  )
{
	controllerName = ctrlName;
}

public void Awake ()
{
	controllerName = ControllerName.NONE;
}
public void Main (){}
}
