/*
 * Builds and runs the level-select screen. baseLevelDisplay makes one tile per big and small map
 * from the SmallMap prefab and fills it from FileData progress: passed bits, star bits, best time
 * and count. It lays each big map's tiles under its parent, side by side. displayLevel then shows
 * the up, down and right panels and the common UI, using Invoke timers to stagger the animations
 * and to re-enable the list through the shared GameData.isListUse flag. The current big map is
 * held in index; baseListDisplay updates the caption and page markers for it, and unDisplayLevel
 * hides the screen in the way desert selects.
 */
using UnityEngine;

public class ChooseLevelDisplay : MonoBehaviour {

	public GameObject[] parent=new GameObject[AdjustData.BIG_MAP_COUNT];
	/// <summary>
	/// Indexed [big map, small map] and filled by baseLevelDisplay; displayLevel and reflectFollow
	/// touch every entry, so that call must come first.
	/// </summary>
	public GameObject[,] smallLevel=new GameObject[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	public SmallLevelUnit[,] smallLevelUnit=new SmallLevelUnit[AdjustData.BIG_MAP_COUNT,AdjustData.SMALL_MAP_COUNT];
	/// <summary>
	/// Viewport-space layout of the tile grid: the first tile's origin and the column and row steps
	/// used by setUnitPosition.
	/// </summary>
	private Vector3 startPosition=new Vector3(0.1275f,0.74f,10);
	private float diffX=0.1875f,diffY=0.225f;
	private Vector3 textDiffPosition=new Vector3(0.49825f,0.4999166f,0);
	public ChooseLevelList chooseLevelList;
	public LoadingUI loadingUi;
	public MainUI mainUI;
	public Camera myUiCamera;
		
	public GameObject right;
	public GameObject up;
	public GameObject down;
	public GameObject listBackground;	
	public GameObject background;
	public GameObject smallLevelPrefab;
	public int index;
	public GUITexture leftPic;
	public GUITexture rightPic;
	public GUIText smallMapText;
	public Material notLockMaterial; 
	public Material lockMaterial;
	
	public GUITexture[] downListIndex=new GUITexture[AdjustData.BIG_MAP_COUNT];
	public Texture[] downListIndexPic=new Texture[2];
	public GameObject commonClickObj;
	public CommonClickUI commonClickUI;
	
	/// <summary>
	/// Values for desert: MAIN hides the panels at once, TASK plays the right panel's disappear
	/// animation.
	/// </summary>
	public const int MAIN=0;
	public const int TASK=1;
	public int desert;
	public bool isDisplay;
	// Use this for initialization
	void Start () {
		getCommonUI();
	}
	
	/// <summary>
	/// Finds the highest playable big map and the highest passed small map in it, then reports a
	/// 1-based overall level number. Example: map 1 whose highest set bit is 4 reports
	/// SMALL_MAP_COUNT+5; with no bit set, smallIndex stays 0 and level 1 of that map is reported.
	/// </summary>
	public void lockMapSend() {
		 int mapIndex=0;;
		for(int i=AdjustData.BIG_MAP_COUNT-1;i>=0;i--) {
			if(FileData.checkBigMapCanPlay(i)) {
				mapIndex=i;
				break;
			}
		}
		int smallIndex=0;;
		for(int j=AdjustData.SMALL_MAP_COUNT-1;j>=0;j--) {
			if((FileData.smallMapPassed[mapIndex]&(1<<j))!=0) {
				smallIndex=j;
				break;
			}
		}
		Platform.lockMapFlurrySend("lockMap : "+(mapIndex*AdjustData.SMALL_MAP_COUNT+(smallIndex+1)));
	}
	
	public void displayLevel() {
		lockMapSend();
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			for(int j=0;j<AdjustData.SMALL_MAP_COUNT;j++) {
				smallLevelUnit[i,j].backgroundMesh.transform.localScale=new Vector3(58.5f,1,39.5f);
			}
		}
		getCommonUI();
		right.SetActiveRecursively(true);
		up.SetActiveRecursively(true);
		down.SetActiveRecursively(true);
		init();
		listBackground.active=true;
		up.transform.position+=new Vector3(0,0.5f,0);
		down.transform.position-=new Vector3(0,0.5f,0);
		Invoke("animationDisplay",0.1f);
		right.GetComponent<PauseButtonAnimation>().playAniamtion("RightAppear");
		right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		// Until notifyListCanUse runs 0.2 s later, the list is disabled and only the selected big
		// map's parent stays active; isDisplay and the button rects follow at 0.5 s.
		GameData.isListUse=false;
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			if(i!=chooseLevelList.bigLevelIndex) {
				parent[i].SetActiveRecursively(false);
			}
		}
		
		Invoke("notifyListCanUse",0.2f);
		Invoke("setDisplayTrue",0.5f);
	}
	
	public void setDisplayTrue() {
		isDisplay=true;		
		chooseLevelList.resetButtonRect();
	}
	
	public void animationDisplay() {
		up.animation.Play("UpAppear");
		down.animation.Play("DownAppear");
	}
	public void notifyListCanUse() {
		GameData.isListUse=true;
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			if(i!=chooseLevelList.bigLevelIndex) {
				parent[i].SetActiveRecursively(true);
			}
		}
	}
	
	public void getCommonUI() {
		// The common UI is loaded, parented under up and set up only once; later calls just call
		// display on the existing instance.
		if(commonClickObj==null) {
			commonClickObj=Resources.Load("GUI/Common/Common") as GameObject;
			commonClickObj=Instantiate(commonClickObj) as GameObject;
			commonClickObj.transform.position=new Vector3(0,0.08f,0);
			commonClickUI=commonClickObj.GetComponent<CommonClickUI>();
			commonClickObj.transform.parent=up.transform;
			commonClickUI.init();
			commonClickUI.setSign(UiSign.COMMON_UI_LEVEL);
			commonClickUI.chooseLevelDisplay=this;
			commonClickObj.SetActiveRecursively(false);
		}
		commonClickUI.display();
	}
	public void toTask() {
		desert=TASK;	
		unDisplayLevel();
		loadingUi.displyLoading(MAIN);
	}
	
	private void unDisplayRightBeauceseOfUpdate() {
		right.SetActiveRecursively(false);
	}
	
	public void unDisplayLevel() {
		
		GameData.isListUse=false;
		
		// MAIN clamps index to the highest playable big map, parks the right panel at (-2,1,0) and
		// deactivates it one frame time later; any other value plays its disappear animation
		// instead.
		if(desert==MAIN) {
			if(index>FileData.getBigMapMax()) {
				index=FileData.getBigMapMax();
				chooseLevelList.reset(index);
			}	
			right.transform.position=new Vector3(-2,1,0);
			Invoke("unDisplayRightBeauceseOfUpdate",GlobalDefine.FRAME_TIME);		
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
		}
		else {
			up.SetActiveRecursively(false);
			down.SetActiveRecursively(false);
			right.GetComponent<PauseButtonAnimation>().playAniamtion("RightDisappear");
			right.GetComponent<PauseButtonAnimation>().chooseLevelAnimation(this);
		}
		listBackground.active=false;
		isDisplay=false;
		
	}
	
	public void init() {
		baseListDisplay();
	}
	
	public void baseListDisplay() {
		baseListDisplay(index);
	}
	public void baseListDisplay(int index) {
		this.index=index;
		downListTextDisplay();
		downListIndexDisplay();
	}
	
	/// <summary>
	/// Only the entry for the current index is written: a playable map shows its stars summed over
	/// all small maps, a locked one the stars needed to unlock it.
	/// </summary>
	public void downListTextDisplay() {
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			if(i==index) {
				if(FileData.checkBigMapCanPlay(i)) {
					int count=0;
					for(int j=0;j<AdjustData.SMALL_MAP_COUNT;j++) {						
						count+=getStarCount(FileData.smallMapSituation[i,j]);
					}
					smallMapText.text=AdjustData.smallMapDestribe[i]+"("+count+"/45)";
					smallMapText.material=lockMaterial;
				}
				else {
					smallMapText.text=AdjustData.smallMapDestribe[i]+"("+AdjustData.mapLockStar[i]+" star to unlock)";
					smallMapText.material=notLockMaterial;
					
				}
			}
		}
	}
	
	public void downListIndexDisplay() {
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			if(i!=index) {
				downListIndex[i].texture=downListIndexPic[0];
			}
			else {
				downListIndex[i].texture=downListIndexPic[1];
			}
		}		
		// At the first map rightPic is hidden, at the last map leftPic is hidden; in between both
		// show.
		if(index==0) {
			rightPic.gameObject.active=false;
			leftPic.gameObject.active=true;
		}
		else if(index==AdjustData.BIG_MAP_COUNT-1) {
			rightPic.gameObject.active=true;
			leftPic.gameObject.active=false;
		}
		else {
			rightPic.gameObject.active=true;
			leftPic.gameObject.active=true;
		}
	}
	
	public void baseLevelDisplay() {
		myUiCamera.aspect=5/3f;
		smallLevelPrefab=Func.resourceLoad("GUI/ChooseLevel/SmallMap");	
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			for(int j=0;j<AdjustData.SMALL_MAP_COUNT;j++) {
				if(checkIsLevelIsOk(i,j)) {
					// Each tile is built once and reused on later calls, but it is refreshed from
					// FileData on every call.
					if(smallLevel[i,j]==null) {
						smallLevel[i,j]=Instantiate(smallLevelPrefab) as GameObject;
						smallLevelUnit[i,j]=smallLevel[i,j].GetComponent<SmallLevelUnit>();
						setUnitPosition(smallLevelUnit[i,j].dieCount.gameObject,i,j);
						setUnitPosition(smallLevelUnit[i,j].time.gameObject,i,j);
						setUnitPosition(smallLevelUnit[i,j].number.gameObject,i,j);
						setUnitPosition(smallLevelUnit[i,j].backgroundMeshReflect.reflectObj,i,j);
						for(int k=0;k<3;k++) {
							setUnitPosition(smallLevelUnit[i,j].starReflect[k].reflectObj.gameObject,i,j);
						}
						smallLevelUnit[i,j].backgroundMeshReflect.myUiCamera=myUiCamera;
						for(int k=0;k<3;k++) {
							smallLevelUnit[i,j].starReflect[k].myUiCamera=myUiCamera;
						}
						smallLevel[i,j].name="smallLevel_"+i+"_"+j;
						smallLevel[i,j].transform.parent=parent[i].transform;
						// chooseLevelList.init runs once, when the final tile is first created.
						if(i==AdjustData.BIG_MAP_COUNT-1&&j==AdjustData.SMALL_MAP_COUNT-1) {
							chooseLevelList.init();
						}
					}
					int passedBit=FileData.smallMapPassed[i]&(1<<j);
					// An unpassed level gets the unlocked background and the blue number, and its
					// three star objects are destroyed.
					if(passedBit==0) {
						smallLevelUnit[i,j].backgroundMesh.renderer.sharedMaterial=smallLevelUnit[i,j].unLockBackgroundMaterial;
						smallLevelUnit[i,j].number.material=smallLevelUnit[i,j].number_blueMaterial;
						for(int l=0;l<3;l++) {
							Object.DestroyImmediate(smallLevelUnit[i,j].star[l]);
						}
					}
					else {
						// Stars are the low three bits of the situation value. Example: 0b101
						// gives 2, so only star[2] gets the unearned material. Three stars also
						// colour the time and count yellow.
						int star=getStarCount(FileData.smallMapSituation[i,j]);
						if(star==3) {
							smallLevelUnit[i,j].backgroundMesh.renderer.sharedMaterial=
								smallLevelUnit[i,j].reachBackgroundMaterial;
							smallLevelUnit[i,j].time.material=smallLevelUnit[i,j].time_die_yellowMaterial;
							smallLevelUnit[i,j].dieCount.material=smallLevelUnit[i,j].time_die_yellowMaterial;
						}
						else {
							smallLevelUnit[i,j].backgroundMesh.renderer.sharedMaterial=
								smallLevelUnit[i,j].lockBackgroundMaterial;
							smallLevelUnit[i,j].number.material=smallLevelUnit[i,j].number_blueMaterial;
						}
						for(int l=star;l<3;l++) {
							smallLevelUnit[i,j].star[l].renderer.sharedMaterial=smallLevelUnit[i,j].unGetStarMaterial;
						}
					}
					if(FileData.smallMapLessTime[i,j]==-1) {
						smallLevelUnit[i,j].time.text="--:--";
					}
					else {
						// The cast happens before the division, so fractional seconds are dropped.
						// Example: 125 gives 2 and 5, which matches only the last branch and shows
						// "02:05"; 605 gives "10:05".
						float lessTime=FileData.smallMapLessTime[i,j];
						int min=(int)lessTime/60;
						int sec=(int)lessTime%60;
						string lessTimeString=string.Empty;
						if(min>=10&&sec>=10) {
							lessTimeString=min+":"+sec;
						}
						if(min>=10&&sec<10) {
							lessTimeString=min+":0"+sec;
						}
						if(min<10&&sec>=10) {
							lessTimeString="0"+min+":"+sec;
						}
						else if(min<10&&sec<10) {
							lessTimeString="0"+min+":0"+sec;
						}
						smallLevelUnit[i,j].time.text=lessTimeString;
					}
					if(FileData.smallMapLessCount[i,j]==-1) {
						smallLevelUnit[i,j].dieCount.text="--";
					}
					else {
						smallLevelUnit[i,j].dieCount.text=string.Empty+FileData.smallMapLessCount[i,j];
					}
					// First-map levels below 10 are zero-padded, such as "03"; all others show the
					// overall number j+1+i*SMALL_MAP_COUNT.
					if(j<9&&i==0) {
						smallLevelUnit[i,j].number.text="0"+(j+1);
					}
					else {
						smallLevelUnit[i,j].number.text=string.Empty+(j+1+i*AdjustData.SMALL_MAP_COUNT);
					}

				}
				smallLevelUnit[i,j].backgroundMesh.gameObject.animation.enabled=false;
			}
		}
		// Returning from play reopens the last played big map; otherwise the screen opens on the
		// highest playable one.
		if(GameData.isPlay) {
			index=GameData.bigMapIndex;
		}
		else {
			index=FileData.getBigMapMax();;
		}
		chooseLevelList.reset(index);
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			// Big maps sit one unit apart with the chosen one at x=0, so index 2 puts map 0 at -2.
			// Every parent starts inactive until displayLevel.
			parent[i].transform.position=new Vector3((i-index)*1,0,0);
			parent[i].SetActiveRecursively(false);
		}
		right.transform.position=new Vector3(-2,1,0);	
		// Snaps the reflected objects to their viewport targets now instead of on their next
		// Update.
		reflectFollow();
	}
	
	public void reflectFollow() {
		
		for(int i=0;i<AdjustData.BIG_MAP_COUNT;i++) {
			for(int j=0;j<AdjustData.SMALL_MAP_COUNT;j++) {
				smallLevelUnit[i,j].backgroundMeshReflect.updateNow();
				for(int k=0;k<3;k++) {
					if(smallLevelUnit[i,j].starReflect[k]!=null) {
						smallLevelUnit[i,j].starReflect[k].updateNow();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Counts the set bits among the low three; higher bits are ignored.
	/// </summary>
	public int getStarCount(int situation) {
		int count=0;
		for(int j=0;j<3;j++) {
			if((situation&(1<<j))!=0) {
				count++;
			}
		}
		return count;
	}
	
	public void setUnitPosition(GameObject obj,int i,int j) {
		// The column is j%5 and the row j/5; (-j)/5 truncates toward zero, the same as -(j/5).
		// Example: j=7 gives offset (0.375,-0.225), plus the object's local position, minus
		// textDiffPosition.
		obj.transform.position=startPosition+new Vector3(j%5*diffX,-j/5*diffY,0)+obj.transform.localPosition-textDiffPosition;
	}
	
	public bool checkIsLevelIsOk(int bigMap,int smallMap) {
		// Returns true for every pair, so baseLevelDisplay builds and fills every level.
		return true;
	}
}
