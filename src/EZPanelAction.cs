/*
 * Static helpers that give a UIPanel's first transition a single from-to colour fade and play it.
 * Each helper takes the first transition in the panel's list, calls Remove(0) on it, adds one fade
 * element with the given delay, duration and colours c1 to c2, starts the transition, then calls
 * the panel's BringIn. The helpers differ only in fade type and easing.
 */
using UnityEngine;

public class EZPanelAction : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private void BringIn()
    {
    }   //End of  Void function   BringIn...

    public static void AddFade(UIPanel panel, float delayTime, float durationTime,Color c1,  Color c2)
    {
      
        // The panel must have at least one transition in its list, or this index fails.
        EZTransition transition = panel.Transitions.list[0];

        // Runs before AddElement, so index 0 is the element already there, not the new fade.
        transition.Remove(0);

        AnimParams ap = transition.AddElement(EZAnimation.ANIM_TYPE.FadeSprite);
        ap.mode = EZAnimation.ANIM_MODE.FromTo;
        ap.duration = durationTime;
        ap.delay = delayTime;
        ap.easing = EZAnimation.EASING_TYPE.Linear;
        ap.color = c1;
        ap.color2 = c2;
        
        // The transition is started first, and BringIn is called on the panel right after it.
        transition.Start();

        panel.BringIn();
    }  //End of Void function   AddFade...

    public static void AddFadeText(UIPanel panel, float delayTime, float durationTime, Color c1, Color c2)
    {

        EZTransition transition = panel.Transitions.list[0];

        transition.Remove(0);

        // Same steps as AddFade, but with a text fade instead of a sprite fade.
        AnimParams ap = transition.AddElement(EZAnimation.ANIM_TYPE.FadeText);
        ap.mode = EZAnimation.ANIM_MODE.FromTo;
        ap.duration = durationTime;
        ap.delay = delayTime;
        ap.easing = EZAnimation.EASING_TYPE.Linear;
        ap.color = c1;
        ap.color2 = c2;

        transition.Start();

        panel.BringIn();
    }  //End of Void function   AddFadeText...

    public static void AddFade1(UIPanel panel, float delayTime, float durationTime, Color c1, Color c2)
    {

        EZTransition transition = panel.Transitions.list[0];

        transition.Remove(0);

        AnimParams ap = transition.AddElement(EZAnimation.ANIM_TYPE.FadeSprite);
        ap.mode = EZAnimation.ANIM_MODE.FromTo;
        ap.duration = durationTime;
        ap.delay = delayTime;
        // BackOut easing is the only difference from AddFade.
        ap.easing = EZAnimation.EASING_TYPE.BackOut;
        ap.color = c1;
        ap.color2 = c2;

        transition.Start();

        panel.BringIn();
    }
}
