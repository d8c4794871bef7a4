/*
 * At Start, messages its own object's setBulletName with BULLET6.
 */
using UnityEngine;

[System.Serializable]
public class Bullet6 : MonoBehaviour
{
	public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET6);
}
public void Main (){}
}
