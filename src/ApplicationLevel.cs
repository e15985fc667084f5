/*
 * Routes scene loads through MIDDLE: elsewhere the target is stored in toLevel and MIDDLE loads;
 * from MIDDLE, toLevel loads.
 */
using UnityEngine;

public class ApplicationLevel : MonoBehaviour {

    public const int MIDDLE = 2;
    public const int PLAY_GAME = 1;
    public const int CHOOSE_LEVEL = 0;

    public static int toLevel;



    public static void LoadLevel(int level)
    {
        if (Application.loadedLevel != MIDDLE)
        {
            toLevel = level;
           Application.LoadLevel(MIDDLE);
        }
        else
        {
           Application.LoadLevel(toLevel);
        }
    }
}
