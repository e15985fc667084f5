/*
 * A chain step that does nothing on start and reports finished at once.
 */
using UnityEngine;

public class AchievementAdd : ChildNode {

    public override void start() {
    }
    public override bool checkIsEnd() {
        return true;
    }
}
