/*
 * While the level list is in use, deactivates this unit's objects when its GUI texture lies wholly
 * off-screen to the left or right, and reactivates them once any part is back on screen.
 */
using UnityEngine;

public class SmallLevelCheckAppear : MonoBehaviour {
	
	public SmallLevelUnit unit;
	
	public Rect rect;
	public bool isGetRect;
	void Update () {
		if(!GameData.isListUse) {
		return;
		}
		
		if(!isGetRect) {
			isGetRect = true;
			rect = guiTexture.GetScreenRect();
		}
		
		// Half the pixel width divided by Screen.width gives the half-width as a viewport
		// fraction.
		if(gameObject.transform.position.x - rect.width/2/Screen.width > 1.0f || gameObject.transform.position.x + rect.width/2/Screen.width < 0) {
			if(unit.allObj.gameObject.active) {
				unit.allObj.SetActiveRecursively(false);	
			}
		} else {
			if(!unit.allObj.gameObject.active) {
				unit.allObj.SetActiveRecursively(true);
			}
		}
	}
}
