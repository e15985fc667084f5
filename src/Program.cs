using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// The start: does the host's part of Unity. It builds the scenes and prefabs the scripts expect (Unity would
// load them from the scene files), loads scene 0 and runs the player loop on the commands typed on standard input.
// Engine-type fields it leaves unset get blank placeholders (see the engine stand-in); it sets only the rest.
public static class Program
{
	public static void setup()
	{
		PlayerLoop.reset();
		PlayerLoop.scenes[ApplicationLevel.CHOOSE_LEVEL] = menuScene;
		PlayerLoop.scenes[ApplicationLevel.PLAY_GAME] = playScene;
		PlayerLoop.scenes[ApplicationLevel.MIDDLE] = loadingScene;
		PlayerLoop.prefabs["GUI/Common/Common"] = commonPrefab;
		PlayerLoop.prefabs["GUI/Common/SettingUI"] = settingPrefab;
		PlayerLoop.prefabs["GUI/ChooseLevel/SmallMap"] = smallMapPrefab;
		PlayerLoop.prefabs["GUI/Result/accountUnit"] = () => add<AccountUnit>("accountUnit").gameObject;
		PlayerLoop.prefabs["Biker/biker0"] = bikerPrefab;
		PlayerLoop.prefabs["Scene/Model/gold"] = goldPrefab;
		for (int b = 0; b < AdjustData.BIG_MAP_COUNT; b++)
			for (int s = 0; s <= AdjustData.SMALL_MAP_COUNT; s++)
			{
				bool tutorial = s == AdjustData.SMALL_MAP_COUNT;
				int map = b;
				PlayerLoop.prefabs[levels + "scene/motor" + b + "_" + s] = () => terrainPrefab(map, tutorial);
			}
		for (int n = 0; n < 12; n++) PlayerLoop.prefabs[levels + "scene/base_" + n] = basePrefab;
		for (int n = 0; n < 12; n++) PlayerLoop.prefabs["Scene/Light/" + n] = () => add<Light>("light").gameObject;
		foreach (string name in new[] { "Particle/yu", "Particle/explosion", "Particle/muban", "Particle/yanwu", "Particle/forwardSnowWind",
			"Particle/negativeSnowWind", "Particle/snowFlake", "Model/smoke" })
			PlayerLoop.prefabs["Scene/" + name] = () => add<ParticleSystem>("particle").gameObject;
		PlayerLoop.prefabs[levels + "daoju/teshu/shuiniguan"] = () => new GameObject("shuiniguan");
		// motor0_1's bomb, crash plate and spring plate, motor0_2's pipe and bridge; motor0_4's props: fire, lifts,
		// loose and hinged obstacles, a turning drum, a dropping bucket
		foreach (string name in new[] { "cf-zd", "cf-hbe", "sn-a", "cf-hq", "cf-sjta_x", "cf-yta_x", "yt-a", "cf-xzb", "cf-gtb_x", "cf-ttb", "cf-jzxb" })
			PlayerLoop.prefabs[levels + "daoju/daoju/" + name] = () => prop(name);
		PlayerLoop.prefabs[levels + "daoju/daoju/cf-sjtcd"] = () => child(prop("cf-sjtcd"), "sjt-c").transform.parent.gameObject;
		PlayerLoop.prefabs[levels + "daoju/daoju/cf-tqa"] = bridgePrefab;
		PlayerLoop.prefabs[levels + "daoju/daoju/cf-sjtc"] = () => child(prop("cf-sjtc"), "sjt-b").transform.parent.gameObject;
		PlayerLoop.prefabs[levels + "daoju/daoju/cf-sntt_x"] = () => child(prop("cf-sntt_x"), "cf-ttd").transform.parent.gameObject;
		PlayerLoop.prefabs[levels + "daoju/daoju/cf-fsab"] = () => child(prop("cf-fsab"), "fs-b").transform.parent.gameObject;
		for (int i = 0; i < AdjustData.MOTOR_ALL_NUMBER; i++) PlayerLoop.prefabs["Motor/motor" + i] = motorPrefab;
		// fields the scenes leave for the code to fill
		PlayerLoop.unwired = new HashSet<string> { "commonClickObj", "motorObj", "smallLevelPrefab" };
		PlayerLoop.dress = dress;
	}

	static T add<T>(string name) where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}

	static GameObject child(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		return g;
	}

	// Scene 0: main menu, level list, garage, mission preview and dialogs.
	static void menuScene()
	{
		add<MainUI>("MainUI");
		// the level pages live in the sliding right panel, which switches them on again when it opens; the list's
		// buttons are in the display's up and down panels, its drag area is the display's list background
		ChooseLevelDisplay display = add<ChooseLevelDisplay>("ChooseLevelDisplay");
		display.right = child(display.gameObject, "right");
		display.right.AddComponent<Animation>().AddClip(slideIn(), "RightAppear");
		display.up = child(display.gameObject, "up");
		display.up.AddComponent<Animation>().AddClip(slideIn(), "UpAppear");
		display.down = child(display.gameObject, "down");
		display.down.AddComponent<Animation>().AddClip(slideIn(), "DownAppear");
		ChooseLevelList list = add<ChooseLevelList>("ChooseLevelList");
		list.listParent = child(display.right, "listParent");
		display.listBackground = child(display.right, "listBackground");
		list.listBackgroundPic = display.listBackground.AddComponent<GUITexture>();
		list.exitPic = child(display.up, "exitPic").AddComponent<GUITexture>();
		list.beforeIndexListPic = child(display.down, "beforeIndexListPic").AddComponent<GUITexture>();
		list.nextIndexListPic = child(display.down, "nextIndexListPic").AddComponent<GUITexture>();
		for (int i = 0; i < display.parent.Length; i++) display.parent[i] = child(list.listParent, "parent" + i);
		add<LoadingUI>("LoadingUI");
		add<CT_Mission>("CT_Mission");
		add<GarageDisplayUI>("GarageDisplayUI");
		add<GarageClickUI>("GarageClickUI");
		add<GarageMotorLevelUp>("GarageMotorLevelUp");
		add<RotateCamera>("RotateCamera");
		curves();
		add<LimitUI>("LimitUI");
		add<BoundsUI>("BoundsUI");
		add<ExitUI>("ExitUI");
		UnityEngine.Object.Instantiate(Resources.Load("GUI/Common/SettingUI"));
		add<Audio>("Audio");
		add<BillManager>("BillManager");
		add<DebugGame>("DebugGame");
	}

	// Scene 1: a level, its bike and rider, the HUD and the screens over it.
	static void playScene()
	{
		add<Controler>("Controler");
		add<CT_Game>("CT_Game");
		BuildScenes scene = add<BuildScenes>("BuildScenes");
		scene.baseCubeTrigger = child(scene.gameObject, "baseCubeTrigger");
		scene.baseCubeTrigger.AddComponent<BoxCollider>();
		scene.basePipeTrigger = child(scene.gameObject, "basePipeTrigger");
		scene.basePipeTrigger.AddComponent<BoxCollider>();
		add<CT_Biker>("CT_Biker");
		add<CT_Motor>("CT_Motor");
		add<Motor_Biker>("Motor_Biker");
		add<CT_MotorCheck>("CT_MotorCheck");
		add<CT_Start>("CT_Start");
		CT_End end = add<CT_End>("CT_End");
		end.smallLanuchBase = child(end.gameObject, "smallLanuchBase");
		end.smallLanuchBase.AddComponent<OverParticle>();
		add<CT_Result>("CT_Result");
		add<CT_Pause>("CT_Pause");
		add<CT_CheckPoint>("CT_CheckPoint");
		add<CT_Coin>("CT_Coin");
		add<CT_BikerAnimation>("CT_BikerAnimation");
		add<CT_LightMapping>("CT_LightMapping");
		add<CT_Particle>("CT_Particle");
		add<CT_Mission>("CT_Mission");
		add<CT_Acceleration>("CT_Acceleration");
		add<CT_Audio>("CT_Audio");
		add<CT_GetReady>("CT_GetReady");
		add<CT_Material>("CT_Material");
		add<ConvertColider>("ConvertColider");
		GamingDisplayUI display = add<GamingDisplayUI>("GamingDisplayUI");
		display.flamePlane = child(display.gameObject, "flamePlane");
		display.flamePlane.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
		GamingClickUI click = add<GamingClickUI>("GamingClickUI");
		foreach (string name in new[] { "acc", "brake", "pitchup", "pitchdown", "raise", "reset", "flamepush", "help" })
			child(click.gameObject, name).AddComponent<GUITexture>();
		// the result screen: its parts in its right panel, which it shows and its reset hides; the buttons it shows are the ones tapped
		ResultDisplayUI result = add<ResultDisplayUI>("ResultDisplayUI");
		result.resultAllGui = result.right = child(result.gameObject, "right");
		ResultClickUI resultClick = result.gameObject.AddComponent<ResultClickUI>();
		resultClick.nextButtonPic = result.nextButtonPic = child(result.gameObject, "nextButtonPic").AddComponent<GUITexture>();
		resultClick.menuButtonPic = result.menuButtonPic = child(result.gameObject, "menuButtonPic").AddComponent<GUITexture>();
		resultClick.retryButtonPic = result.retryButtonPic = child(result.gameObject, "retryButtonPic").AddComponent<GUITexture>();
		for (int i = 0; i < result.starAdd.Length; i++) result.starAdd[i] = add<StarAdd>("starAdd" + i);
		add<Chain>("Chain");
		add<PauseClickUI>("PauseClickUI");
		add<DieClickUI>("DieClickUI");
		add<TeachUI>("TeachUI");
		add<HelpUI>("HelpUI");
		add<LoadingUI>("LoadingUI");
		add<Audio>("Audio");
		curves();
		FollowMotor follow = add<FollowMotor>("FollowMotor");
		follow.gameObject.AddComponent<Camera>();
		follow.flameShake = follow.gameObject.AddComponent<FlameShake>();
		add<DebugGame>("DebugGame");
	}

	// The rider: the bones BaseBiker looks for, each a ragdoll part, and the copies the pose is kept in.
	static GameObject bikerPrefab()
	{
		GameObject biker = new GameObject("biker0");
		GameObject root = child(biker, BaseBiker.ROOT);
		root.AddComponent<Rigidbody>();
		root.AddComponent<BoxCollider>();
		foreach (string bone in new[] { BaseBiker.LEFT_HIPS, BaseBiker.LEFT_KNEE, BaseBiker.LEFT_FOOT, BaseBiker.RIGHT_HIPS, BaseBiker.RIGHT_KNEE,
			BaseBiker.RIGHT_FOOT, BaseBiker.LEFT_ARM, BaseBiker.LEFT_ELBOW, BaseBiker.LEFT_HAND, BaseBiker.RIGHT_ARM, BaseBiker.RIGHT_ELBOW,
			BaseBiker.RIGHT_HAND, BaseBiker.MIDDLE_SPINE, BaseBiker.HEAD })
		{
			GameObject part = child(root, bone);
			part.AddComponent<Rigidbody>();
			part.AddComponent<BoxCollider>();
			child(biker, bone + "_Copy");
		}
		child(biker, BaseBiker.HEAD_COPY);
		return biker;
	}

	// A coin: the gold model turns, the particle shows the pickup.
	static GameObject goldPrefab()
	{
		Coin coin = add<Coin>("gold");
		coin.gameObject.AddComponent<SphereCollider>().isTrigger = true;
		return coin.gameObject;
	}

	const string levels = "Scene/DecomposeScene/prefabs/";

	static GameObject at(GameObject parent, string name, float z)
	{
		GameObject g = child(parent, name);
		g.transform.localPosition = new Vector3(0, 0, z);
		return g;
	}

	// A traffic light: its last child holds the lower and upper lamps.
	static void lamps(GameObject marker)
	{
		GameObject light = child(marker, "light");
		child(light, "xia");
		child(light, "shang");
	}

	// A level's terrain, blank but for the markers BuildScenes looks for: ground, start and finish, three coins,
	// a checkpoint, the port's sea, the snow map's wind, and in the tutorial its trigger points.
	static GameObject terrainPrefab(int map, bool tutorial)
	{
		GameObject terrain = new GameObject("terrain");
		GameObject ground = child(terrain, "dimian");
		ground.AddComponent<Renderer>();
		ground.AddComponent<MeshCollider>();
		lamps(at(terrain, "start", 0));
		at(terrain, "end", 300);
		for (int i = 1; i <= 3; i++) at(terrain, "coin", 60 * i);
		lamps(at(terrain, "sign", 150));
		if (map == 0) child(terrain, "dahai 1");
		if (map == GlobalDefine.SNOW)
		{
			GameObject wind = child(terrain, "wind");
			at(wind, "-windStart", 200);
			at(wind, "-windEnd", 250);
		}
		string[] teach = { "brakeTrigger", "titlTrigger", "notirTrigger", "handleTrigger" };
		for (int i = 0; tutorial && i < teach.Length; i++) at(terrain, teach[i], 40 + 50 * i);
		return terrain;
	}

	static GameObject basePrefab()
	{
		GameObject scenery = new GameObject("base");
		child(child(scenery, "bounds"), "flare");
		return scenery;
	}

	// The bridge: its planks from the middle out, 1..5 on one side and -1..-5 on the other.
	static GameObject bridgePrefab()
	{
		GameObject bridge = prop("cf-tqa");
		for (int i = 1; i <= 5; i++)
		{
			at(bridge, "" + i, i);
			at(bridge, "-" + i, -i);
		}
		return bridge;
	}

	static GameObject prop(string name)
	{
		GameObject g = new GameObject(name);
		g.AddComponent<BoxCollider>();
		return g;
	}

	// Scene 2: the loading screen between scenes.
	static void loadingScene()
	{
		add<MiddleUI>("MiddleUI");
		add<LoadingUI>("LoadingUI");
		add<CT_Mission>("CT_Mission");
		add<Audio>("Audio");
	}

	// The curves the scene held, as plain ramps from 0 to 1.
	static Curve curves()
	{
		Curve curve = add<Curve>("Curve");
		curve.chooseLevelCurve = ramp();
		curve.garageCameraMoveCurve = ramp();
		curve.flushPushCuve = ramp();
		curve.titleCuve = ramp();
		return curve;
	}

	static AnimationCurve ramp()
	{
		AnimationCurve c = new AnimationCurve();
		c.AddKey(0, 0);
		c.AddKey(1, 1);
		return c;
	}

	// Placeholder art for the level panels' clips: the code parks or shifts a panel and the clip brings it home.
	static AnimationClip slideIn()
	{
		AnimationClip clip = new AnimationClip();
		AnimationCurve home = new AnimationCurve();
		home.AddKey(0, 0);
		clip.SetCurve("", typeof(Transform), "localPosition.x", home);
		clip.SetCurve("", typeof(Transform), "localPosition.y", home);
		return clip;
	}

	static GameObject commonPrefab()
	{
		CommonClickUI common = add<CommonClickUI>("Common");
		child(common.gameObject, "StoreUI").AddComponent<StoreUI>();
		common.gameObject.AddComponent<StoreOffScreen>();
		return common.gameObject;
	}

	// The settings panel: its buttons and check marks in settingObj, the credits' back button in creditObj.
	static GameObject settingPrefab()
	{
		SettingClickUI setting = add<SettingClickUI>("SettingUI");
		setting.settingObj = child(setting.gameObject, "settingObj");
		setting.creditObj = child(setting.gameObject, "creditObj");
		foreach (System.Reflection.FieldInfo f in typeof(SettingClickUI).GetFields())
			if (f.FieldType == typeof(GUITexture))
				f.SetValue(setting, child(f.Name == "creditBackPic" ? setting.creditObj : setting.settingObj, f.Name).AddComponent<GUITexture>());
		return setting.gameObject;
	}

	// One level tile of the level list: everything under allObj; its tap area is the GUITexture the reflections follow.
	static GameObject smallMapPrefab()
	{
		SmallLevelUnit unit = add<SmallLevelUnit>("SmallMap");
		unit.allObj = child(unit.gameObject, "allObj");
		foreach (string part in new[] { "backgroundMesh", "star0", "star1", "star2", "number", "time", "dieCount" }) child(unit.allObj, part);
		// the tap area stays outside allObj: it is what switches allObj on and off (SmallLevelCheckAppear)
		unit.backgroundUi = child(unit.gameObject, "backgroundUi");
		// the tile's screen parts sit at the centre of the prefab: ChooseLevelDisplay.setUnitPosition counts from there
		foreach (Transform part in unit.GetComponentsInChildren<Transform>()) if (part.parent != null && part != unit.allObj.transform) part.localPosition = new Vector3(0.49825f, 0.4999166f, 0);
		unit.backgroundMesh = unit.allObj.transform.Find("backgroundMesh").gameObject;
		for (int k = 0; k < unit.star.Length; k++) unit.star[k] = unit.allObj.transform.Find("star" + k).gameObject;
		unit.number = unit.allObj.transform.Find("number").gameObject.AddComponent<GUIText>();
		unit.time = unit.allObj.transform.Find("time").gameObject.AddComponent<GUIText>();
		unit.dieCount = unit.allObj.transform.Find("dieCount").gameObject.AddComponent<GUIText>();
		unit.backgroundUi.AddComponent<GUITexture>();
		unit.backgroundUi.AddComponent<SmallLevelCheckAppear>().unit = unit;
		unit.backgroundMeshReflect = child(unit.gameObject, "backgroundMeshReflect").AddComponent<CameraReflect>();
		unit.backgroundMeshReflect.reflectObj = unit.backgroundUi;
		for (int k = 0; k < unit.starReflect.Length; k++)
		{
			unit.starReflect[k] = child(unit.gameObject, "starReflect" + k).AddComponent<CameraReflect>();
			unit.starReflect[k].reflectObj = child(unit.gameObject, "starUi" + k);
		}
		return unit.gameObject;
	}

	// A bike model: the parts and rider points BaseMotor finds by name, the wheels behind and ahead of the body.
	static GameObject motorPrefab()
	{
		GameObject motor = new GameObject("motor");
		GameObject body = child(motor, "body");
		body.AddComponent<BoxCollider>();
		child(body, "boxCollider").AddComponent<BoxCollider>();
		foreach (string part in new[] { "exhaust", "leftFoots", "rightFoots", "leftHand", "rightHand", "hipsBody", "hipsY", "hipsZ", "head",
			"pitchUp", "pitchDown", "hipsYCloneDown", "hipsYCloneUp", "hipsZCloneBack", "hipsZCloneFront", "hipsOrg" })
			child(body, part);
		child(motor, "frontFork");
		child(motor, "support");
		child(motor, "flamePush").AddComponent<ParticleSystem>();
		child(motor, "gas").AddComponent<ParticleEmitter>();
		child(motor, "dirt").AddComponent<ParticleSystem>();
		foreach (string wheel in new[] { "backWheel", "frontWheel" })
		{
			float z = wheel == "backWheel" ? -0.7f : 0.7f;
			at(motor, wheel, z).AddComponent<SphereCollider>();
			at(body, wheel + "Position", z);
		}
		return motor;
	}

	// What the scene files gave the objects beyond their own fields: every UI object is animated (its clips are
	// art), the sound objects have sources, the sliding panels and tutorial hints play with time stopped.
	static readonly HashSet<string> timeStoppedPanels = new HashSet<string> { "right", "left", "gray" };
	static readonly HashSet<string> rendered = new HashSet<string> { "backgroundMesh", "star", "star0", "star1", "star2", "checkPointBase", "coinBase", "cf-zd", "sn-a" };

	// The groups a screen switches on and off as a whole, with the parts the scene held in each: a field's name
	// stands also for its array's parts (name0, name1, ...), "*" for every part of the screen no other group holds.
	static readonly Dictionary<string, string> groups = new Dictionary<string, string>
	{
		{ "MainUI/right", "quickStart career garage moreGame setting lift liftTime liftBoundsPic garageNew quickPlayText careerText garageText moregameText sign" },
		{ "ChooseLevelDisplay/right", "background" }, { "ChooseLevelDisplay/down", "smallMapText downListIndex leftPic rightPic" },
		{ "ChooseLevelList/tipsBackground", "tipsText" },
		{ "LoadingUI/up", "exitPic sign" }, { "LoadingUI/down", "nextPic nextText" },
		{ "LoadingUI/right", "loading background isAllScreenBackground levelMap levelName rightBackground rightMission rightTipsBackground" },
		{ "LoadingUI/rightMission", "missionText missionIsDone" }, { "LoadingUI/rightTipsBackground", "tipsText" },
		{ "GarageDisplayUI/up", "sign" },
		{ "GarageDisplayUI/down", "upgradePic upgradeText ok_nextPic ok_nextText levelUpCostPic levelUpCostText levelUpCostSign left" },
		{ "GarageDisplayUI/left", "leftMotorPic rightMotorPic motorBackgroundPic motorCostBackground motorCostText motorCostSign" },
		{ "GarageDisplayUI/middle", "motorDestribeText levelRetryCountText levelUp levelProgress levelProgressBackground" },
		{ "LimitUI/right", "*" }, { "BoundsUI/background", "*" },
		{ "ExitUI/showScreenViewObj", "yesPic noPic moreGamePic" }, { "ExitUI/noShowScreenViewObj", "yesPicNoScreen noPicNoScreen moreGamePicNoScreen" },
		{ "StoreUI/right", "exitPic purchasePic" },
		{ "GamingDisplayUI/RoadAllObj", "biker" },
		{ "ResultDisplayUI/right", "*" }, { "ResultDisplayUI/backGround", "accountListPic" }, { "ResultDisplayUI/rateObj", "rateYesPic rateNoPic" },
		{ "ResultDisplayUI/tipsBackground", "tipsContentText" },
		{ "DieClickUI/allObj", "*" }, { "DieClickUI/limitObj", "checkButtonPic noButtonPic" },
		{ "PauseClickUI/allObj", "*" }, { "PauseClickUI/skipObj", "skipNoButtonPic skipYesButtonPic" },
		{ "TeachUI/chooseModeObj", "modeGravityPic modeButtonPic okPic buttonDuihao gravityDuihao" }, { "TeachUI/accObj", "accFinger" },
		{ "TeachUI/brakeObj", "brakeFinger" }, { "TeachUI/titlButtonobj", "titlFinger" }, { "TeachUI/titlGravityobj", "titlGravity" },
		{ "TeachUI/nitroButtonObj", "nitroFinger" }, { "TeachUI/nitroTipsObj", "nitroHandPic nitroTipsPic" },
		{ "TeachUI/pointObj", "pointPic pointTipsPic" }, { "TeachUI/handleButtonObj", "handleButtonFinger" },
		{ "TeachUI/handleGravityObj", "handleGravityFinger" },
		{ "HelpUI/circleObj", "accCircle brakeCircle pitchDownCircle pitchUpCircle raiseCircle" },
		{ "HelpUI/coinObj", "coinArrow checkPointArrow coinText checkPointText coinCircle checkpointCircle" },
	};
	// What the scene held switched off until a script opens it, each as a whole tree ("Screen/*": every part of the screen).
	static readonly HashSet<string> closed = new HashSet<string>
	{
		"MainUI/right", "MainUI/up", "MainUI/down", "MainUI/tipsObj", "ChooseLevelDisplay/right", "ChooseLevelDisplay/up",
		"ChooseLevelDisplay/down", "ChooseLevelList/tipsBackground", "LoadingUI/*", "GarageDisplayUI/up", "GarageDisplayUI/down",
		"GarageDisplayUI/middle", "LimitUI/*", "BoundsUI/*", "ExitUI/*", "StoreUI/right", "StoreUI/background",
		"GamingDisplayUI/levelCount", "GamingDisplayUI/extraSpendTime", "GamingDisplayUI/reachPointTips",
		"GamingDisplayUI/reachPointTipsSign", "ResultDisplayUI/right", "PauseClickUI/*", "DieClickUI/*", "TeachUI/*", "HelpUI/*",
	};

	// The tutorial's pictures of the HUD buttons it teaches, each over its button, which takes the touch beneath it; the
	// hop's under the finger that TeachUI sets on the hop wherever it stands.
	static readonly string[,] taught = { { "titlButtonobj", "pitchup" }, { "titlButtonobj", "pitchdown" }, { "nitroButtonObj", "flamepush" },
		{ "handleButtonObj/handleButtonFinger", "raise" }, { "handleGravityObj/handleGravityFinger", "raise" } };

	static bool named(string part, string field) { return part == field || part.StartsWith(field) && int.TryParse(part.Substring(field.Length), out _); }

	static void dress(List<GameObject> made)
	{
		List<(Transform part, Transform group)> moves = new List<(Transform, Transform)>();
		foreach (bool rest in new[] { false, true })
			foreach (GameObject g in made)
			{
				Transform screen = g.transform.parent;
				if (screen == null || !groups.TryGetValue(screen.name + "/" + g.name, out string parts) || (parts == "*") != rest) continue;
				foreach (Transform part in screen)
					if (part != g.transform && (rest ? !moves.Exists(m => m.part == part) : Array.Exists(parts.Split(' '), p => named(part.name, p))))
						moves.Add((part, g.transform));
			}
		foreach ((Transform part, Transform group) in moves) part.parent = group;
		// the garage's buttons are the display's own parts: its buy button is the cost background the display hides for
		// an owned motor; its exit is in the panel the garage closes
		foreach (GarageDisplayUI garage in made.Select(g => g.GetComponent<GarageDisplayUI>()).Where(c => c != null).ToArray())
		{
			GarageClickUI click = garage.garageClickUi;
			click.nextPic = same(click.nextPic, garage.rightMotorPic);
			click.beforePic = same(click.beforePic, garage.leftMotorPic);
			click.upgragePic = same(click.upgragePic, garage.upgradePic);
			click.ok_nextPic = same(click.ok_nextPic, garage.ok_nextPic);
			click.buyMotorPic = same(click.buyMotorPic, garage.motorCostBackground);
			click.motorBackgroundPic = same(click.motorBackgroundPic, garage.motorBackgroundPic);
			for (int i = 0; i < click.leveUpPic.Length; i++) click.leveUpPic[i] = same(click.leveUpPic[i], garage.levelUp[i].AddComponent<GUITexture>());
			click.exitPic.transform.parent = garage.up.transform;
			made.RemoveAll(g => g == null);
		}
		foreach (GameObject g in made)
		{
			if (g.animation == null) g.AddComponent<Animation>();
			if (timeStoppedPanels.Contains(g.name) && g.GetComponent<PauseButtonAnimation>() == null) g.AddComponent<PauseButtonAnimation>();
			if (rendered.Contains(g.name) && g.renderer == null) g.AddComponent<Renderer>();
		}
		foreach (GameObject g in made)
		{
			Audio audio = g.GetComponent<Audio>();
			if (audio != null)
				foreach (Transform t in g.transform) t.gameObject.AddComponent<AudioSource>();
			GarageDisplayUI garage = g.GetComponent<GarageDisplayUI>();
			if (garage != null)
				foreach (GameObject[] bars in new[] { garage.levelProgress, garage.levelProgressBackground })
					foreach (GameObject bar in bars) bar.AddComponent<GUITexture>();
			if (g.GetComponent<TeachUI>() != null)
			{
				foreach (Transform hint in g.GetComponentsInChildren<Transform>()) if (hint != g.transform) hint.gameObject.AddComponent<PauseButtonAnimation>();
				Transform hud = made.First(o => o.GetComponent<GamingClickUI>() != null).transform;
				for (int i = 0; i < taught.GetLength(0); i++)
				{
					GUITexture beneath = hud.Find(taught[i, 1]).guiTexture;
					GUITexture picture = child(g.transform.Find(taught[i, 0]).gameObject, taught[i, 1]).AddComponent<GUITexture>();
					picture.pixelInset = beneath.pixelInset;
					picture.transform.localScale = Vector3.zero;
					picture.transform.localPosition = taught[i, 0].EndsWith("Finger") ? new Vector3(-0.06f, 0.16f, -10) : beneath.transform.position;
				}
			}
			foreach (MonoBehaviour script in g.GetComponents<MonoBehaviour>())
			{
				System.Reflection.FieldInfo missionText = script.GetType().GetField("missionText");
				if (missionText != null && missionText.FieldType == typeof(GUIText[]))
					foreach (GUIText text in (GUIText[])missionText.GetValue(script)) text.gameObject.AddComponent<MissionCompleteDisplay>();
			}
		}
		foreach (GameObject g in made)
			if (g.transform.parent != null && (closed.Contains(g.transform.parent.name + "/" + g.name) || closed.Contains(g.transform.parent.name + "/*")))
				g.SetActiveRecursively(false);
	}

	static T same<T>(T placeholder, T part) where T : Component
	{
		UnityEngine.Object.DestroyImmediate(placeholder.gameObject);
		return part;
	}

	public static void Main(string[] args)
	{
		setup();
		PlayerPrefs.Reload();
		PlayerLoop.loadScene(ApplicationLevel.CHOOSE_LEVEL);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			Console.Write(Device.execute(line));
		}
	}
}

// The store's art: its panels rest off-screen, and StoreUI's clips slide them in only while it is displayed.
public class StoreOffScreen : MonoBehaviour
{
	void LateUpdate()
	{
		StoreUI store = GetComponent<CommonClickUI>().storeUi;
		if (store.isDisplay) return;
		store.background.SetActiveRecursively(false);
		store.right.SetActiveRecursively(false);
	}
}
