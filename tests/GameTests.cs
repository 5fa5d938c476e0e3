/*
 * Plays the example scene through the stub engine and checks the game's behaviour. Each test gets
 * a fresh scene from the constructor, already stepped once, then drives it with 0.02 s steps, key
 * presses, mouse strokes and trigger messages sent straight to objects, and reads back transforms,
 * components, sounds and globals. The engine and the game keep static state, hence the assembly
 * attribute below.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// The stand-in engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests {

	/// <summary>
	/// One step runs every Start, so PlayerProperty has its respawn point and bar origin, and
	/// Time.time is 0.02 when a test begins.
	/// </summary>
	public GameTests () {
		Scene.Build();
		Frames(1);
	}

	static void Frames (int count) {
		for (int i = 0; i < count; i++) {
			Engine.Step(0.02f);
		}
	}

	static GameObject Find (string name) { return Engine.Find(name); }
	static PlayerProperty Property { get { return PlayerProperty.playerProperty; } }
	static bool Playing (string sound) { return Find(sound).audio.isPlaying; }
	static Transform[] Blocks () { return Find("BlockContainer").transform.Cast<Transform>().ToArray(); }

	/// <summary>
	/// Mimics a trigger event by sending the message with the other object's collider, Ball by
	/// default; it reaches only active objects.
	/// </summary>
	static void Send (string trigger, string message, string other = "Ball") {
		Find(trigger).SendMessage(message, Find(other).GetComponent<Collider>());
	}

	/// <summary>
	/// The key is down for exactly one step, so GetKeyDown is true in that step only.
	/// </summary>
	static void Press (KeyCode key) {
		Input.SetKey(key, true);
		Frames(1);
		Input.SetKey(key, false);
	}

	// Screen x 960 is world x 0 on the draw plane; 31 pixels are about one unit.
	static void Stroke (params float[] points) {
		Input.mousePosition = new Vector3(points[0], points[1], 0);
		Input.SetKey(KeyCode.Mouse0, true);
		// Points are x, y pairs, one step each; the button goes down before the first and comes up
		// after the last with no step between, so whatever happens on release waits for the next
		// step.
		for (int i = 0; i < points.Length; i += 2) {
			Input.mousePosition = new Vector3(points[i], points[i + 1], 0);
			Frames(1);
		}
		Input.SetKey(KeyCode.Mouse0, false);
	}

	[Fact]
	public void DrawingLaysBlocksThatGoAfterFiveSeconds () {
		Stroke(960, 540, 1160, 540);
		GameObject block = Blocks().Single().gameObject;
		Mesh mesh = block.GetComponent<MeshFilter>().mesh;
		Assert.Equal("GeneratedMesh", block.tag);
		Assert.Equal(8, mesh.vertices.Length);
		Assert.Equal(36, mesh.triangles.Length);
		Assert.Equal(new Vector3(0, 0.5f, 2), mesh.vertices[4]);
		Assert.Equal("BlockPhysicMaterial", block.GetComponent<MeshCollider>().material.name);
		// With the constructor's step and the stroke's two, this brings the clock to 255 steps,
		// 5.10 s.
		Frames(252);
		Assert.Empty(Blocks());

		PlayerController.playerController.enablePlayerControl = false;
		// One step lets PlayerController.Update switch to NoControl before the stroke.
		Frames(1);
		Stroke(960, 540, 1160, 540);
		Assert.Empty(Blocks());
	}

	[Fact]
	public void DrawingLaysABlockOnATurnOrPastTheDetail () {
		Stroke(960, 540, 980, 540);
		Assert.Empty(Blocks());
		Stroke(960, 540, 1160, 540, 1160, 560);
		Assert.Equal(2, Blocks().Length);
	}

	[Fact]
	public void CollectingAnItemCountsOnce () {
		// After 100 steps the clock holds 2.00 s, so the 1.00 expected below is a second less
		// after collecting.
		Frames(99);
		float barX = Find("ProgressBar").transform.position.x;
		Property.curBallHealth = 1.5f;
		Send("Methane", "OnTriggerEnter");
		// The second enter must change nothing: health goes from 1.5 to 2.5 and the bar moves one
		// unit, once.
		Send("Methane", "OnTriggerEnter");
		Assert.Equal(barX + 1, Find("ProgressBar").transform.position.x, 3);
		Assert.Equal("Elements1", Find("ElementsDisplay").renderer.material.name);
		Assert.True(Playing("PowerUpSound"));
		Assert.Equal(new Vector3(10, 5, 0), Property.respawnPosition);
		Assert.Equal(2.5f, Property.curBallHealth);
		Assert.Equal(1f, Property.gameTime, 3);

		Send("Ammonia", "OnTriggerEnter");
		Assert.Equal(new Vector3(10, 5, 0), Property.respawnPosition);
		// Ammonia would bring health to 3.5, so the expected 3 is the default total acting as a
		// cap.
		Assert.Equal(3f, Property.curBallHealth);
		Assert.Equal("Elements2", Find("ElementsDisplay").renderer.material.name);
		Send("Ammonia", "OnTriggerEnter");
		Assert.Equal("Elements2", Find("ElementsDisplay").renderer.material.name);

		Frames(5);
		// The collected item is expected to leave x 10 within five steps and be destroyed within a
		// hundred more, when Engine.Find gives null.
		Assert.InRange(Find("Methane").transform.position.x, 0.2f, 9.9f);
		Frames(100);
		Assert.Null(Find("Methane"));
	}

	[Fact]
	public void DestroyerRespawnsTheBall () {
		GameObject ball = Find("Ball");
		ball.transform.position = new Vector3(15, -5, 0);
		ball.rigidbody.velocity = new Vector3(3, 0, 0);
		Send("DestoryerTrigger", "OnTriggerEnter");
		Assert.Equal(new Vector3(0, 5, 0), ball.transform.position);
		Assert.Equal(Vector3.zero, ball.rigidbody.velocity);
		Assert.True(Playing("DeathSound"));
		// One step gives 0.02 s, so the expected 5.02 is five seconds added for the death.
		Assert.Equal(5.02f, Property.gameTime, 3);
	}

	[Fact]
	public void FloatingDestroyerGoesToItsAimPointAndBack () {
		Transform trigger = Find("DestoryerTrigger").transform;
		// 75 steps are 1.5 s; with travelTime 2 s, the expected 3.75 is three quarters of the 5
		// units to AimPoint, 100 steps reach it, and 175 steps, 3.5 s, are 1.25 on the way back.
		Frames(74);
		Assert.Equal(3.75, trigger.position.y, 0.05);
		Frames(25);
		Assert.Equal(5, trigger.position.y, 0.05);
		Frames(75);
		Assert.Equal(1.25, trigger.position.y, 0.05);
		Assert.Equal(25f, trigger.position.x, 3);
	}

	[Fact]
	public void BoosterPushesAlongItsRight () {
		Assert.False(Find("Booster").renderer.enabled);
		Assert.False(Find("Direction").renderer.enabled);
		Send("Booster", "OnTriggerEnter");
		Vector3 velocity = Find("Ball").rigidbody.velocity;
		// The booster's right at 45 degrees is about (0.707, 0.707, 0); 1.414 on each axis means a
		// speed of 2 along it.
		Assert.Equal(1.414f, velocity.x, 2);
		Assert.Equal(1.414f, velocity.y, 2);
		Assert.True(Playing("BoosterSound"));
		Assert.False(PlayerController.playerController.enablePlayerControl);
	}

	[Fact]
	public void TiltedFloorTurnsTheRig () {
		Send("BallSensor", "OnTriggerEnter", "Floor");
		Assert.Equal("InactiveLevelFloor", Find("Floor").tag);
		Frames(1);
		Assert.Equal(PlayerController.ControlType.NoControl, PlayerController.playerController.curControlType);
		Frames(20);
		Assert.Equal(20f, Find("PlayerController").transform.eulerAngles.z, 3);
		Assert.Equal(PlayerController.ControlType.DrawControl, PlayerController.playerController.curControlType);
		Send("BallSensor", "OnTriggerExit", "Floor");
		Assert.Equal("ActiveLevelFloor", Find("Floor").tag);

		Frames(140);
		Assert.Equal(0.4f, Find("Ball").rigidbody.velocity.x, 3);
	}

	[Fact]
	public void MovingBallIsNotPushed () {
		for (int i = 0; i < 200; i++) {
			// Moving the ball a unit each step, 50 units per second, must not earn a push.
			Find("Ball").transform.position = new Vector3(i, 5, 0);
			Frames(1);
		}
		Assert.Equal(Vector3.zero, Find("Ball").rigidbody.velocity);
	}

	[Fact]
	public void BreakableWallFallsApartOnce () {
		Send("WallTrigger", "OnTriggerEnter");
		Rigidbody[] bricks = Find("Wall").GetComponentsInChildren<Rigidbody>();
		Assert.Equal(3, bricks.Length);
		Assert.All(bricks, b => Assert.Equal(RigidbodyConstraints.None, b.constraints));
		Assert.True(Playing("BreakWallSound"));
		// The trigger is turned off, and SendMessage skips inactive objects, so it cannot fire
		// twice.
		Assert.False(Find("WallTrigger").activeInHierarchy);
	}

	[Fact]
	public void BlockCleanerRemovesGeneratedBlocksOnly () {
		Stroke(960, 540, 1160, 540);
		// First a block's collider, then the ball's; the one step lets the delayed Destroy run
		// before checking.
		Send("BlockCleaner", "OnTriggerStay", Blocks()[0].name);
		Send("BlockCleaner", "OnTriggerStay");
		Frames(1);
		Assert.Empty(Blocks());
		Assert.NotNull(Find("Ball"));
	}

	[Fact]
	public void EscapePausesAndResumes () {
		Press(KeyCode.Escape);
		// The extra step lets the pause take hold; with timeScale 0 each step adds no time.
		Frames(1);
		float time = Property.gameTime;
		Assert.Equal(Global.GameStatus.Paused, Global.gameStatus);
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal(0.1f, AudioListener.volume);
		Assert.True(Find("PauseScreen").activeInHierarchy);
		Assert.False(Find("GUICamera").camera.enabled);
		Frames(10);
		Assert.Equal(time, Property.gameTime);

		Press(KeyCode.Escape);
		Frames(1);
		Assert.Equal(Global.GameStatus.InGame, Global.gameStatus);
		Assert.Equal(1f, AudioListener.volume);
		Assert.False(Find("PauseScreen").activeInHierarchy);
		Assert.True(Find("GUICamera").camera.enabled);
		Assert.True(Property.gameTime > time);
	}

	[Fact]
	public void PortalPlaysTheEndingAndLoadsTheOpening () {
		// Counting the press, the checks fall after 1, 101, 501, 1401, 2401 and 2431 steps from
		// the portal, 0.02 s apart while timeScale is 1.
		Send("Portal", "OnTriggerEnter");
		Press(KeyCode.Escape);
		Assert.Equal(Global.GameStatus.Ending, Global.gameStatus);
		Assert.False(Find("Pause").GetComponent<GamePauseController>().enabled);
		Assert.True(Playing("PortalSound") && Playing("EndingSound"));
		Assert.False(Find("TimeText").guiText.enabled);
		Assert.False(Find("DrawMesh").activeInHierarchy);
		Frames(100);
		Assert.True(Find("BlackBarUpper").guiTexture.enabled);
		Assert.Equal(Color.black, Find("BlackBarLower").guiTexture.color);
		Assert.False(Playing("BGM"));
		Frames(400);
		Assert.True(Find("BlueEarth").activeInHierarchy);
		Assert.False(Find("WhiteEarth").activeInHierarchy || Find("Ball").activeInHierarchy);
		Assert.Equal(new Vector3(100, 50, 50), Find("Ball").transform.position);
		Frames(900);
		Assert.True(Find("Credits").activeInHierarchy);
		Assert.Equal(new Vector3(100, 50, 0), Find("PlayerController").transform.position);
		Frames(1000);
		Assert.True(Find("BlackScreen").guiTexture.enabled);
		Assert.Null(Application.loadedLevelName);
		Frames(30);
		Assert.Equal("OpeningScene", Application.loadedLevelName);
	}

	[Fact]
	public void SpaceOnTheIdleScreenLoadsTheOpening () {
		Press(KeyCode.Space);
		Assert.Equal("OpeningScene", Application.loadedLevelName);
	}

	[Fact]
	public void LayoutFollowsTheScreen () {
		// Each black bar is a tenth of the screen height: 108 of 1080 at y 540 - 108 = 432, and 72
		// of 720 after the resize.
		Assert.Equal(new Rect(-960, 432, 1920, 108), Find("BlackBarUpper").guiTexture.pixelInset);
		Assert.Equal(new Rect(-960, -540, 1920, 1080), Find("BlackScreen").guiTexture.pixelInset);
		Vector3 corner = Find("ElementsDisplay").transform.position;
		Assert.Equal(-29.51f, corner.x, 2);
		Assert.Equal(16.2f, corner.y, 2);
		Assert.Equal(25.02f, Find("ProgressBar").transform.position.x, 2);
		Screen.width = 1280;
		Screen.height = 720;
		Frames(1);
		Assert.Equal(new Rect(-640, -360, 1280, 72), Find("BlackBarLower").guiTexture.pixelInset);
	}

	[Fact]
	public void EarthTurnsAndTheEndingDateShowsToday () {
		Find("Credits").SetActiveRecursively(true);
		// 51 steps are 1.02 s, and the expected 20.4 degrees is 20 per second over that time.
		Frames(50);
		Assert.Equal(20.4, Find("WhiteEarth").transform.eulerAngles.z, 0.05);
		Assert.InRange(DateTime.Parse(Find("EndingDate").guiText.text), DateTime.Now.AddSeconds(-5), DateTime.Now);
	}
}
