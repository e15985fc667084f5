/*
 * Counts a coin label up to getCount over about ten frames, while the chain moves on straight
 * away.
 */
using UnityEngine;

public class CoinAdd : ChildNode {
    public GUIText coin;
    public int getCount;
    public int everyFrameAdd;
    public int addCount;

    public int frameComplete = 10;

    public override void start() {
        isStart = true;
        // For example, 25 coins gives 2 per frame: the label reads 24 after 12 frames and is
        // clamped to 25 on the 13th. Totals below 10 still add 1 per frame.
        everyFrameAdd = getCount / 10;  // 10帧完成
        if (everyFrameAdd < 1) {
            everyFrameAdd = 1;
        }
    }

    public override bool checkIsEnd() {
        // The chain does not wait for the count-up to finish.
        return true;
    }

    void Update() {
        if (isStart) {
            addCount += everyFrameAdd;
            if (addCount > getCount) {
                addCount = getCount;
                isEnd = false;// 从0开始增加,这样保证下个星星显示的时候,前面的任务都已经设置完成
                isStart = false;
            }
            coin.text = "coin:" + addCount;
        }
    }
}
