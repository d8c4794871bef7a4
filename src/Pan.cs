/*
 * Removes its own game object two seconds after starting.
 */
using UnityEngine;
using System;


[Serializable]
public class Pan : MonoBehaviour
{
		
	virtual public void Start()
	{
		UnityEngine.Object.Destroy( this.gameObject,
			2f );
	}
	
	virtual public void Main()
	{
	}
}
