using UnityEngine;

/// <summary>
/// Debug switches read as static flags; Awake resets them all, so values set before this object
/// wakes are overwritten.
/// </summary>
public class DebugGame : MonoBehaviour {
		// use test ---------------------------
		public static bool isNotTorqueUse;

		// use test
		public static bool isToResult;

		// delete data
		public static bool isDeleteAllData;

		// debug log when the game start
		public static  bool isDebugLogStart;

		// automatically drive
		public static bool isAutioDrive;

		// use test Tutorial
		public static bool isUseTestScene;

		// use special particle  big snow rain
		public static bool isParticleSystemHave;

		// ui Display
		public static bool isUIDisplay;



		// -----------------------------

		void Awake(){
				isToResult=false;			
				isNotTorqueUse=false;	
				isDeleteAllData=false;
				isDebugLogStart=false;
				isAutioDrive=false;
				isUseTestScene=false;
				isParticleSystemHave =false;
				isParticleSystemHave =true;
				isUIDisplay=true;
		}

		void Update(){
				// F10 toggles auto drive while playing; the next Awake turns it off again.
				if(Input.GetKeyDown(KeyCode.F10)){
						isAutioDrive=!isAutioDrive;
				}
		}

}
