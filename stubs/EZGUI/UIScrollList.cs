// Stand-in for EZ GUI's UIScrollList: a row of list items scrolled by ScrollPosition; tapping an item selects it and calls the named method.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public class UIScrollList : MonoBehaviour
{
    public bool snap;
    public float itemSpacing;
    public bool spacingAtEnds;
    public float extraEndSpacing;
    public Vector2 viewableArea;
    public MonoBehaviour scriptWithMethodToInvoke;
    public string methodToInvokeOnSelect;

    private List<UIListItem> items = new List<UIListItem>();
    private float position, scrollFrom, scrollTo, scrollTime, scrollElapsed;
    private UIListItem pressed;

    public bool controlIsEnabled { get; set; } = true;
    public int Count { get { return items.Count; } }
    public float ScrollPosition { get { return position; } }
    public IUIListObject SelectedItem { get; private set; }

    public IUIListObject CreateItem(GameObject prefab)
    {
        GameObject go = (GameObject)Instantiate(prefab);
        go.transform.parent = transform;
        go.transform.localPosition = new Vector3(0, 0, 0);
        UIListItem item = (UIListItem)go.GetComponent(typeof(UIListItem));
        items.Add(item);
        Layout();
        return item;
    }

    public IUIListObject GetItem(int i)
    {
        return i >= 0 && i < items.Count ? items[i] : null;
    }

    // Moves ScrollPosition to i/(Count-1), linearly over t seconds of scaled time.
    public void ScrollToItem(int i, float t)
    {
        scrollFrom = position;
        scrollTo = items.Count > 1 ? (float)i / (items.Count - 1) : 0;
        scrollTime = t;
        scrollElapsed = 0;
        if (t <= 0) position = scrollTo;
        Layout();
    }

    internal override void OnCloned()
    {
        items = new List<UIListItem>();
    }

    private void Update()
    {
        if (scrollElapsed < scrollTime)
        {
            scrollElapsed = Math.Min(scrollElapsed + Time.deltaTime, scrollTime);
            position = scrollFrom + (scrollTo - scrollFrom) * scrollElapsed / scrollTime;
        }
        Layout();
        if (!controlIsEnabled || Input.touchCount == 0) { pressed = null; return; }
        Touch touch = Input.GetTouch(0);
        if (touch.phase == TouchPhase.Began) pressed = ItemAt(touch.position);
        else if (touch.phase == TouchPhase.Ended)
        {
            UIListItem hit = ItemAt(touch.position);
            if (hit != null && hit == pressed) Select(hit);
            pressed = null;
        }
    }

    // Items in a row, itemSpacing apart, the item at ScrollPosition at the list's origin; only x is set.
    private void Layout()
    {
        for (int i = 0; i < items.Count; i++)
        {
            if (items[i] == null) continue;
            Vector3 p = items[i].transform.localPosition;
            p.x = (i - position * (items.Count - 1)) * itemSpacing;
            items[i].transform.localPosition = p;
        }
    }

    // The item whose collider (its own or a child's) is the nearest hit of a ray through the GUI camera.
    private UIListItem ItemAt(Vector2 pos)
    {
        Collider hit = GuiHit(pos);
        for (Transform t = hit != null ? hit.transform : null; t != null; t = t.parent)
            foreach (UIListItem item in items)
                if (item != null && item.transform == t) return item;
        return null;
    }

    // The nearest collider under a screen point, seen through the GUI camera (the first orthographic one).
    internal static Collider GuiHit(Vector2 pos)
    {
        Camera cam = null;
        foreach (GameObject go in Engine.scene)
        {
            Camera c = go.active ? go.GetComponent(typeof(Camera)) as Camera : null;
            if (c != null && c.orthographic) { cam = c; break; }
        }
        RaycastHit hit;
        if (cam == null || !Physics.Raycast(cam.ScreenPointToRay(new Vector3(pos.x, pos.y, 0)), out hit, 800)) return null;
        return hit.collider;
    }

    private void Select(UIListItem item)
    {
        SelectedItem = item;
        if (scriptWithMethodToInvoke == null || string.IsNullOrEmpty(methodToInvokeOnSelect)) return;
        MethodInfo m = Engine.Lookup(scriptWithMethodToInvoke.GetType(), methodToInvokeOnSelect)[0];
        if (m != null) Engine.Call(scriptWithMethodToInvoke, m, null);
    }
}
