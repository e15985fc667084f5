/*
 * Scales this GUITexture's inset by screenScale and offsets it by half its size, so it is centred
 * on its position.
 */
using UnityEngine;

public class GUI_Scale_Middle : MonoBehaviour
{
    void Awake()
    {
        GlobalDefine.init();
        guiTexture.pixelInset = new Rect(-guiTexture.pixelInset.width*GlobalDefine.screenScale.x/2,-guiTexture.pixelInset.height*GlobalDefine.screenScale.y/2,guiTexture.pixelInset.width*GlobalDefine.screenScale.x,guiTexture.pixelInset.height*GlobalDefine.screenScale.y);
  	}
}
