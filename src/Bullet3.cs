/*
 * At Start, messages setBulletName with BULLET3 and enlarges the object to 1.5 scale.
 */
using UnityEngine;

[System.Serializable]
public class Bullet3 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletName",BulletName.BULLET3);
	transform.localScale = new Vector3(1.5f,1.5f,1.5f);		//加大3号角色子弹体积
}
public void Main (){}
}
