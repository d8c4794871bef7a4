/*
 * Stores the scene identity that a sibling scene script sends to setSceneName and holds inspector
 * defaults for player position and ambient light. The current ambient light is read and written on
 * the global RenderSettings.
 */
using UnityEngine;

[System.Serializable]
public class Scene : MonoBehaviour
{
	public Color defaultAmbLight;
	public Vector3 defaultplayerPos;
	
	private SceneName sceneName;
	
	public virtual void setSceneName (SceneName senName)
	{
		sceneName=senName;
	}
	
	public virtual SceneName getSceneName ()
	{
		return sceneName;
	}
	
	public virtual Color getDefaultAmbLight ()
	{
		return defaultAmbLight;
	}
	
	public virtual void setCurAmbLight (Color ambLgt)
	{
		RenderSettings.ambientLight=ambLgt;
	}
	
	public virtual Color getCurAmbLight ()
	{
		return RenderSettings.ambientLight;
	}
	
	public virtual Vector3 getDefaultplayerPos ()
	{
		return defaultplayerPos;
	}
	
	public virtual void Awake ()
	{
		// Stays NONE until a scene script's Start sends its name.
		sceneName=SceneName.NONE;
	}
}
