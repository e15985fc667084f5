/*
 * Replaces the scene's light object with the prefab chosen for the current map. This happens only
 * on the play-game level and only when GameData.isRestartScene is NO_SCENE or RESET_SCENE. It
 * destroys the previous instance, instantiates the prefab named by MapCastLightMap.castArray, and
 * on small screens removes every non-directional light in it.
 */
using UnityEngine;

public class SceneLight : MonoBehaviour {
    public static GameObject lightObj;
    public static void init() {
        if (Application.loadedLevel == ApplicationLevel.PLAY_GAME)
        {
            if (GameData.isRestartScene == GlobalDefine.NO_SCENE || GameData.isRestartScene == GlobalDefine.RESET_SCENE)
            {
                if (lightObj != null){//销毁掉原光照
                    // DestroyImmediate removes the old lights at once, so they do not light the
                    // scene alongside the new ones until the frame ends.
                    DestroyImmediate(lightObj);
                }
                // Small indices above 14 use the [0,0] entry, light 0, because the table is filled
                // only through column 14.
                if (GameData.smallMapIndex <= 14) {
                    //加载新光照
                    lightObj = Func.resourceLoad("Scene/Light/" + MapCastLightMap.castArray[GameData.bigMapIndex, GameData.smallMapIndex]);
                    // The loaded prefab reference is overwritten with its scene instance, so
                    // lightObj is what the next call destroys.
                    lightObj = Instantiate(lightObj) as GameObject;
                }else{
                    lightObj = Func.resourceLoad("Scene/Light/" + MapCastLightMap.castArray[0, 0]);
                    lightObj = Instantiate(lightObj) as GameObject;
                }
                if (GameData.isSmallScreen == true)
                {
                    // GetComponentsInChildren includes the root, so a non-directional light on the
                    // root would remove the whole object; Destroy takes effect at the end of the
                    // frame.
                    Transform[] lightObjFiles = lightObj.GetComponentsInChildren<Transform>();
                    for (int i = 0; i < lightObjFiles.Length; i++)
                    {
                        if (lightObjFiles[i].gameObject.light != null)
                        {
                            Light lightCom = lightObjFiles[i].gameObject.light;
                            if (lightCom.type != LightType.Directional)
                            {
                                Destroy(lightObjFiles[i].gameObject);

                            }
                        }

                    }
                }
            }
        }
    }
}
