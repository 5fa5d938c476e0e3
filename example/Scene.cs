// The host's part: builds the scene that the engine would load, with the game's own scripts wired
// through their public fields as the inspector would.
using System.Linq;
using UnityEngine;

public static class Scene {

	/// <summary>
	/// Engine.Clear comes first so Build can run again for each test. Each AddComponent runs Awake
	/// at once, which sets the scripts' static instances here, while Start waits for the first
	/// Engine.Step; fields assigned after AddComponent are therefore in place before Start reads
	/// them.
	/// </summary>
	public static void Build () {
		Engine.Clear();
		// InGame lets PlayerProperty's clock run from the first frame.
		Global.gameStatus = Global.GameStatus.InGame;
		Global.isRenderUICamera = true;

		// PlayerProperty.Start finds the ball by the BallObj tag and takes this (0, 5, 0) as the
		// first respawn point.
		GameObject ball = Add("Ball", null, 0, 5, 0);
		ball.tag = "BallObj";
		ball.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
		ball.AddComponent<BoxCollider>();
		// As a child at local (0, 0, 0), the sensor's position follows the ball's.
		Add("BallSensor", ball).AddComponent<BallController>();

		GameObject rig = Add("PlayerController", null, 0, 0, -30);
		rig.AddComponent<PlayerController>();
		GameObject mainCamera = Add("MainCamera", rig);
		mainCamera.tag = "MainCamera";
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<SunShafts>();
		GameObject guiCamera = Add("GUICamera", null, 0, 0, -30);
		guiCamera.AddComponent<Camera>();
		guiCamera.AddComponent<GUICameraController>();

		// Placed on screen before PlayerProperty takes the progress bar's start.
		GameObject elements = Add("ElementsDisplay");
		elements.AddComponent<MeshRenderer>();
		// Elements0 to Elements2: GUIElementsController starts on the first and steps one per
		// changeMaterial, staying on Elements2 once there.
		elements.AddComponent<GUIElementsController>().elementMaterials = Enumerable.Range(0, 3).Select(i => new Material { name = "Elements" + i }).ToArray();
		GameObject progressBar = Add("ProgressBar");
		GameObjGUIController gui = Add("GUI").AddComponent<GameObjGUIController>();
		gui.leftUpCornerGUIObj = elements;
		gui.rightUpCornerGUIObj = progressBar;

		GameObject pause = Add("Pause");
		GamePauseController pauseController = pause.AddComponent<GamePauseController>();
		pauseController.pauseScreenGameObject = Add("PauseScreen", pause);
		pauseController.pauseScreenGameObject.SetActive(false);

		GameObject timeText = Add("TimeText");
		timeText.AddComponent<GUIText>();
		PlayerProperty property = Add("PlayerProperty").AddComponent<PlayerProperty>();
		// Health starts at 2 of PlayerProperty's default total of 3.
		property.curBallHealth = 2f;
		property.timeText = timeText.guiText;
		property.progressBar = progressBar;
		// A step of 1 moves the bar one world unit per progress count from where it stood at
		// Start.
		property.progressStep = 1f;
		property.pauseController = pauseController;

		GameObject sound = Add("SoundController");
		sound.AddComponent<SoundController>();
		// SoundController looks each sound up by child name, so these names must match the ones
		// passed to PlaySound and FadeSound.
		foreach (string soundName in new[] { "BGM", "PowerUpSound", "DeathSound", "PortalSound", "EndingSound", "BoosterSound", "BreakWallSound" }) {
			Add(soundName, sound).AddComponent<AudioSource>();
		}
		sound.transform.FindChild("BGM").audio.Play();

		GameObject drawMeshObj = Add("DrawMesh");
		DrawMesh drawMesh = drawMeshObj.AddComponent<DrawMesh>();
		drawMesh.generatedBlockContainer = Add("BlockContainer", drawMeshObj);
		drawMesh.blockMaterial = new Material { name = "BlockMaterial" };
		drawMesh.blockPhysicMaterial = new PhysicMaterial { name = "BlockPhysicMaterial" };
		drawMesh.blockHeight = 0.5f;
		drawMesh.detail = 1f;
		drawMesh.angleLimit = 30f;
		drawMesh.mainCameraObj = mainCamera;
		GameObject drawPlane = Add("DrawPlane");
		// Layer 8 is the mask bit 1 << 8 that the stub's Physics.Raycast checks; the 200 by 200
		// box, 0.1 deep at z 0, is the surface a ray can hit.
		drawPlane.layer = 8;
		drawPlane.AddComponent<BoxCollider>().size = new Vector3(200, 200, 0.1f);

		// Methane at x 10 is a checkpoint and Ammonia at x 20 is not; the tests expect only the
		// first to move the respawn point.
		Item("Methane", 10, true);
		Item("Ammonia", 20, false);
		Add("BallDestoryer", null, 15, -5, 0).AddComponent<BallDestoryer>();
		GameObject floatDestoryer = Add("FloatDestoryer", null, 25, 0, 0);
		floatDestoryer.AddComponent<FloatDestoryerController>().travelTime = 2f;
		// At local (0, 0, 0), the trigger rides with the moving FloatDestoryer.
		Add("DestoryerTrigger", floatDestoryer).AddComponent<BallDestoryer>();
		Add("AimPoint", floatDestoryer, 0, 5, 0);

		GameObject booster = Add("Booster", null, 30, 5, 0);
		// Turned 45 degrees about z, so the booster's right is about (0.71, 0.71, 0).
		booster.transform.eulerAngles = new Vector3(0, 0, 45);
		booster.AddComponent<MeshRenderer>();
		booster.AddComponent<ForceAdder>();
		Add("Direction", booster).AddComponent<MeshRenderer>();

		GameObject floor = Add("Floor", null, 40, 0, 0);
		floor.tag = "ActiveLevelFloor";
		floor.transform.eulerAngles = new Vector3(0, 0, 20);
		floor.AddComponent<BoxCollider>().size = new Vector3(10, 1, 4);

		GameObject wall = Add("Wall", null, 50, 5, 0);
		wall.AddComponent<WallExplosionController>();
		for (int i = 0; i < 3; i++) {
			// Bricks sit at world y 5, 6 and 7, fully frozen.
			Add("Brick" + i, wall, 0, i, 0).AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		}
		Add("WallTrigger", null, 48, 5, 0).AddComponent<WallBreakTrigger>().wallObj = wall;
		Add("BlockCleaner", null, 0, -10, 0).AddComponent<GeneratedMeshDestoryTrigger>();

		GameObject whiteEarth = Add("WhiteEarth", null, 100, 50, 50);
		whiteEarth.AddComponent<EarthController>();
		GameObject blueEarth = Add("BlueEarth", null, 100, 50, 50);
		blueEarth.AddComponent<EarthController>();
		// Both earths share one position; only the white one starts active.
		blueEarth.SetActive(false);
		GameObject blackBars = Add("BlackBars");
		blackBars.AddComponent<BlackBarController>();
		GameObject credits = Add("Credits", null, 545, -300, 2678);
		GameObject endingDate = Add("EndingDate", credits);
		endingDate.AddComponent<GUIText>();
		endingDate.AddComponent<EndingDateController>();
		// Inactive, so EndingDate below it gets no Start or Update until Credits is turned on.
		credits.SetActive(false);
		GameObject blackScreen = Add("BlackScreen");
		blackScreen.AddComponent<GUITexture>().enabled = false;
		blackScreen.AddComponent<FullScreenBlackLayer>();

		EndingPortal portal = Add("Portal", null, 60, 5, 0).AddComponent<EndingPortal>();
		portal.aimObj = whiteEarth;
		portal.travelTime = 4f;
		portal.mainCamera = mainCamera;
		portal.endPosition = Add("EndPosition", null, 100, 50, 0);
		portal.blueEarth = blueEarth;
		portal.whiteEarth = whiteEarth;
		portal.blackBar = new[] { Add("BlackBarUpper", blackBars), Add("BlackBarLower", blackBars) };
		foreach (GameObject bar in portal.blackBar) {
			bar.AddComponent<GUITexture>().enabled = false;
		}
		// endTextGUIArr is an empty array, not null.
		portal.timeGUIArr = new[] { timeText };
		portal.endTextGUIArr = new GameObject[0];
		portal.drawMeshObj = drawMeshObj;
		portal.creditObj = credits;
		portal.blackScreen = blackScreen.guiTexture;

		Add("IdleStarter").AddComponent<IdleStarterController>();
	}

	/// <summary>
	/// Enum.Parse throws unless the name is an ElementType member; the progress counter is that
	/// member's value plus one, so the first member gives 1.
	/// </summary>
	static void Item (string name, float x, bool isCheckPoint) {
		GameObject item = Add(name, null, x, 5, 0);
		item.AddComponent<BoxCollider>();
		AimObjController aim = item.AddComponent<AimObjController>();
		aim.currElementType = System.Enum.Parse<AimObjController.ElementType>(name);
		aim.isCheckPoint = isCheckPoint;
		aim.thisProgressCounter = (int)aim.currElementType + 1;
		aim.rotationSpeed = new Vector3(0, 90, 0);
		Add("MainSphere", item).AddComponent<MeshRenderer>();
	}

	/// <summary>
	/// The parent is set before localPosition, so x, y, z are relative to it; since the stub
	/// Transform ignores rotation, AimPoint's (0, 5, 0) under the destroyer at (25, 0, 0) lands at
	/// (25, 5, 0).
	/// </summary>
	static GameObject Add (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		GameObject obj = new GameObject(name);
		if (parent != null) {
			obj.transform.parent = parent.transform;
		}
		obj.transform.localPosition = new Vector3(x, y, z);
		return obj;
	}
}
