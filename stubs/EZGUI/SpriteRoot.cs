// Stand-in for EZ GUI's SpriteRoot and AutoSpriteControlBase: a sized, coloured control whose BoxCollider follows its size and anchor.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
    internal enum ANCHOR_METHOD { UpperLeft, MiddleCenter }

    internal ANCHOR_METHOD anchor = ANCHOR_METHOD.UpperLeft;
    internal Color color = new Color(1, 1, 1, 1);
    private float w, h;

    public float width { get { return w; } set { w = value; SizeCollider(); } }
    public float height { get { return h; } set { h = value; SizeCollider(); } }

    public void SetSize(float width, float height)
    {
        w = width;
        h = height;
        SizeCollider();
    }

    public void SetColor(Color c)
    {
        color = c;
    }

    internal override void OnLoaded()
    {
        if (gameObject.GetComponent(typeof(Collider)) == null) gameObject.AddComponent(typeof(BoxCollider));
        SizeCollider();
    }

    // Box of w x h x 0 placed so the anchor point sits at the object's origin (y up).
    private void SizeCollider()
    {
        if (gameObject == null) return;
        BoxCollider box = gameObject.GetComponent(typeof(BoxCollider)) as BoxCollider;
        if (box == null) return;
        box.size = new Vector3(w, h, 0);
        box.center = anchor == ANCHOR_METHOD.MiddleCenter ? Vector3.zero : new Vector3(w / 2, -h / 2, 0);
    }
}

public interface IUIObject
{
    Transform transform { get; }
    object Data { get; set; }
}

public class AutoSpriteControlBase : SpriteRoot, IUIObject
{
    public bool controlIsEnabled { get; set; } = true;
    public object Data { get; set; }
    Transform IUIObject.transform { get { return transform; } }
}
