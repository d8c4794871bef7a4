// Stand-in for EZ GUI's transitions (EZTransition, EZTransitionList, AnimParams, EZAnimation): each element moves, scales or recolours its subject over its delay and duration in scaled time.
using System.Collections.Generic;
using UnityEngine;

public class EZAnimation
{
    public enum ANIM_MODE { FromTo, By }
    // ResultGuiScript casts 4 (slide) and 9 (grow) to this type.
    public enum ANIM_TYPE { FadeSprite, FadeText, Shake, Translate = 4, Scale = 9 }
    public enum EASING_TYPE { Linear, BackOut }
}

public class AnimParams
{
    public EZAnimation.ANIM_MODE mode;
    public float duration;
    public float delay;
    public EZAnimation.EASING_TYPE easing;
    public Vector3 vec;
    public Vector3 vec2;
    public Color color;
    public Color color2;

    internal EZAnimation.ANIM_TYPE type;
    private GameObject subject;
    private float elapsed;
    private bool begun;
    private Vector3 from, to;

    internal void Run(GameObject s)
    {
        Stop();
        subject = s;
        elapsed = 0;
        begun = false;
        if (type != EZAnimation.ANIM_TYPE.Shake) Engine.Tick += Step;
    }

    internal void Stop()
    {
        Engine.Tick -= Step;
    }

    // Linear from the start value to the end value once the delay has run; the end value is set exactly at delay+duration.
    // FromTo runs from vec (color) to vec2 (color2), By from the current value by vec.
    private void Step(float dt)
    {
        if (subject == null) { Stop(); return; }
        elapsed += dt;
        if (elapsed < delay) return;
        Transform t = subject.transform;
        if (!begun)
        {
            begun = true;
            Vector3 cur = type == EZAnimation.ANIM_TYPE.Scale ? t.localScale : t.localPosition;
            from = mode == EZAnimation.ANIM_MODE.By ? cur : vec;
            to = mode == EZAnimation.ANIM_MODE.By ? cur + vec : vec2;
        }
        float k = duration > 0 ? System.Math.Min((elapsed - delay) / duration, 1f) : 1f;
        if (type == EZAnimation.ANIM_TYPE.Translate) t.localPosition = from + (to - from) * k;
        else if (type == EZAnimation.ANIM_TYPE.Scale) t.localScale = from + (to - from) * k;
        else Fade(t, new Color(color.r + (color2.r - color.r) * k, color.g + (color2.g - color.g) * k,
            color.b + (color2.b - color.b) * k, color.a + (color2.a - color.a) * k));
        if (k >= 1) Stop();
    }

    // A fade recolours the sprites (or texts) of the subject and of everything under it.
    private void Fade(Transform t, Color c)
    {
        foreach (Component comp in t.gameObject.components)
        {
            if (type == EZAnimation.ANIM_TYPE.FadeSprite && comp is SpriteRoot) ((SpriteRoot)comp).SetColor(c);
            if (type == EZAnimation.ANIM_TYPE.FadeText && comp is SpriteText) ((SpriteText)comp).SetColor(c);
        }
        foreach (Transform child in t.children) Fade(child, c);
    }
}

public class EZTransition
{
    private readonly List<AnimParams> elements = new List<AnimParams>();

    public EZTransition(string name)
    {
    }

    public GameObject MainSubject { get; set; }

    public AnimParams AddElement(EZAnimation.ANIM_TYPE type)
    {
        AnimParams p = new AnimParams();
        p.type = type;
        elements.Add(p);
        return p;
    }

    public void Remove(int index)
    {
        if (index < 0 || index >= elements.Count) return;
        elements[index].Stop();
        elements.RemoveAt(index);
    }

    public void Start()
    {
        foreach (AnimParams p in elements) p.Run(MainSubject);
    }
}

public class EZTransitionList
{
    public EZTransition[] list;

    internal EZTransitionList(GameObject subject)
    {
        list = new EZTransition[] { new EZTransition("BringIn") };
        list[0].MainSubject = subject;
    }
}
