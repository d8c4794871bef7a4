/*
 * At Start, messages its own object's setBulletName with BULLET1.
 */
using UnityEngine;

[System.Serializable]
public class Bullet1 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET1);
}
public void Main (){}
}
