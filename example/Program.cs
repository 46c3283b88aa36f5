// Plays the engine's part with the stand-in in stubs/: builds each scene as its file would, plays
// frames, sends the triggers that the physics would, and prints one line per step.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;

static class Program
{
	/// <summary>
	/// The player's collider, passed as the other collider in every trigger message Play sends; set
	/// once in Main before any step.
	/// </summary>
	static Collider body;

	/// <summary>
	/// Places a new named object on the ground plane at (x, 0, z).
	/// </summary>
	static GameObject Make (string name, float x, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, 0, z);
		return go;
	}

	// Sends the trigger's message, if any, as the physics would, then plays the frames.
	static string Play (int frames, Component trigger = null, string message = "OnTriggerEnter")
	{
		// A null or destroyed component converts to false, so Play(frames) alone only plays
		// frames.
		if (trigger)
			trigger.gameObject.SendMessage(message, body);
		for (int i = 0; i < frames; i++)
			Engine.Frame();
		// Labels the step, e.g. Play(1, fire) gives "OnTriggerEnter Fire" and Play(20) gives "20
		// frames".
		return trigger ? message + " " + trigger.gameObject.name : frames + " frames";
	}

	static string Flags (bool[] choices)
	{
		// Encodes the choices in index order, e.g. {false, false, true} gives "001".
		return string.Concat(choices.Select(chosen => chosen ? "1" : "0"));
	}

	static string Volume (GameObject music)
	{
		// Two decimals, e.g. 0.5 prints as "0.50", or "destroyed" once the track object is gone.
		return music ? music.audio.volume.ToString("F2") : "destroyed";
	}

	static void Main ()
	{
		// With 0.1 s per frame, ten frames of walking cover one second.
		Time.deltaTime = 0.1f;
		Application.LoadLevel("MainMenu");
		new GameObject("Menu").AddComponent<ChangeScene>().ChangeToScene("Level");

		gameController game = new GameObject("gameController").AddComponent<gameController>();
		// Makes one track per public gameController field whose name starts with "music", named
		// after the field; those ending in Feu or Glace start silent, the others at full volume.
		foreach (FieldInfo music in typeof(gameController).GetFields().Where(f => f.Name.StartsWith("music"))) {
			GameObject track = new GameObject(music.Name);
			track.AddComponent<AudioSource>().volume = music.Name.EndsWith("Feu") || music.Name.EndsWith("Glace") ? 0 : 1;
			music.SetValue(game, track);
		}
		GameObject player = new GameObject("Player") { tag = "Player" };
		Transform playerAt = player.transform;
		body = player.AddComponent<Collider>();
		player.AddComponent<CharacterController>();
		SimplePlayerVOO controls = player.AddComponent<SimplePlayerVOO>();
		// All three movement options are on, so the walk and jump steps use each of them.
		controls.canRun = controls.canJump = controls.canMultiJump = true;
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();

		Event_1 mountain = new GameObject("Mountain").AddComponent<Event_1>();
		// A null slot sits beside the terrain in the destroy list.
		mountain.ObjectsToDestroy = new GameObject[] { new GameObject("Plain terrain"), null };
		Event_2 fire = new GameObject("Fire").AddComponent<Event_2>();
		fire.son = new GameObject("Fire sound");
		fire.son.AddComponent<AudioSource>();
		fire.parent = Make("Old map", 0, 20);
		// The fire map starts inactive.
		fire.newMap = new GameObject("Fire map") { activeSelf = false };
		Event_3 rock = new GameObject("Rock").AddComponent<Event_3>();
		rock.ObjectsToEnable = new GameObject[] { new GameObject("Rocks") { activeSelf = false } };
		rock.ObjectsToDestroy = new GameObject[] { new GameObject("Trees") };
		Event_4 night = new GameObject("Night").AddComponent<Event_4>();
		night.AmbianceType = Event4.Night;
		Event_5 end = new GameObject("End").AddComponent<Event_5>();
		end.sceneToDestroy = new GameObject("Level");

		// Both listeners are given the player, whose position the fire music step prints beside
		// the track's.
		game.musicMontagneFeu.AddComponent<audioControlEvent1>().Player = player;
		fire.son.AddComponent<audioControlEvent2>().Player = player;

		CharacterController flower = Make("Fleur", 3, 12).AddComponent<CharacterController>();
		Animator animator = flower.gameObject.AddComponent<Animator>();
		// Maps each animator trigger to the state it leads to; the Fleur steps print
		// animator.state.
		animator.transitions["unHide"] = "Run";
		animator.transitions["Hide"] = "Hide";
		flower.gameObject.AddComponent<Fleur>().speed = 2;
		Make("Follower", 0, 0).AddComponent<Follow>().target = player;
		Make("Golem", 8, 8).AddComponent<FollowGolem>().target = Make("Golem path", 8, 25);
		NavMeshAgent cyclops = Make("Cyclope", 10, 0).AddComponent<NavMeshAgent>();
		cyclops.gameObject.AddComponent<navCyclope>().targetCyclope = player;
		NavMeshAgent guard = Make("Guard", -5, 20).AddComponent<NavMeshAgent>();
		navScript patrol = guard.gameObject.AddComponent<navScript>();
		patrol.targetForward = Make("Guard post", -5, 40);
		patrol.Player = player;

		GameObject rocks = new GameObject("Rock meshes");
		pb_Object boulder = new GameObject("Boulder").AddComponent<pb_Object>();
		boulder.transform.parent = rocks.transform;
		rocks.AddComponent<RebuildMeshOnWake>();

		// Steps run in order and input they set persists, so the jump step returns Vertical to 0
		// to stop the walk.
		Func<string>[] steps = {
			() => "boulder mesh rebuilt on wake: " + (boulder.mesh != null),
			() => { Input.axes["Vertical"] = 1; return "walk, " + Play(10); },
			() => { Input.axes["Vertical"] = 0; Input.keysDown.Add(KeyCode.Space); return "jump, " + Play(3); },
			() => Play(8, mountain) + ", plain terrain gone: " + !mountain.ObjectsToDestroy[0],
			() => Play(1, fire) + ", sound plays: " + fire.son.audio.isPlaying + ", old map gone: " + !fire.parent,
			() => Play(20) + ", fire music rides at " + game.musicMontagneFeu.transform.position,
			() => Play(30),
			() => Play(1, rock) + ", rocks on: " + rock.ObjectsToEnable[0].activeSelf + ", trees gone: " + !rock.ObjectsToDestroy[0],
			() => Play(1, night),
			() => Play(5, flower) + ", Fleur " + animator.state + " at " + flower.transform.position,
			() => Play(5, flower, "OnTriggerExit") + ", Fleur " + animator.state + " at " + flower.transform.position,
			() => Play(1, guard, "OnTriggerStay") + ", guard heads to " + guard.destination,
			() => Play(1, guard, "OnTriggerExit") + ", guard heads to " + guard.destination + ", cyclope to " + cyclops.destination,
			() => { Play(0, end); new GameObject("Menu").AddComponent<ChangeScene>().QuitGame(); return "End, then QuitGame"; },
		};
		// Arguments are evaluated left to right, so each step runs before the player, choices,
		// volumes and level are read; the last step calls QuitGame, which ends the loop.
		for (int step = 0; !Application.quitRequested; step++)
			Console.WriteLine("step {0}: {1} | player {2} | choices {3} {4} {5} {6} | musicMontagneFeu {7} musicMontagne {8} | level {9}",
				step, steps[step](), playerAt.position, Flags(game.ArrayEvent1), Flags(game.ArrayEvent2), Flags(game.ArrayEvent3), Flags(game.ArrayEvent4),
				Volume(game.musicMontagneFeu), Volume(game.musicMontagne), Application.loadedLevelName);
	}
}
