/*
 * Drives each game component through a scene rebuilt for every test: the constructor loads
 * "Level", sends console output to a log and makes a fresh tagged player and gameController. Each
 * test then builds its own objects, sends trigger messages directly as the physics would and steps
 * time with Engine.Frame. Asserts check effects right after a call and again after a frame, since
 * destruction and some changes land only then. Parallel runs are turned off for the whole assembly
 * because Application, Time, Input, Console and Engine are static and shared by every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of the game, then the rules they rest on.
public class GameTests
{
	/// <summary>
	/// Collects all console output; tests search it for the chosen event's name or compare it
	/// whole.
	/// </summary>
	StringWriter log = new StringWriter();
	gameController game;
	GameObject player;
	Collider body;

	public GameTests ()
	{
		// Loading a level removes the objects already in the scene, as MenuLoadsSceneAndQuits
		// checks for the player, so no earlier test's objects get frames here.
		Application.LoadLevel("Level");
		Console.SetOut(log);
		// At 1/60 s a frame, a fade of one unit per second moves volume by 1/60 each frame, which
		// the music test checks.
		Time.deltaTime = 1f / 60;
		Input.axes.Clear();
		Input.keys.Clear();
		player = new GameObject("Player") { tag = "Player" };
		body = player.AddComponent<Collider>();
		game = new GameObject("gameController").AddComponent<gameController>();
	}

	static GameObject Place (string name, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	static void Frames (int count)
	{
		for (int i = 0; i < count; i++)
			Engine.Frame();
	}

	/// <summary>
	/// Sends OnTriggerEnter with the player's collider, as when the player walks into the trigger.
	/// </summary>
	void Enter (Component trigger)
	{
		trigger.gameObject.SendMessage("OnTriggerEnter", body);
	}

	[Fact]
	public void MenuLoadsSceneAndQuits ()
	{
		ChangeScene menu = new GameObject("Menu").AddComponent<ChangeScene>();
		menu.ChangeToScene("Forest");
		Assert.Equal("Forest", Application.loadedLevelName);
		// A destroyed object converts to false, so this checks that changing scene removed the
		// player.
		Assert.False(player);
		menu.QuitGame();
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void TerrainChoiceDestroysItsObjectsOncePerEntrySkippingNullSlots ()
	{
		Event_1 trigger = new GameObject("Hole").AddComponent<Event_1>();
		trigger.TerrainType = Event1.Hole;
		GameObject plain = new GameObject("Plain"), later = new GameObject("Later");
		// Null slots at both ends check that the loop skips them; plain is still alive straight
		// after Enter and is gone only after a frame.
		trigger.ObjectsToDestroy = new GameObject[] { null, plain, null };
		Enter(trigger);
		Assert.True(game.ArrayEvent1[2] && plain);
		Assert.Contains("Hole", log.ToString());
		Frames(1);
		Assert.False(plain);
		// Filling a slot after entry shows objects are destroyed on entry and not every frame:
		// later survives a frame and goes only after a second Enter.
		trigger.ObjectsToDestroy[0] = later;
		Frames(1);
		Assert.True(later);
		Enter(trigger);
		Frames(1);
		Assert.False(later);
	}

	[Fact]
	public void UniverseChoiceReplacesTheMap ()
	{
		Event_2 trigger = new GameObject("Ice").AddComponent<Event_2>();
		trigger.universeType = Event2.Ice;
		trigger.son = player.AddComponent<AudioSource>().gameObject;
		trigger.parent = Place("Old map", 4, 5);
		trigger.parent.transform.rotation = Quaternion.Euler(0, 90, 0);
		trigger.newMap = new GameObject("Ice map") { activeSelf = false };
		Enter(trigger);
		Assert.True(player.audio.isPlaying && game.ArrayEvent2[1]);
		Assert.Contains("Ice", log.ToString());
		Frames(1);
		Assert.False(trigger.parent);
		// Single fails on zero or several matches, so exactly one copy of the new map must exist,
		// with the old map's position and rotation.
		Transform copy = Engine.live.Single(go => go.name == "Ice map(Clone)").transform;
		Assert.Equal(new Vector3(4, 0, 5), copy.position);
		Assert.Equal(Quaternion.Euler(0, 90, 0), copy.rotation);
	}

	[Fact]
	public void PropsChoiceEnablesThenDestroys ()
	{
		Event_3 trigger = new GameObject("Water").AddComponent<Event_3>();
		trigger.PropsType = Event3.Water;
		GameObject ponds = new GameObject("Ponds") { activeSelf = false }, rocks = new GameObject("Rocks");
		// Null slots in both lists; ponds must be switched on and rocks destroyed once a frame has
		// run.
		trigger.ObjectsToEnable = new GameObject[] { null, ponds };
		trigger.ObjectsToDestroy = new GameObject[] { rocks, null };
		Enter(trigger);
		Assert.True(game.ArrayEvent3[2]);
		Assert.Contains("Water", log.ToString());
		Frames(1);
		Assert.True(ponds.activeSelf);
		Assert.False(rocks);
	}

	[Fact]
	public void AmbianceChoiceIsSet ()
	{
		Event_4 trigger = new GameObject("Night").AddComponent<Event_4>();
		trigger.AmbianceType = Event4.Night;
		Enter(trigger);
		// Night sets only index 2; the other two stay false.
		Assert.Equal(new[] { false, false, true }, game.ArrayEvent4);
		Assert.Contains("Night", log.ToString());
	}

	[Fact]
	public void EndOfLevelLoadsMainMenuForAnyCollider ()
	{
		Event_5 trigger = new GameObject("End").AddComponent<Event_5>();
		trigger.sceneToDestroy = new GameObject("Island");
		// A collider on an object with no Player tag still ends the level.
		trigger.gameObject.SendMessage("OnTriggerEnter", new GameObject("Rock").AddComponent<Collider>());
		Assert.Contains("DestroyIsland", log.ToString());
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	GameObject[] Music ()
	{
		return typeof(gameController).GetFields().Where(f => f.Name.StartsWith("music")).Select(f => {
			GameObject music = new GameObject(f.Name);
			// The same starting volumes as the example: tracks ending in Feu or Glace start at 0,
			// the base tracks at 1.
			music.AddComponent<AudioSource>().volume = f.Name.EndsWith("Feu") || f.Name.EndsWith("Glace") ? 0 : 1;
			f.SetValue(game, music);
			return music;
		}).ToArray();
	}

	[Theory]
	[InlineData(0, 0, "musicMontagneFeu", "musicMontagne")]
	[InlineData(0, 1, "musicMontagneGlace", "musicMontagne")]
	[InlineData(1, 0, "musicPlaineFeu", "musicPlaine")]
	[InlineData(1, 1, "musicPlaineGlace", "musicPlaine")]
	[InlineData(2, 0, "musicCratereFeu", "musicCratere")]
	[InlineData(2, 1, "musicCratereGlace", "musicCratere")]
	public void MusicCrossFadesThenDestroysTheBaseTrack (int terrain, int universe, string fadeIn, string fadeOut)
	{
		GameObject[] music = Music();
		GameObject rising = music.Single(track => track.name == fadeIn), falling = music.Single(track => track.name == fadeOut);
		// Sets the choices directly, with no trigger, so only the music response is tested.
		game.ArrayEvent1[terrain] = game.ArrayEvent2[universe] = true;
		Frames(1);
		// After one frame the rising track is up 1/60 and the falling one down 1/60, a full fade
		// in 60 frames; 300 frames is far past that.
		Assert.Equal(1f / 60, rising.audio.volume, 4);
		Assert.Equal(59f / 60, falling.audio.volume, 4);
		Frames(300);
		Assert.False(falling);
		Assert.True(rising.audio.volume > 0.99f);
		// Of nine tracks the faded-out base track is destroyed and the chosen one is near 1; the
		// other five Feu or Glace tracks stay at 0 and the two other base tracks at 1.
		Assert.Equal(5, music.Count(track => track && track.audio.volume == 0));
	}

	[Fact]
	public void NatureChangesNoMusic ()
	{
		GameObject[] music = Music();
		game.ArrayEvent1[0] = game.ArrayEvent1[1] = game.ArrayEvent1[2] = game.ArrayEvent2[2] = true;
		Frames(10);
		// With universe index 2 every volume keeps its start, three 1s then six 0s in the order
		// GetFields returns.
		Assert.Equal(new float[] { 1, 1, 1, 0, 0, 0, 0, 0, 0 }, music.Select(track => track.audio.volume));
	}

	[Fact]
	public void MusicRidesAboveThePlayerOnceChosen ()
	{
		player.transform.position = new Vector3(4, 0, 5);
		audioControlEvent2 universe = new GameObject("Universe music").AddComponent<audioControlEvent2>();
		universe.audioType = Event2.Nature;
		audioControlEvent1 terrain = new GameObject("Terrain music").AddComponent<audioControlEvent1>();
		terrain.audioType = Event1.Plain;
		terrain.Player = universe.Player = player;
		game.ArrayEvent1[1] = true;
		Frames(1);
		// With only a terrain chosen the universe music stays at the origin; once both are chosen
		// both sit one unit above the player at (4, 0, 5).
		Assert.Equal(new Vector3(0, 0, 0), universe.transform.position);
		game.ArrayEvent2[2] = true;
		Frames(1);
		Assert.Equal(new Vector3(4, 1, 5), terrain.transform.position);
		Assert.Equal(new Vector3(4, 1, 5), universe.transform.position);
		// The log must hold exactly these two lines and nothing else.
		Assert.Equal("False\nTrue\n", log.ToString());
	}

	[Fact]
	public void FlowerFleesThePlayerWhileRunning ()
	{
		GameObject flower = Place("Fleur", 3, 4);
		flower.AddComponent<CharacterController>();
		Animator animator = flower.AddComponent<Animator>();
		animator.transitions["unHide"] = "Run";
		animator.transitions["Hide"] = "Hide";
		flower.AddComponent<Fleur>().speed = 6;
		Frames(1);
		Enter(flower.transform);
		Frames(1);
		flower.SendMessage("OnTriggerExit", body);
		Frames(1);
		// Speed 6 over 1/60 s is 0.1 a frame; (3.06, 4.08) is one such step along (0.6, 0.8), the
		// unit direction from the player at the origin to the flower at (3, 4).
		Assert.Equal(new Vector3(3.06f, 0, 4.08f).ToString(), flower.transform.position.ToString());
		Assert.Equal("Hide", animator.state);
	}

	[Theory]
	[InlineData(typeof(Follow), 5, 9)]
	[InlineData(typeof(FollowGolem), 10, 14)]
	public void FollowerTurnsToWholeYawWhenItsDelayHasPassed (Type type, int least, int most)
	{
		// AddComponent is generic, so it is invoked by reflection for the type under test, and
		// dynamic reads the fields both classes share by name.
		dynamic follower = typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(player, null);
		follower.target = Place("Target", 1, 2);
		Time.deltaTime = 1;
		for (int i = 0; i < 600; i++) {
			// With deltaTime 1, Time.time + 1 is the time after this frame, so a rotation is due
			// exactly when lastRotationTime becomes Time.time.
			bool due = Time.time + 1 >= follower.lastRotationTime + follower.delayRandom;
			Frames(1);
			Assert.Equal(due, follower.lastRotationTime == Time.time);
			// Delays must stay within 5 to 9 for Follow and 10 to 14 for FollowGolem.
			Assert.InRange((float)follower.delayRandom, least, most);
			double yaw = Math.Atan2(follower.transform.forward.x, follower.transform.forward.z) * 180 / Math.PI;
			// Yaw in degrees from the forward vector must be a whole number to two decimals.
			Assert.Equal(Math.Round(yaw), yaw, 2);
		}
		Assert.Equal(new Vector3(1, 0, 2), follower.transform.position);
	}

	[Fact]
	public void CyclopsWalksToItsTarget ()
	{
		GameObject cyclops = new GameObject("Cyclope");
		NavMeshAgent agent = cyclops.AddComponent<NavMeshAgent>();
		cyclops.AddComponent<navCyclope>().targetCyclope = Place("Target", 7, 2);
		Frames(1);
		Assert.Equal(new Vector3(7, 0, 2), agent.destination);
	}

	[Fact]
	public void CreatureChasesThePlayerThenGoesBackToItsTarget ()
	{
		NavMeshAgent agent = Place("Guard", 0, 0).AddComponent<NavMeshAgent>();
		navScript patrol = agent.gameObject.AddComponent<navScript>();
		patrol.targetForward = Place("Post", 0, 20);
		patrol.Player = player;
		player.transform.position = new Vector3(3, 0, 3);
		// Staying in the trigger points the agent at the player after one frame; leaving points it
		// back at targetForward at once, and moving that target is picked up on the next frame.
		agent.gameObject.SendMessage("OnTriggerStay", body);
		Frames(1);
		Assert.Equal(new Vector3(3, 0, 3), agent.destination);
		agent.gameObject.SendMessage("OnTriggerExit", body);
		Assert.Equal(new Vector3(0, 0, 20), agent.destination);
		patrol.targetForward.transform.position = new Vector3(0, 0, 30);
		Frames(1);
		Assert.Equal(new Vector3(0, 0, 30), agent.destination);
	}

	[Fact]
	public void MeshesAreRebuiltOnWakeThroughEveryChild ()
	{
		GameObject root = new GameObject("Root"), plain = new GameObject("Plain");
		pb_Object[] meshes = { root.AddComponent<pb_Object>(), new GameObject("Rock").AddComponent<pb_Object>() };
		plain.transform.parent = root.transform;
		meshes[1].transform.parent = plain.transform;
		root.AddComponent<RebuildMeshOnWake>();
		// Runs as soon as the component is added, with no frame, and reaches a pb_Object two
		// levels down through a child that has none.
		Assert.All(meshes, mesh => Assert.Equal(mesh.vertices, mesh.mesh));
	}

	SimplePlayerVOO Controls ()
	{
		// The camera is yawed 45 degrees, so forward input moves along (0.71, 0, 0.71).
		new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>().transform.rotation = Quaternion.Euler(0, 45, 0);
		player.AddComponent<CharacterController>();
		SimplePlayerVOO controls = player.AddComponent<SimplePlayerVOO>();
		controls.canJump = true;
		Frames(1);
		return controls;
	}

	[Fact]
	public void PlayerWalksAlongTheCameraRunsOnlyWithLeftShiftAndCanRunAndJumps ()
	{
		SimplePlayerVOO controls = Controls();
		Input.axes["Vertical"] = 1;
		Input.keys.Add(KeyCode.LeftShift);
		Frames(6);
		// Without canRun, LeftShift is ignored: six frames (0.1 s) cover one unit, 10 units per
		// second; with canRun they cover two more, 20 per second.
		Assert.Equal("(0.71, 0.00, 0.71)", player.transform.position.ToString());
		controls.canRun = true;
		Frames(6);
		Assert.Equal("(2.12, 0.00, 2.12)", player.transform.position.ToString());
		Input.keys.Clear();
		Input.keysDown.Add(KeyCode.Space);
		Frames(2);
		Assert.Equal("(2.36, 0.63, 2.36)", player.transform.position.ToString());
	}

	[Fact]
	public void AirJumpsNeedCanMultiJumpAndStopAtMaxJumpNB ()
	{
		SimplePlayerVOO controls = Controls();
		for (int jump = 1; jump <= 6; jump++) {
			controls.canMultiJump = jump > 2;
			Frames(5);
			Input.keysDown.Add(KeyCode.Space);
			Frames(1);
			// A granted jump leaves dir.y at 19; jump 2 is refused because canMultiJump is off,
			// and jump 6 because the air-jump limit is reached.
			Assert.Equal(jump == 2 || jump == 6 ? 19 - 25f / 12 : 19, controls.dir.y, 3);
		}
	}
}
