/*
 * At Start, messages its own object's setBulletName with BULLET5.
 */
using UnityEngine;

[System.Serializable]
public class Bullet5 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET5);
}
public void Main (){}
}
