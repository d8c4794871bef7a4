// Stand-in for EZ GUI's controls UIButton, UIProgressBar, UIStateToggleBtn and UIListItem: they keep the state the game sets.
using UnityEngine;

public class UIButton : AutoSpriteControlBase
{
    // Set in a prefab where the button itself calls a method when it is tapped (pressed and released over it).
    internal MonoBehaviour scriptWithMethodToInvoke;
    internal string methodToInvoke;
    private bool pressed;

    private void Update()
    {
        if (methodToInvoke == null || Input.touchCount == 0) { pressed = false; return; }
        Touch touch = Input.GetTouch(0);
        bool over = UIScrollList.GuiHit(touch.position) == collider;
        if (touch.phase == TouchPhase.Began) pressed = over;
        else if (touch.phase == TouchPhase.Ended)
        {
            if (pressed && over && scriptWithMethodToInvoke != null) scriptWithMethodToInvoke.SendMessage(methodToInvoke);
            pressed = false;
        }
    }
}

public interface IUIListObject : IUIObject
{
}

public class UIListItem : UIButton, IUIListObject
{
}

public class UIProgressBar : AutoSpriteControlBase
{
    public enum TruncationType { RightToLeft }

    private float value;
    public float Value { get { return value; } set { this.value = System.Math.Clamp(value, 0f, 1f); } }
    public TruncationType TruncateType { get; set; }
}

public class UIStateToggleBtn : AutoSpriteControlBase
{
    internal int state;

    public void SetToggleState(int s)
    {
        state = s;
    }
}
