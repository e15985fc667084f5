/*
 * Builds a fixed table that maps each big-map and small-map pair to a light prefab number, which
 * SceneLight.init appends to Scene/Light/ to load the scene's lighting. Each big-map row uses its
 * own three numbers: row 0 uses 0 to 2, row 1 uses 3 to 5, row 2 uses 6 to 8 and row 3 uses 9 to
 * 11.
 */
using UnityEngine;

public class MapCastLightMap : MonoBehaviour {
    /// <summary>
    /// Its size comes from AdjustData. init writes rows 0 to 3 and columns 0 to 14, so those counts
    /// must be at least 4 and 15 or init throws IndexOutOfRangeException. Any cell init does not
    /// write stays 0.
    /// </summary>
    public static int[,] castArray = new int[AdjustData.BIG_MAP_COUNT, AdjustData.SMALL_MAP_COUNT];
    public static void init() {
        castArray[0,0] = 0;
        castArray[0,1] = 1;
        castArray[0,2] = 2;
        castArray[0,3] = 0;
        castArray[0,4] = 1;
        castArray[0,5] = 0;
        castArray[0,6] = 1;
        castArray[0,7] = 2;
        castArray[0,8] = 2;
        castArray[0,9] = 0;
        castArray[0,10] = 1;
        castArray[0,11] = 0;
        castArray[0,12] = 1;
        castArray[0,13] = 2;
        castArray[0,14] = 2;

        castArray[1,0] = 3;
        castArray[1,1] = 4;
        castArray[1,2] = 5;
        castArray[1,3] = 3;
        castArray[1,4] = 3;
        castArray[1,5] = 5;
        castArray[1,6] = 3;
        castArray[1,7] = 4;
        castArray[1,8] = 4;
        castArray[1,9] = 5;
        castArray[1,10] = 4;
        castArray[1,11] = 3;
        castArray[1,12] = 5;
        castArray[1,13] = 4;
        castArray[1,14] = 5;

        // For example castArray[2,1] is 8, so that map loads Scene/Light/8.
        castArray[2,0] = 6;
        castArray[2,1] = 8;
        castArray[2,2] = 6;
        castArray[2,3] = 7;
        castArray[2,4] = 8;
        castArray[2,5] = 8;
        castArray[2,6] = 6;
        castArray[2,7] = 8;
        castArray[2,8] = 7;
        castArray[2,9] = 7;
        castArray[2,10] = 6;
        castArray[2,11] = 7;
        castArray[2,12] = 6;
        castArray[2,13] = 7;
        castArray[2,14] = 8;

        castArray[3,0] = 9;
        castArray[3,1] = 10;
        castArray[3,2] = 9;
        castArray[3,3] = 11;
        castArray[3,4] = 10;
        castArray[3,5] = 11;
        castArray[3,6] = 9;
        castArray[3,7] = 10;
        castArray[3,8] = 11;
        castArray[3,9] = 9;
        castArray[3,10] = 10;
        castArray[3,11] = 9;
        castArray[3,12] = 11;
        castArray[3,13] = 10;
        castArray[3,14] = 11;
    }
}
