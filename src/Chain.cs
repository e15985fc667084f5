/*
 * Plays a list of ChildNode steps one after another. startChain starts the first step and plays a
 * sound. Update then polls the current step each frame and starts the next one once it reports
 * finished, until all steps are done.
 */
using UnityEngine;
using System.Collections.Generic;

public class Chain : MonoBehaviour {

    public List<ChildNode> chainList = new List<ChildNode>();
    public int index;
    public int all;
    public bool isStart;
    public bool isEnd;

    public Controler controler;

    public void startChain() {
        // The count is fixed here, so steps added after the start are never reached. An empty list
        // leaves the chain unstarted.
        all = chainList.Count;
        if (all == 0) {
            return;
        }
        isStart = true;
        isEnd = false;
        index = 0;
        chainList[index].start();
        controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_STAR);
    }

    public void reset() {
        chainList.Clear();
    }

    void Update() {
        if (isStart && !isEnd) {
            // A step that reports finished at once, such as CoinAdd, lets the next step start on
            // the following frame.
            if (chainList[index].checkIsEnd()) {
                index++;
                if (index < all) {
                    chainList[index].start();
                    controler.myAudio.playSound(Audio.STATE_AUDIO_NAME.UI_STAR);
                }
                else {
                    isEnd = true;
                }
            }
        }
    }
}
