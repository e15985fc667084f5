/*
 * Makes this GUITexture square using its larger scaled side, with a 55-pixel minimum for every
 * object except those named Brake, Nitro or Die.
 */
using UnityEngine;

public class GUI_Scale_Same : MonoBehaviour
{
    void Awake()
    {
        GlobalDefine.init();
		float w,h;
		w = guiTexture.pixelInset.width * GlobalDefine.screenScale.x;
		h = guiTexture.pixelInset.height * GlobalDefine.screenScale.y;
		
		// For example, a 40×30 inset at scale (1,1) becomes 40×40, and then 55×55 through the
		// minimum.
		if(w > h)
			h = w;
		else
			w = h;
		
		if(!gameObject.name.Equals("Brake")&&!gameObject.name.Equals("Nitro")&&!gameObject.name.Equals("Die")&&h < 55)
		{
			h = w = 55;
		}
		
        guiTexture.pixelInset = new Rect(0f,0f,w,h);
  	}
}
