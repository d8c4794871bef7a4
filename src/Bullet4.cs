/*
 * At Start, messages its own object's setBulletName with BULLET4.
 */
using UnityEngine;

[System.Serializable]
public class Bullet4 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET4);
}
public void Main (){}
}
