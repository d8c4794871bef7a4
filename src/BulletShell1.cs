/*
 * At Start, messages setBulletShellName with BULLETSHELL1 on its own object.
 */
using UnityEngine;

[System.Serializable]
public class BulletShell1 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletShellName",BulletShellName.BULLETSHELL1);
}
public void Main (){}
}
