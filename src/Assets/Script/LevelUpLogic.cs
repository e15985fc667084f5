/*
 * Draws an immediate-mode GUI panel, laid out for an 800x480 reference screen, that shows and
 * edits four levels kept in GameData: motorSpeedLevel, motorAccLevel, stablityLevel and
 * retryCountLevel. Start computes the scale factors once, and OnGUI draws each level as a row 100
 * reference pixels below the last, with icons and buttons that raise or lower it within 0 to 3. A
 * Play button loads ApplicationLevel.PLAY_GAME, and a toggle writes GameData.isGravity directly.
 */
using UnityEngine;

public class LevelUpLogic : MonoBehaviour {
	
	public Texture level;
	
	/// <summary>
	/// Multipliers from the 800x480 reference layout to the real screen; for example, a 1600x960
	/// screen gives 2 for both.
	/// </summary>
	float scaleX;
	float scaleY;
	
	// Use this for initialization
	void Start () {
		// Computed only once, so a later change of screen size keeps the old scale.
		scaleX = Screen.width / 800.0f;
      	scaleY = Screen.height / 480.0f;
	}
	
	
	void OnGUI() {
		float tempx = 0;
		float tempy = 0;
		
		GUI.Label (new Rect (20 * scaleX + tempx, 40 * scaleY + tempy, 70 * scaleX, 50 * scaleY), "velocity:");
		// Draws level+1 icons 20 reference pixels apart, so level 0 still shows one icon and level
		// 3 shows four.
		for(int i = 0; i < GameData.motorSpeedLevel + 1; i ++) {
			GUI.Label (new Rect (100 * scaleX + i * 20*scaleX + tempx, 40 * scaleY + tempy, 20 * scaleX, 50 * scaleY), level);
		}
		if(GUI.Button(new Rect (100 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelUp")) {
			// The level never goes past 3; at the cap the button does nothing.
			if(GameData.motorSpeedLevel < 3) {
			GameData.motorSpeedLevel ++;}
		}

		if(GUI.Button(new Rect (100 * scaleX + 150 * scaleX + 4 * scaleX * 20 + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelDown")) {
			// The floor of 0 means the icon loop always draws at least one icon.
			if(GameData.motorSpeedLevel > 0) {
			GameData.motorSpeedLevel --;}
		}
		
		tempx = 0;
		// Each row moves down 100 reference pixels; tempy is already scaled, so it is added with
		// no further factor.
		tempy = 100*scaleY;
		
		GUI.Label (new Rect (20 * scaleX + tempx, 40 * scaleY + tempy, 70 * scaleX, 50 * scaleY), "accelerate:");
		for(int i = 0; i < GameData.motorAccLevel + 1; i ++) {
			GUI.Label (new Rect (100 * scaleX + i * 20*scaleX + tempx, 40 * scaleY + tempy, 20 * scaleX, 50 * scaleY), level);
		}
		if(GUI.Button(new Rect (100 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelUp")) {
			if(GameData.motorAccLevel < 3) {
			GameData.motorAccLevel ++;
			}
		}
		
		if(GUI.Button(new Rect (100 * scaleX + 150 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelDown")) {
			if(GameData.motorAccLevel > 0) {
			GameData.motorAccLevel --;
			}
		}
		
		tempx = 0;
		tempy = 200*scaleY;
		
		GUI.Label (new Rect (20 * scaleX + tempx, 40 * scaleY + tempy, 70 * scaleX, 50 * scaleY), "stablity:");
		for(int i = 0; i < GameData.stablityLevel + 1; i ++) {
			GUI.Label (new Rect (100 * scaleX + i * 20*scaleX + tempx, 40 * scaleY + tempy, 20 * scaleX, 50 * scaleY), level);
		}
		if(GUI.Button(new Rect (100 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelUp")) {
			if(GameData.stablityLevel < 3){
			GameData.stablityLevel ++;}
		}
		
		if(GUI.Button(new Rect (100 * scaleX + 150 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelDown")) {
			if(GameData.stablityLevel > 0) {
			GameData.stablityLevel --;
			}
		}
		
		tempx = 0;
		tempy = 300*scaleY;
		
		GUI.Label (new Rect (20 * scaleX + tempx, 40 * scaleY + tempy, 70 * scaleX, 50 * scaleY), "retryCount:");
		for(int i = 0; i < GameData.retryCountLevel + 1; i ++) {
			GUI.Label (new Rect (100 * scaleX + i * 20*scaleX + tempx, 40 * scaleY + tempy, 20 * scaleX, 50 * scaleY), level);
		}
		if(GUI.Button(new Rect (100 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelUp")) {
			if(GameData.retryCountLevel < 3) {
			GameData.retryCountLevel ++;
			}
		}
		
		if(GUI.Button(new Rect (100 * scaleX + 150 * scaleX + 80 * scaleX + tempx, 40 * scaleY + tempy, 100 * scaleX, 40 * scaleY), "levelDown")) {
			if(GameData.retryCountLevel > 0) {
			GameData.retryCountLevel --;
			}
		}
		
		// Sits in the last row's band, right of its buttons, because tempy still holds that row's
		// 300-pixel offset.
		if(GUI.Button(new Rect (100 * scaleX + 80 * scaleX + tempx * scaleX + 300 * scaleX, 40 * scaleY + tempy, 100 * scaleX, 50 * scaleY), "Play")) {
			ApplicationLevel.LoadLevel(ApplicationLevel.PLAY_GAME);
		}
		
		// GUI.Toggle returns the current state on every GUI pass, so GameData.isGravity is
		// rewritten each call; the box is placed one row above Play.
		GameData.isGravity = GUI.Toggle(new Rect(100 * scaleX + 80 * scaleX + tempx + 300 * scaleX, 40 * scaleY + tempy - 100 * scaleY, 120 * scaleX, 100 * scaleY), GameData.isGravity, "isUseGravity");
	}
}
