using UnityEngine;

/// <summary>
/// These are static helpers that convert layout values given in GameData.SCREENWIDTH by
/// GameData.SCREENHEIGHT units into real screen pixels. Example: on a 1920-pixel-wide screen, with
/// the design width of 960, every x value and width doubles.
/// </summary>
[System.Serializable]
public class EZGUIHelper : MonoBehaviour {

	
	/*
	 *  Name:       matchScreen_PanelVector
	 *  Desc:       match screen. only for the panel vector.
	 *  Param:      Vector3 vt.
	 *  Return:     Vector3.
	 * 
	 */
	public static Vector3 matchScreen_PanelVector(Vector3 vt){
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		vt.x = vt.x * screenWidthProp;
		vt.y = vt.y * screenHeightProp;		
		vt.x = vt.x / 1;
		// Dividing by -1 negates y, so a downward offset in design space becomes a negative local
		// y, because y grows upward here. The division by 1 on x leaves it unchanged.
		vt.y = vt.y / -1;
		
		return vt;
	}

	/*
	 *  Name:       matchScreen_ControlRect
	 *  Desc:       match screen. only for the control rect.
	 *  Param:      Rect.
	 *  Return:     Rect.
	 * 
	 */
	public static Rect matchScreen_ControlRect(Rect rt){
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		rt.x = rt.x * screenWidthProp;
		rt.y = rt.y * screenHeightProp;
		rt.width = rt.width * screenWidthProp;
		rt.height = rt.height * screenHeightProp;
		
		// This moves the origin from the top-left corner to the screen centre and flips y to point
		// up. Example with a 960x640 screen and ratio 1: (0,0) becomes (-480,320).
		rt.x = rt.x - Screen.width / 2;
		// Screen.width / 2 and Screen.height / 2 use integer division, so an odd size loses half a
		// pixel. For example, 1025 gives 512.
		rt.y = Screen.height / 2 - rt.y;
		
		rt.x = rt.x / 1;
		rt.y = rt.y / 1;
		rt.width = rt.width / 1;
		rt.height = rt.height / 1;
		
		return rt;
	}

	/*
	 *  Name:       matchScreen_ControlPosition
	 *  Desc:       match screen. only for the control vector3.
	 *  Param:      Vector3.
	 *  Return:     Vector3.
	 * 
	 */
	public static Vector3 matchScreen_ControlPosition(Vector3 vt){
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		vt.x = vt.x * screenWidthProp;
		vt.y = vt.y * screenHeightProp;

		vt.x = vt.x - Screen.width / 2;
		vt.y = Screen.height / 2 - vt.y;
		
		vt.x = vt.x / 1;
		vt.y = vt.y / 1;

		return vt;
	}

	/*
	 *  Name:       matchScreen_ChildRect
	 *  Desc:       match screen. only for the child control rect.
	 *  Param:      Rect.
	 *  Return:     Rect.
	 * 
	 */
	public static Rect matchScreen_ChildRect(Rect rt){
		// A child rect is only scaled and has its y negated. It is not moved to the centre,
		// because its position is relative to its parent.
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		rt.x = rt.x * screenWidthProp;
		rt.y = rt.y * screenHeightProp;
		rt.width = rt.width * screenWidthProp;
		rt.height = rt.height * screenHeightProp;
		
		rt.x = rt.x / 1;
		rt.y = rt.y / -1;
		rt.width = rt.width / 1;
		rt.height = rt.height / 1;
		
		return rt;
	}
	
	
	/*
	 *  Name:       resizeControl_Absolutely
	 *  Desc:       change the control's size by absolutelly.
	 *  Param:      Rect, AutoSpriteControlBase, float.
	 *  Return:     NULL.
	 * 
	 */
	public static void resizeControl_Absolutely(Rect rt, 
	                                            AutoSpriteControlBase item, 
	                                            float offsetZ){
		// Requires the item to have a parent. Its z is placed offsetZ below the parent's z, and x
		// and y are taken as world coordinates.
		item.transform.position = new Vector3(rt.x, rt.y, 
		                                      item.transform.parent.position.z - offsetZ);
		item.width = rt.width;
		item.height = rt.height;
	}

	/*
	 *  Name:       resizeControl_Relative
	 *  Desc:       change the control's size by relative.
	 *  Param:      Rect, AutoSpriteControlBase, float.
	 *  Return:     NULL.
	 * 
	 */
	public static void resizeControl_Relative(Rect rt, 
	                                          AutoSpriteControlBase item, 
	                                          float offsetZ){
		// localPosition makes x and y relative to the parent. z is set to -offsetZ from the
		// parent's origin.
		item.transform.localPosition = new Vector3(rt.x, rt.y, -offsetZ);
		item.width = rt.width;
		item.height = rt.height;
		// SetSize is called after width and height are assigned, so the sprite is rebuilt with the
		// new dimensions.
		item.SetSize(rt.width, rt.height);		
	}
	
	/*
	 *  Name:       resizeLabel
	 *  Desc:       resize the label.
	 *  Param:      Vector2, SpriteText, float, float.
	 *  Return:     NULL.
	 * 
	 */
	public static void resizeLabel(Vector2 vector2, 
	                               SpriteText spriteText,
	                               float size,
	                               float offsetZ){
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		// Character size scales only with the width ratio. Text keeps its proportion to the screen
		// width, whatever the height is.
		size = size * screenWidthProp;
		size = size / 1;
		
		vector2.x = vector2.x * screenWidthProp;
		vector2.y = vector2.y * screenHeightProp;
		
		vector2.x = vector2.x - Screen.width / 2;
		vector2.y = Screen.height / 2 - vector2.y;
		
		vector2.x = vector2.x / 1;
		vector2.y = vector2.y / 1;
		
		spriteText.transform.localPosition = new Vector3(vector2.x, vector2.y, -offsetZ);
		// characterSize is assigned and SetCharacterSize is also called, so the stored value and
		// the displayed text agree.
		spriteText.characterSize = size ;
		spriteText.SetCharacterSize(size);

	}

	/// <summary>
	/// This is the label version of the child conversion: it scales the values and negates y, with
	/// no shift to the centre.
	/// </summary>
	public static void resizeLabelAsChild(Vector2 vector2, 
	                               SpriteText spriteText,
	                               float size,
	                               float offsetZ){
		float screenWidthProp = (float)Screen.width / GameData.SCREENWIDTH;
		float screenHeightProp = (float)Screen.height / GameData.SCREENHEIGHT;
		
		size = size * screenWidthProp;
		size = size / 1;
		
		vector2.x = vector2.x * screenWidthProp;
		vector2.y = vector2.y * screenHeightProp;
		
		vector2.x = vector2.x / 1;
		vector2.y = vector2.y / -1;
		
		spriteText.transform.localPosition = new Vector3(vector2.x, vector2.y, -offsetZ);
		spriteText.characterSize = size ;
		spriteText.SetCharacterSize(size);
		
	}

	
	/*
	 *  Name:       AddTransitions
	 *  Desc:       add single and direct transitions.
	 *  Param:      GameObject, ANIM_TYPE, float, float, Vector3 , Vector3.
	 *  Return:     NULL.
	 * 
	 */
	public static void AddTransitions(GameObject panel, 
	                                  EZAnimation.ANIM_TYPE type, 
	                                  float delayTime, 
	                                  float durationTime, 
	                                  Vector3 start,
	                                  Vector3 end){
		// Each call builds a new unnamed transition and starts it at once. Earlier transitions on
		// the same object are not stopped.
		EZTransition Trans = new EZTransition(string.Empty);
		Trans.MainSubject = panel;
		AnimParams anim = Trans.AddElement(type);
		// In FromTo mode the animation runs from start (vec) to end (vec2), with linear easing after
		// delayTime seconds.
		anim.mode = EZAnimation.ANIM_MODE.FromTo;
		anim.duration = durationTime;
		anim.delay = delayTime;
		anim.easing = EZAnimation.EASING_TYPE.Linear;
		anim.vec = start;
		anim.vec2 = end;
		Trans.Start();
	}

	/*
	 *  Name:       AddTransitionsBy
	 *  Desc:       add single and direct transitions.
	 *  Param:      GameObject, ANIM_TYPE, float, float, Vector3.
	 *  Return:     NULL.
	 * 
	 */
	public static void AddTransitionsBy(GameObject panel, 
	                                    EZAnimation.ANIM_TYPE type, 
	                                    float delayTime, 
	                                    float durationTime, 
	                                    Vector3 by){
		EZTransition Trans = new EZTransition(string.Empty);
		Trans.MainSubject = panel;
		AnimParams anim = Trans.AddElement(type);
		// In By mode vec is an offset added to the current value, so repeated calls add up.
		anim.mode = EZAnimation.ANIM_MODE.By;
		anim.duration = durationTime;
		anim.delay = delayTime;
		anim.easing = EZAnimation.EASING_TYPE.Linear;
		anim.vec = by;
		Trans.Start();
	}

	/*
	 *  Name:       shake
	 *  Desc:       shake.
	 *  Param:      GameObject, float, float, Vector3.
	 *  Return:     NULL.
	 * 
	 */
	public static void shake(GameObject panel, 
	                  float delayTime, 
	                  float durationTime, 
	                  Vector3 start){
		EZTransition Trans = new EZTransition(string.Empty);
		Trans.MainSubject = panel;
		// Shake sets no mode. vec gives the shake magnitude.
		AnimParams anim = Trans.AddElement(EZAnimation.ANIM_TYPE.Shake);
		anim.duration = durationTime;
		anim.delay = delayTime;
		anim.easing = EZAnimation.EASING_TYPE.Linear;
		anim.vec = start;
		Trans.Start();
	}

	/*
	 *  Name:       AddFade
	 *  Desc:       add the transitions for uipanel's fade.
	 *  Param:      UIPanel, float, float, Color, Color.
	 *  Return:     NULL.
	 * 
	 */	
	public static void AddFade(UIPanel panel, 
	                           float delayTime, 
	                           float durationTime, 
	                           Color c1, 
	                           Color c2){
		EZTransitionList list = panel.Transitions;
		// Reuses the panel's first transition and removes its first element before adding the
		// fade. The panel must have at least one transition holding at least one element.
		EZTransition fade = list.list[0];
		fade.Remove(0);
		AnimParams anim = fade.AddElement(EZAnimation.ANIM_TYPE.FadeSprite);
		anim.mode = EZAnimation.ANIM_MODE.FromTo;
		anim.duration = durationTime;
		anim.delay = delayTime;
		anim.easing = EZAnimation.EASING_TYPE.Linear;
		anim.color = c1;
		anim.color2 = c2;
		fade.Start();
		
	}
	
	/*
	 *  Name:       AddFade
	 *  Desc:       add the transitions for gameobject's fade.
	 *  Param:      GameObject, ANIM_TYPE, float, float, Color, Color.
	 *  Return:     NULL.
	 * 
	 */
	public static void AddFade(GameObject obj, 
	                           EZAnimation.ANIM_TYPE type, 
	                           float delayTime, 
	                           float durationTime, 
	                           Color start, 
	                           Color end){
		EZTransition Trans = new EZTransition(string.Empty);
		// The same as the panel fade, except that it builds a new transition and the caller picks
		// the animation type.
		Trans.MainSubject = obj;
		AnimParams anim = Trans.AddElement(type);
		anim.mode = EZAnimation.ANIM_MODE.FromTo;
		anim.duration = durationTime;
		anim.delay = delayTime;
		anim.easing = EZAnimation.EASING_TYPE.Linear;
		anim.color = start;
		anim.color2 = end;
		Trans.Start();
	}



}
