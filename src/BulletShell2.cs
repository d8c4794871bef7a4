/*
 * At Start, messages setBulletShellName with BULLETSHELL2 on its own object.
 */
using UnityEngine;

[System.Serializable]
public class BulletShell2 : MonoBehaviour
{
public void   Start ()
{
	gameObject.SendMessage("setBulletShellName",BulletShellName.BULLETSHELL2);
}
public void Main (){}
}
