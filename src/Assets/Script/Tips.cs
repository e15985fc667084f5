/*
 * Keeps eight tip texts and two indices into them; getTipsIndex picks one tip from each half of
 * the array.
 */
using UnityEngine;

public class Tips : MonoBehaviour {
    public const int TIPS_COUNT = 8;
    public static string[] tipsArray = new string[TIPS_COUNT];
    /// <summary>
    /// The defaults 5 and 6 hold until getTipsIndex first runs.
    /// </summary>
    public static int tipOne = 5;
    public static int tipTwo = 6;
    public static void getTipsIndex() { 
        // The integer Range excludes its upper bound, so tipOne is 0 to 3 and tipTwo is 4 to 7,
        // and the two never name the same tip.
        tipOne = UnityEngine.Random.Range(0, 4);
        tipTwo = UnityEngine.Random.Range(4, 8);
    }
    /// <summary>
    /// Entries stay null until init runs; the \n in each text splits that tip over two lines.
    /// </summary>
    public static void init() {

            tipsArray[0] = "Select you Control Mode \n  in Settings.";
            tipsArray[1] = "Nitro is extremly helpful \n  sometimes.";
            tipsArray[2] = "Fullfill the Tasks and get \n  3-Star.";
            tipsArray[3] = "Do not always Accelerate. \n  It's quite dangerous.";
            tipsArray[4] = "Nitro cabin gets filled \n while Flipping and Soaring.";
            tipsArray[5] = "Keep balance also in the AIR!";
            tipsArray[6] = "Coins will bring you extra \n reward!";
            tipsArray[7] = "Remember to press Brake \n when necessary.";
    }
}
