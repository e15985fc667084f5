/*
 * Holds a teaching-step state that is set to acc on start and not changed here.
 */
using UnityEngine;

public class CT_Teach : MonoBehaviour {
    public STATE myState;
    
    void Start() {
        myState = STATE.acc;
    }

    void Update() {
    }

    public enum STATE {
        acc,
        brake,
        pitchUp,
        pitchDown,
        raise,
        flame
    }
}
