using UnityEngine;
using System.Collections;

[System.Serializable]
public class GC : MonoBehaviour {

	/*
	 *  Name:       Start
	 *  Desc:       put a delay to collected the resource.
	 *              it runs once every 10 seconds.
	 *  Param:      NULL.
	 *  Return:     NULL.
	 * 
	 */
	public IEnumerator Start () {
		while(true)
		{
			// The first unload runs 10 seconds after Start, not at once. The loop runs until the
			// GameObject is deactivated or destroyed.
			yield return new WaitForSeconds(10);
			// UnloadUnusedAssets frees only assets that nothing references any more. It does
			// nothing to assets still in use.
			Resources.UnloadUnusedAssets();
		}
	}
}
