/*
 * Positions an indicator button from a screen pixel position, given with the origin at the
 * top-left and y going down. reset turns it into a 50 by 50 (screen-scaled) button in
 * centre-origin local coordinates, and resize applies a uniform scale.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyIndicateScript : MonoBehaviour {
	private UIButton indicate;
	
	private float widthRate = 1;
	private float heightRate = 1;
	
	public void init()
	{
		indicate = (UIButton)this.gameObject.GetComponent(typeof(UIButton));
	}
	
	public void matchScreen()
	{
		// 适配屏幕
		widthRate = Screen.width / GameData.SCREENWIDTH;
		heightRate = Screen.height / GameData.SCREENHEIGHT;
	}
	
	// Use this for initialization
	void Awake () {
		init();
		matchScreen();
		reset(new Vector2(0,0));
	}
	
	public void reset(Vector2 pos)
	{
		indicate = (UIButton)this.gameObject.GetComponent(typeof(UIButton));
		
		// The size is 50 design units scaled by the screen ratios.
		Rect rt = new Rect(pos.x,pos.y,50*widthRate,50*heightRate);
		
		// Shifts the origin to the screen centre and flips y. On a 960 by 640 screen, pos (0, 0)
		// becomes (-480, 320), the top-left corner.
		rt.x = rt.x - Screen.width/2f;
		rt.y = (Screen.height)/2f - rt.y;
		
		// Dividing by the GameData rates converts the pixel values to the button's local units.
		indicate.transform.localPosition = new Vector3((rt.x/GameData.WIDTH_RATE),(rt.y/GameData.HEIGHT_RATE),0);
		indicate.width = rt.width/GameData.WIDTH_RATE;
		indicate.height = rt.height/GameData.HEIGHT_RATE;
	}
	
	/// <summary>
	/// Sets the same scale on all three axes, replacing any earlier scale rather than multiplying
	/// it.
	/// </summary>
	public void resize(float rate)
	{
		indicate = (UIButton)this.gameObject.GetComponent(typeof(UIButton));
		indicate.transform.localScale = new Vector3(rate,rate,rate);
	}
	
}
