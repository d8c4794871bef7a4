/*
 * At Start, messages its own object's setBulletName with BULLET7.
 */
using UnityEngine;

[System.Serializable]
public class Bullet7 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET7);
}
public void Main (){}
}
