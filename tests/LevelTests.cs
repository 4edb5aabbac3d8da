/*
 * Drives the level's gameplay scripts through scenes built in code. Each test creates the objects
 * a script looks up by name, then moves simulated time forward with Frames or Engine.Step. It
 * injects touches, arrow keys and collision or trigger messages by hand. Level builds the shared
 * character scene and sends it floor contacts before returning, and Press holds a touch for
 * exactly one 0.1 s step. The assertions pin down the speeds, jump velocities, scene names and
 * timings the gameplay code must keep.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest {
	/// <summary>A level scene standing on its floor: camera, touch arrows, Game, the character and its animator.</summary>
	static Game Level() {
		Make<Camera>("Main Camera");
		// The arrows sit at x = ±5 and y = 5, and the tests press at these same points, so a touch
		// at (5, 0) is the right arrow.
		Make<Collider>("arrowleft").transform.position = new Vector3(-5, 0, 0);
		Make<Collider>("arrowright").transform.position = new Vector3(5, 0, 0);
		Make<Collider>("arrowup").transform.position = new Vector3(0, 5, 0);
		Game game = Make<Game>("Game");
		game.Char = Make<Rigidbody>("Char").gameObject;
		game.Char.AddComponent<CharController>();
		game.manchar = Make<Animator>("manchar").gameObject;
		game.manchar.AddComponent<CharAnimController>();
		// Pause_mc starts hidden so the pause test can see pausebtn switch it on.
		game.Pause_mc = new GameObject("Pause_mc");
		game.Pause_mc.SetActive(false);
		// One frame lets the components start before any collision reaches them.
		Frames(0.1f);
		// Both Enter and Stay with a Base-tagged object are sent so every test begins with the
		// character standing on a floor.
		Hit(game.Char, "OnCollisionEnter", "Base");
		Hit(game.Char, "OnCollisionStay", "Base");
		return game;
	}

	/// <summary>
	/// Builds a new object whose name and tag are both set to tag, so a script that checks either
	/// one sees the same value.
	/// </summary>
	static void Hit(GameObject who, string message, string tag) {
		who.SendMessage(message, new Collision(new GameObject(tag) { tag = tag }));
	}

	/// <summary>One frame with one finger on the screen.</summary>
	static void Press(TouchPhase phase, float x, float y) {
		// Only one touch exists for this step, at depth 0.
		Input.touches = new[] { new Touch { phase = phase, position = new Vector3(x, y, 0) } };
		Engine.Step(0.1f);
		// Clearing the touches after the step stops the finger from carrying into later Frames
		// calls.
		Input.touches = new Touch[0];
	}

	[Fact]
	public void TouchesWalkTurnJumpAndIdleTheCharacter() {
		Game game = Level();
		Animator anim = game.manchar.GetComponent<Animator>();
		// One 0.1 s frame on the right arrow is expected to move the character 0.2 right and set
		// _walk.
		Press(TouchPhase.Stationary, 5, 0);
		Assert.Equal(0.2f, game.Char.transform.position.x, 3);
		Assert.True(anim.GetBool("_walk"));
		// A touch slightly off the left arrow still counts: two left frames take x from 0.2 to
		// -0.2 and turn the model to 180 degrees.
		Press(TouchPhase.Stationary, -5.4f, 0.4f);
		Press(TouchPhase.Stationary, -5, 0);
		Assert.Equal(-0.2f, game.Char.transform.position.x, 3);
		Assert.Equal(180f, game.manchar.transform.rotation.eulerAngles.y);
		// A tap on the right arrow and then on the up arrow gives an upward velocity of 220.
		Press(TouchPhase.Began, 5, 0);
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(220f, game.Char.rigidbody.velocity.y);
		Assert.True(anim.GetBool("_jump"));
		// Walking in the air keeps _jump set but still turns the model back to 0 degrees.
		Press(TouchPhase.Stationary, 5, 0);
		Assert.True(anim.GetBool("_jump"));
		Assert.Equal(0f, game.manchar.transform.rotation.eulerAngles.y);
		// Lifting the finger anywhere sets _idle.
		Press(TouchPhase.Ended, 0, 0);
		Assert.True(anim.GetBool("_idle"));
	}

	[Fact]
	public void ASpringBoostsOnceUntilTheCharacterLandsAndCollisionsKeepTheJumpState() {
		Game game = Level();
		Rigidbody body = game.Char.rigidbody;
		// A spring contact followed by springJump makes the next up tap give 400. Velocity builds
		// up across taps: after landing on Base, one tap adds 220 to reach 620.
		Hit(game.Char, "OnCollisionEnter", "Spring");
		game.springJump();
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(400f, body.velocity.y);
		Hit(game.Char, "OnCollisionEnter", "Base");
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(620f, body.velocity.y);
		// Neither of the next two taps changes the 620: the one after leaving Base and the one
		// made while touching holderbtn and SideWalls.
		Hit(game.Char, "OnCollisionExit", "Base");
		Press(TouchPhase.Began, 0, 5);
		Hit(game.Char, "OnCollisionStay", "holderbtn");
		Hit(game.Char, "OnCollisionEnter", "SideWalls");
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(620f, body.velocity.y);
		Hit(game.Char, "OnCollisionExit", "SideWalls");
		// Only after leaving SideWalls does a tap add another 220, reaching 840.
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(840f, body.velocity.y);
	}

	[Fact]
	public void PauseStopsTimeAndInputCloseResumesAndResetReloadsTheLevel() {
		Game game = Level();
		Tap("pausebtn");
		Assert.True(game.Pause_mc.activeSelf);
		// Pausing sets timeScale to 0, and the jump tap that follows leaves the velocity at 0.
		Assert.Equal(0f, Time.timeScale);
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(0f, game.Char.rigidbody.velocity.y);
		Tap("closepause");
		Assert.False(game.Pause_mc.activeSelf);
		Press(TouchPhase.Began, 0, 5);
		Assert.Equal(220f, game.Char.rigidbody.velocity.y);
		// With world 2 and level index 3, reset is expected to load level13_u, that is (2 - 1) *
		// 10 + 3. The same rule gives level14_u for index 4.
		SelectWorld.SEL_WORLD = 2;
		SelectWorld.LVL_inum = 3;
		Tap("pausebtn");
		Tap("resetbtn");
		Assert.Equal("level13_u", Application.loadedLevelName);
		Assert.Equal(1f, Time.timeScale);
		// With Pause_mc cleared, resetbtn must still load the level.
		game.Pause_mc = null;
		SelectWorld.LVL_inum = 4;
		Tap("resetbtn");
		Assert.Equal("level14_u", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(4, 3.5f, "levelcomplete")]
	[InlineData(30, 2f, "gamewin")]
	public void DeathPlaysTheEffectThenLeavesAfterTheLevelsDelay(int level, float delay, string scene) {
		// CURRENT_LEVEL is set before Level() so the scene starts on the level under test.
		SelectWorld.CURRENT_LEVEL = level;
		Game game = Level();
		PlayEffect effect = Make<PlayEffect>("PlayEffect");
		// The effect for level n is stored at index n - 1, so level 30 uses the last of the 30
		// slots.
		effect.dieeffects = new GameObject[30];
		effect.dieeffects[level - 1] = new GameObject("blood");
		effect.dieeffects[level - 1].SetActive(false);
		Menusounds sounds = Make<AudioSource>("sounds").gameObject.AddComponent<Menusounds>();
		sounds.die1 = new AudioClip();
		Frames(0.1f);
		// One deadpoint contact sets _dead1, plays the die clip and shows that level's effect.
		Hit(game.Char, "OnCollisionEnter", "deadpoint");
		Assert.True(game.manchar.GetComponent<Animator>().GetBool("_dead1"));
		Assert.True(sounds.audio.isPlaying);
		Assert.True(effect.dieeffects[level - 1].activeSelf);
		// After death the jump tap and pausebtn are ignored: velocity stays 0 and timeScale stays
		// 1.
		Press(TouchPhase.Began, 0, 5);
		Tap("pausebtn");
		Assert.Equal(0f, game.Char.rigidbody.velocity.y);
		Assert.Equal(1f, Time.timeScale);
		// Counting the 0.1 s Press, nothing has loaded delay - 0.1 s after death, and the scene
		// has loaded by delay + 0.2 s. That is 3.5 s to levelcomplete at level 4 and 2 s to
		// gamewin at level 30.
		Frames(delay - 0.2f);
		Assert.Equal("", Application.loadedLevelName);
		Frames(0.3f);
		Assert.Equal(scene, Application.loadedLevelName);
	}

	[Fact]
	public void LevelCompleteUnlocksTheNextLevelAndMovesOn() {
		// Finishing level 10 while 10 is the highest unlocked level stores 11 under
		// UNLOCK_LEVELNUM in PlayerPrefs.
		SelectWorld.UNLOCK_LEVELNUM = SelectWorld.CURRENT_LEVEL = SelectWorld.LVL_inum = 10;
		SelectWorld.SEL_WORLD = 1;
		Make<LevelComplete>("levelcomplete");
		Frames(0.1f);
		Assert.Equal(11, PlayerPrefs.GetInt("UNLOCK_LEVELNUM"));
		// nextlevel after level 10 moves to world 2, index 1, and loads level11_u.
		Tap("nextlevel");
		Assert.Equal("level11_u", Application.loadedLevelName);
		Assert.Equal(11, SelectWorld.CURRENT_LEVEL);
		Assert.Equal(2, SelectWorld.SEL_WORLD);
		Assert.Equal(1, SelectWorld.LVL_inum);
		// Completing an earlier level, here 3, leaves the unlock count at 11.
		SelectWorld.CURRENT_LEVEL = 3;
		Make<LevelComplete>("levelcomplete");
		Frames(0.1f);
		Assert.Equal(11, SelectWorld.UNLOCK_LEVELNUM);
		foreach (string button in new[] { "nextlevelwin", "backtomenu" }) {
			// timeScale and the scene name are reset before each tap so each button is checked on
			// its own.
			Time.timeScale = 0;
			Application.loadedLevelName = "";
			Tap(button);
			Assert.Equal("Menu", Application.loadedLevelName);
			Assert.Equal(1f, Time.timeScale);
		}
	}

	[Fact]
	public void ArrowKeysWalkTurnAndRiseUnlessAWallBlocksTheJump() {
		// charCount starts at 3 so the test can see whether a jump changes it.
		CharMove move = Make<CharMove>("Char");
		move.manchar = new GameObject("manchar");
		move.Charactor = move.manchar.AddComponent<Animator>();
		move.Charactor.SetInteger("charCount", 3);
		// With both arrows held, the left one wins for this frame: x goes to -0.2 and the model
		// faces 270 degrees.
		Input.keys.Add(KeyCode.LeftArrow);
		Input.keys.Add(KeyCode.RightArrow);
		Frames(0.1f);
		Assert.Equal(-0.2f, move.transform.position.x, 3);
		Assert.Equal(270f, move.manchar.transform.rotation.eulerAngles.y);
		Input.keys.Clear();
		Input.keys.Add(KeyCode.RightArrow);
		Input.keys.Add(KeyCode.UpArrow);
		// While touching SideHitR, holding right and up moves x from -0.2 to 0 and faces 90
		// degrees, but y and charCount stay the same.
		GameObject wall = new GameObject("SideHitR");
		move.gameObject.SendMessage("OnCollisionEnter", new Collision(wall));
		Frames(0.1f);
		Assert.Equal(0f, move.transform.position.x, 3);
		Assert.Equal(90f, move.manchar.transform.rotation.eulerAngles.y);
		Assert.Equal(0f, move.transform.position.y);
		Assert.Equal(3, move.Charactor.GetInteger("charCount"));
		// Leaving the wall puts x back at -0.2 at once, before any frame runs.
		move.gameObject.SendMessage("OnCollisionExit", new Collision(wall));
		Assert.Equal(-0.2f, move.transform.position.x, 3);
		// With the wall gone, one 0.1 s frame raises y by 0.4 and sets charCount to 0.
		Frames(0.1f);
		Assert.Equal(0.4f, move.transform.position.y, 3);
		Assert.Equal(0, move.Charactor.GetInteger("charCount"));
	}

	[Fact]
	public void DoorOpensForItsOwnHitterMovingOrFadingItsObject() {
		DoorAnim door = Make<DoorAnim>("door");
		door.selHit = HitMode.human;
		door.selectMode = ObjMode.DirectionMove;
		door.selectDir = Direction.horiz;
		door.moveval = 3;
		door.ChangingObj = Make<Renderer>("gate").gameObject;
		door.greenlight = new GameObject("green");
		door.redlight = new GameObject("red");
		// Only the collider named Char counts as the human hitter; ball is the other hitter.
		Collider man = Make<Collider>("Char"), ball = Make<Collider>("ball");
		Frames(0.1f);
		Assert.False(door.greenlight.activeSelf);
		// In human mode a ball entering leaves the lights as they are.
		door.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(0.1f);
		Assert.False(door.greenlight.activeSelf);
		// When Char enters, the green light comes on, the red light goes off and the gate slides
		// moveval = 3 along local x.
		door.gameObject.SendMessage("OnTriggerEnter", man);
		Frames(0.1f);
		Assert.True(door.greenlight.activeSelf);
		Assert.False(door.redlight.activeSelf);
		Assert.Equal(3f, door.ChangingObj.transform.localPosition.x);
		// After switching to ball and fade, Char is ignored and the ball fades the gate to alpha 0
		// and deactivates it.
		door.selHit = HitMode.ball;
		door.selectMode = ObjMode.Fadeit;
		door.alphaval = 0;
		door.gameObject.SendMessage("OnTriggerEnter", man);
		Frames(0.1f);
		Assert.True(door.ChangingObj.activeSelf);
		door.gameObject.SendMessage("OnTriggerEnter", ball);
		Frames(0.1f);
		Assert.Equal(0f, door.ChangingObj.GetComponent<Renderer>().material.color.a);
		Assert.False(door.ChangingObj.activeSelf);
	}

	/// <summary>
	/// Every plate moves its object 4 units or fades it to alpha 0, with a delaytime of 0.5 s; the
	/// tests below choose only the mode and axis.
	/// </summary>
	static ButtonHolders Plate(ObjMode1 mode, Directions direction) {
		ButtonHolders plate = Make<ButtonHolders>("plate");
		plate.selectMode = mode;
		plate.selectDir = direction;
		plate.movepos = 4;
		plate.alphaval = 0;
		plate.delaytime = 0.5f;
		plate.ChangingObj = Make<Renderer>("platform").gameObject;
		plate.greenlight = new GameObject("green");
		plate.redlight = new GameObject("red");
		Frames(0.1f);
		return plate;
	}

	/// <summary>
	/// Name and tag are set separately because the plate's hitters are Char, tagged Char, and a box
	/// tagged holderbtn.
	/// </summary>
	static Collider Presser(string name, string tag) {
		Collider presser = Make<Collider>(name);
		presser.gameObject.tag = tag;
		return presser;
	}

	[Fact]
	public void PressurePlateHoldsItsObjectUntilCharAndBoxHaveBothLeft() {
		ButtonHolders plate = Plate(ObjMode1.DirectionMoveing, Directions.horiz);
		Collider man = Presser("Char", "Char"), box = Presser("box", "holderbtn");
		plate.gameObject.SendMessage("OnTriggerEnter", man);
		plate.gameObject.SendMessage("OnTriggerEnter", box);
		// With both on the plate, 1.7 s is enough for the platform to reach x = 4.
		Frames(1.7f);
		Assert.Equal(4f, plate.ChangingObj.transform.localPosition.x, 3);
		Assert.True(plate.greenlight.activeSelf);
		// While the box stays, the platform holds at 4 after Char leaves.
		plate.gameObject.SendMessage("OnTriggerExit", man);
		Frames(1.7f);
		Assert.Equal(4f, plate.ChangingObj.transform.localPosition.x, 3);
		// Once both have left, the platform returns to 0 within 1.7 s, the green light goes off
		// and the red light comes on.
		plate.gameObject.SendMessage("OnTriggerExit", box);
		Frames(1.7f);
		Assert.Equal(0f, plate.ChangingObj.transform.localPosition.x, 3);
		Assert.False(plate.greenlight.activeSelf);
		Assert.True(plate.redlight.activeSelf);
	}

	[Fact]
	public void PressurePlateLoopsOrFadesItsObject() {
		ButtonHolders plate = Plate(ObjMode1.DirectionMoveing, Directions.verti);
		plate.isloop = true;
		Collider man = Presser("Char", "Char");
		plate.gameObject.SendMessage("OnTriggerEnter", man);
		// A looping vertical plate reaches y = 4 at 1.5 s and is already back at 2 half a second
		// later.
		Frames(1.5f);
		Assert.Equal(4f, plate.ChangingObj.transform.localPosition.y, 3);
		Frames(0.5f);
		Assert.Equal(2f, plate.ChangingObj.transform.localPosition.y, 3);
		plate.gameObject.SendMessage("OnTriggerExit", man);
		// After Char leaves, 2.5 s brings the platform to rest at 0.
		Frames(2.5f);
		Assert.Equal(0f, plate.ChangingObj.transform.localPosition.y, 3);
		plate.selectMode = ObjMode1.Fadeing;
		plate.gameObject.SendMessage("OnTriggerEnter", man);
		// In fade mode the object is inactive 0.6 s after Char enters.
		Frames(0.6f);
		Assert.False(plate.ChangingObj.activeSelf);
		// Leaving reactivates it at once, and 0.2 s later its alpha is back to 1.
		plate.gameObject.SendMessage("OnTriggerExit", man);
		Assert.True(plate.ChangingObj.activeSelf);
		Frames(0.2f);
		Assert.Equal(1f, plate.ChangingObj.GetComponent<Renderer>().material.color.a, 3);
	}

	[Fact]
	public void FallingBrickFallsAtNineTenthsOfASecondAndIsGoneWhenItsFadeEnds() {
		FallingBricks brick = Make<Renderer>("brick").gameObject.AddComponent<FallingBricks>();
		Rigidbody body = brick.gameObject.AddComponent<Rigidbody>();
		body.isKinematic = true;
		Frames(0.1f);
		// A contact with anything but Char leaves the brick kinematic.
		brick.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("box")));
		Frames(1);
		Assert.True(body.isKinematic);
		brick.gameObject.SendMessage("OnCollisionEnter", new Collision(new GameObject("Char")));
		// After Char touches it, the brick is still held at 0.8 s and falls by 1.0 s, with its
		// alpha already at 0.5.
		Frames(0.8f);
		Assert.True(body.isKinematic);
		Frames(0.2f);
		Assert.False(body.isKinematic);
		Assert.Equal(0.5f, brick.GetComponent<Renderer>().material.color.a, 3);
		// The brick is still active at 1.9 s and gone by 2.1 s.
		Frames(0.9f);
		Assert.True(brick.gameObject.activeSelf);
		Frames(0.2f);
		Assert.False(brick.gameObject.activeSelf);
	}

	[Fact]
	public void MovingPlatformCarriesTheCharacterUntilItLeaves() {
		MovingPlatform platform = Make<MovingPlatform>("platform");
		GameObject man = new GameObject("Char"), box = new GameObject("box");
		man.transform.position = new Vector3(1, 1, 0);
		Frames(0.1f);
		// Only Char is carried, so the box stays without a parent.
		platform.gameObject.SendMessage("OnCollisionStay", new Collision(box));
		platform.gameObject.SendMessage("OnCollisionStay", new Collision(man));
		Assert.Null(box.transform.parent);
		// Carried by the platform, the character moves with it from x = 1 to 1 + 3 = 4.
		platform.transform.position = new Vector3(3, 0, 0);
		Assert.Equal(4f, man.transform.position.x);
		// Once Char leaves, it is unparented and keeps x = 4 when the platform moves back.
		platform.gameObject.SendMessage("OnCollisionExit", new Collision(man));
		Assert.Null(man.transform.parent);
		platform.transform.position = new Vector3(0, 0, 0);
		Assert.Equal(4f, man.transform.position.x);
	}
}
