/*
 * Base for chain steps: start begins a step and checkIsEnd reports its completion.
 */
using UnityEngine;

public abstract class ChildNode : MonoBehaviour {
    public bool isStart;
    public bool isEnd;

    public abstract void start();
    public abstract bool checkIsEnd();
}
