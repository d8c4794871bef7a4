/*
 * Changes only the alpha of the material colour and keeps its RGB; the argument must be a boxed
 * float.
 */
using UnityEngine;

[System.Serializable]
public class BeachPlane003 : MonoBehaviour
{
	public virtual void setAlpha (object alpha)
	{
		Color col;
		col=renderer.material.color;
		col.a=(float)alpha;
		renderer.material.color=col;
	}
}
