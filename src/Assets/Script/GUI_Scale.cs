/*
 * Scales this GUITexture's inset size by GlobalDefine.screenScale, keeps each side at least 1
 * pixel, and resets its origin to 0,0.
 */
using UnityEngine;

public class GUI_Scale : MonoBehaviour
{
    void Awake()
    {
        GlobalDefine.init();
        guiTexture.pixelInset = new Rect(0f,0f,guiTexture.pixelInset.width*GlobalDefine.screenScale.x<1f?1f:guiTexture.pixelInset.width*GlobalDefine.screenScale.x,guiTexture.pixelInset.height*GlobalDefine.screenScale.y<1f?1f:guiTexture.pixelInset.height*GlobalDefine.screenScale.y);
  	}
}
