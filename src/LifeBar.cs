/*
 * Draws a two-part life bar whose top part shrinks toward its left edge as life drops, hiding both
 * parts at zero life. Update clears its world rotation each frame, so the bar stays level whatever
 * its parent does.
 */
using UnityEngine;

[System.Serializable]
public class LifeBar : MonoBehaviour {

	public GameObject baseBar;
	public GameObject topBar;
	
	public virtual void setLifeValue(float lifeVal)
	{
		Vector3 scale = topBar.transform.localScale;
		scale.x = lifeVal;
		topBar.transform.localScale = scale;
		Vector3 position = topBar.transform.localPosition;
		// Keeps the left edge at -0.5 for a unit-wide bar: life 0.6 puts the centre at -0.2,
		// spanning -0.5 to 0.1.
		position.x = -0.5f + topBar.transform.localScale.x*0.5f;
		topBar.transform.localPosition = position;
		if (lifeVal>0) 
		{
			baseBar.renderer.enabled=true;
			topBar.renderer.enabled=true;
		}
		else
		{
			baseBar.renderer.enabled=false;
			topBar.renderer.enabled=false;
		}
	}
	
	public virtual void show()
	{
		baseBar.renderer.enabled=true;
		topBar.renderer.enabled=true;
	}
	
	public virtual void hide()
	{
		baseBar.renderer.enabled=false;
		topBar.renderer.enabled=false;
	}

	public virtual void Start ()
	{
		gameObject.SendMessage("setEffectName",EffectName.LIFEBAR);
	}
	
	public virtual void Update()
	{
		transform.eulerAngles=new Vector3(0,0,0);
	}

	public virtual void Main ()
	{
	}
}
