/*
 * Tints the shared skybox and ground materials for the chosen map before play. setMaterial first
 * resets the scene ambient light to a mid grey. It then picks a colour set from the big map group
 * and the level index that Func.getMapIndex returns. The colours are written onto Material assets,
 * so every renderer that shares those materials shows the change until a later call overwrites it.
 */
using UnityEngine;

public class CT_Material : MonoBehaviour {
    public Material snowSkyBox;	
    public Material shamoSkyBox;
    public Material shamolu;
    public Material shamolu1;
    public Material shamoShitou;
    public Material chengshiShuimian;
    public Material chengshiSkyBox;

    public void setAmbientLight() {
        // 135 of 255 on each channel, about 0.53, gives a neutral grey that is applied before any
        // group-specific tint.
        RenderSettings.ambientLight = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1.0f);
    }

    /// <summary>
    /// big selects the map group and small the level inside it. Only the materials of that group
    /// are changed, so the other groups keep whatever colour an earlier call left on them.
    /// </summary>
    public void setMaterial(int big, int small) {
        this.setAmbientLight();
        if (big == GlobalDefine.SNOW) {
            // Map index 10 gets a near-black snow sky; every other snow level gets the lighter
            // grey.
            if (Func.getMapIndex(big, small) == 10) {
                snowSkyBox.color = new Color(19f / 255f, 22f / 255f, 27f / 255f, 1.0f);
            }
            else {
                snowSkyBox.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1.0f);
            }
        }
        else if (big == GlobalDefine.DESERT) {
            // Desert index 7 gets warmer, brighter ground and rock and a brown sky; every other
            // desert index shares the duller grey set below.
            if (Func.getMapIndex(big, small) == 7) {
                shamolu.color = new Color(255f / 255f, 236f / 255f, 215f / 255f, 1.0f);
                shamolu1.color = new Color(255f / 255f, 236f / 255f, 215f / 255f, 1.0f);
                shamoShitou.color = new Color(253f / 255f, 253f / 255f, 253f / 255f, 1.0f);
                shamoSkyBox.color = new Color(128f / 255f, 95f / 255f, 69f / 255f, 1.0f);
            }
            else {
                shamolu.color = new Color(190f / 255f, 180f / 255f, 170f / 255f, 1.0f);
                shamolu1.color = new Color(190f / 255f, 180f / 255f, 170f / 255f, 1.0f);
                shamoShitou.color = new Color(185f / 255f, 185f / 255f, 185f / 255f, 1.0f);
                shamoSkyBox.color = new Color(135f / 255f, 132f / 255f, 130f / 255f, 1.0f);
            }
        }
        else if (big == GlobalDefine.CITY) {
            // Index 0 and index 1 each have their own sky tint. Every other city index falls
            // through to the near-black sky.
            if (Func.getMapIndex(big, small) == 0) {
                chengshiSkyBox.color = new Color(173f / 255f, 126f / 255f, 75f / 255f, 1.0f);
            }
            else if (Func.getMapIndex(big, small) == 1) {
                chengshiSkyBox.color = new Color(135f / 255f, 135f / 255f, 135f / 255f, 1.0f);
            }
            else {
                chengshiSkyBox.color = new Color(5f / 255f, 9f / 255f, 17f / 255f, 1.0f);
            }
        }
        else {
            // Any other group gets the same grey snow sky as an ordinary snow level.
            snowSkyBox.color = new Color(150f / 255f, 150f / 255f, 150f / 255f, 1.0f);
        }
    }
}
