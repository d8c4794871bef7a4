/*
 * Tags itself GUICAMERA; an orthographic size of half the screen height maps one world unit to one
 * pixel.
 */
using UnityEngine;

[System.Serializable]
public class GuiCamera : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setCameraName",CameraName.GUICAMERA);
	camera.orthographic = true;
	camera.orthographicSize = Screen.height*1.0f/2;
}
public void Main (){}
}
