/*
 * Chooses the global fog and ambient light for the current map and writes them into Unity's
 * RenderSettings. The big-map index in GameData picks a branch. Inside that branch, the number
 * Func.getMapIndex returns for the big and small indices picks a preset. Those checked numbers
 * fall in the same three-value groups that MapCastLightMap stores per big-map row (0–2, 3–5, 6–8,
 * 9–11). Every preset sets ambient light to the same grey of 135/255, and all but two turn on
 * linear fog with a colour and distance range given per preset. On small screens nothing is
 * written, so the fog and ambient settings already active remain.
 */
using UnityEngine;
public class Fog : MonoBehaviour
{
    /// <summary>
    /// Reads GameData.isSmallScreen, which GameData.init sets; if this runs before that, the flag
    /// is still false and a preset is applied.
    /// </summary>
    public static void init()
    {
        if (GameData.isSmallScreen==false)
        {
            if (GameData.bigMapIndex == GlobalDefine.FOREST)
            {
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 3)
                {
                    // Linear fog is clear up to fogStartDistance and fully opaque at
                    // fogEndDistance from the camera. fogDensity only affects the exponential
                    // modes, so the zero here has no visual effect while the mode is Linear.
                    // Colours are written as byte values over 255, e.g. 215/255 ≈ 0.84 red.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(215f / 255f, 154f / 255f, 107f / 255f, 255f / 255f);
                    // A start of 1.1 makes the fog begin almost at the camera and thicken evenly
                    // until it fully covers objects 261.95 units away.
                    RenderSettings.fogStartDistance = 1.1f;
                    RenderSettings.fogEndDistance = 261.95f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 4)//没有雾
                {
                    // Fog is switched off here, and the else branch below does the same, so every
                    // forest index other than 3 gets no fog but the same ambient grey.
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else
                {
                    RenderSettings.fog = false;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
            }
            else if (GameData.bigMapIndex == GlobalDefine.SNOW)
            {
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 9)
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(193f / 255f, 211f / 255f, 226f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 45.15f;
                    RenderSettings.fogEndDistance = 179.4f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 10)
                {
                    // A much darker colour than the other snow presets (29, 37, 44 out of 255),
                    // with fog starting closer, at 32.2.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(29f / 255f, 37f / 255f, 44f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 32.2f;
                    RenderSettings.fogEndDistance = 211.1f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else
                {
                    // Any other snow index still gets fog, pale blue-white (228, 242, 255 out of
                    // 255) over a 59.42 to 266.95 range.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(228f / 255f, 242f / 255f, 1f, 255f / 255f);
                    RenderSettings.fogStartDistance = 59.42f;
                    RenderSettings.fogEndDistance = 266.95f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
            }
            else if (GameData.bigMapIndex == GlobalDefine.DESERT)
            {
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 6)
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(211f / 255f, 152f / 255f, 85f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 88.99f;
                    // A range of only about 27 units (88.99 to 115.95) takes the fog from clear to
                    // solid quickly.
                    RenderSettings.fogEndDistance = 115.95f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 7)
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(202f / 255f, 107f / 255f, 50f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 41.17f;
                    RenderSettings.fogEndDistance = 142.2f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else
                {
                    // Any other desert index reuses exactly the values of index 6.
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(211f / 255f, 152f / 255f, 85f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 88.99f;
                    RenderSettings.fogEndDistance = 115.95f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
            }
            else
            {
                // This branch covers CITY and also any big-map index that is none of FOREST,
                // DESERT or SNOW.
                if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 0)
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(251f / 255f, 249f / 255f, 146f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 89.99f;
                    RenderSettings.fogEndDistance = 197.8f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else if (Func.getMapIndex(GameData.bigMapIndex, GameData.smallMapIndex) == 1)
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(206f / 255f, 240f / 255f, 1f, 255f / 255f);
                    RenderSettings.fogStartDistance = 102;
                    RenderSettings.fogEndDistance = 260f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
                else
                {
                    RenderSettings.fog = true;
                    RenderSettings.fogDensity = 0;
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogColor = new Color(8f / 255f, 18f / 255f, 32f / 255f, 255f / 255f);
                    RenderSettings.fogStartDistance = 48;
                    RenderSettings.fogEndDistance = 146.95f;
                    RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 255f / 255f);
                }
            }
        }
    }
}
