/*
 * Scrolls the main texture diagonally at scrollSpeed per second, so after 10 s at 0.05 the offset
 * is (0.5, 0.5).
 */
using UnityEngine;

[System.Serializable]
public class VolcanoPlane001 : MonoBehaviour
{
	public float scrollSpeed;
	
	public VolcanoPlane001 ()
	{
		scrollSpeed=0.05f;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		float offset = Time.time * scrollSpeed;
		renderer.material.mainTextureOffset = new Vector2 (offset,offset);
	}
}
