/*
 * Holds the current stage's FlowName. Awake resets it to NONE before any Start on the object can
 * set it through setFlowName.
 */
using UnityEngine;

public class Flow : MonoBehaviour {
    
    private FlowName flowName;
    

    public virtual void setFlowName(FlowName fwName) {
        flowName = fwName;
    }
    
    public virtual FlowName getFlowName() {
        return flowName;
    }

    public virtual void Awake() {
        flowName = FlowName.NONE;
    }
}
