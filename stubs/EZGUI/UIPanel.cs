// Stand-in for EZ GUI's UIPanelBase and UIPanel: a panel whose first transition is its bring-in transition.
using UnityEngine;

public class UIPanelBase : MonoBehaviour
{
    private EZTransitionList transitions;

    public EZTransitionList Transitions
    {
        get
        {
            if (transitions == null) transitions = new EZTransitionList(gameObject);
            return transitions;
        }
    }

    // Starts the bring-in transition; the children's active flags are left as they are.
    public void BringIn()
    {
        Transitions.list[0].Start();
    }

    internal override void OnCloned()
    {
        transitions = null;
    }
}

public class UIPanel : UIPanelBase
{
}
