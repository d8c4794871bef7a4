/*
 * At Start, messages its own object's setBulletName with BULLET2.
 */
using UnityEngine;

[System.Serializable]
public class Bullet2 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET2);
}
public void Main (){}
}
