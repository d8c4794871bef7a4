/*
 * Stores a CameraName tag, NONE from Awake, which camera scripts set through setCameraName
 * messages.
 */
using UnityEngine;

[System.Serializable]
public class Camra : MonoBehaviour
{
private CameraName  cameraName;       //自定义名称

public void   setCameraName ( CameraName  camName  )
{
	cameraName = camName;
}

public void Awake ()
{
	cameraName = CameraName.NONE;
}
public void Main (){}
}
