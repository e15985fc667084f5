/*
 * Sets up the level's start light. load takes the last direct child of the start object, because
 * the loop overwrites lightObj with each child in turn. It attaches a StartLight to that child,
 * wires up that child's own children named xia and shang, initialises the light and hands it to
 * ct_getReady. reset destroys the object of the recorded start transform.
 */
using UnityEngine;

public class CT_Start : MonoBehaviour {
    public Transform startTransform;    // 记录起点	关卡开始时获得,其他地方经常使用
    public GameObject line;
    public GameObject lineClone;
    public RaycastHit tmpInfo;

    public int frame;

    public void reset() {
        Object.Destroy(startTransform.gameObject);
    }

    public void load(Controler controler, GameObject startObj) {
        GameObject lightObj = null;

        foreach (Transform child in startObj.GetComponentInChildren<Transform>()) {
            lightObj = child.gameObject;
        }

        StartLight sl = lightObj.AddComponent<StartLight>();
        sl.controler = controler;
        foreach (Transform child in lightObj.GetComponentInChildren<Transform>()) {
            if (child.name.Equals("xia")) {
                sl.downObj = child.gameObject;
            }
            if (child.name.Equals("shang")) {
                sl.upObj = child.gameObject;
            }
        }
        sl.init();

        controler.ct_getReady.startLight = sl;
    }
}
