/*
 * Builds each tutorial step by name with TutorialScene.build and advances it frame by frame. The
 * tests check finger position and scale, character movement between waypoints, translated titles
 * and present spawning. The last test drives a Packet on its own to time its vanish after landing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// Each step in the tutorial screen as the example builds it, run frame by frame.
public class TutorialTests {
	public TutorialTests() { Engine.reset(); }

	[Fact]
	public void throwStepMovesPressesPullsBackAndLiftsOverAndOver() {
		TutorialScene scene = TutorialScene.build("throw");
		Transform finger = scene.finger.transform;
		// The grabber is at (3, 1): the finger starts 4 back and presses 0.7 short of it.
		Check.near(new Vector3(-1, 1, 0), finger.localPosition);
		// At 0.8 s the finger is pressed at the grabber and shrunk to 0.8; at 2.0 s it is back at
		// the start at full size; at 3.1 s it presses again.
		Engine.run(0.8f);
		Assert.Equal(LanguageController.Instance.translate("tut_heading_throw"), scene.title.text);
		Check.near(new Vector3(2.3f, 1, 0), finger.localPosition);
		Check.near(Vector3.one * 0.8f, finger.localScale);
		Engine.run(1.2f);
		Check.near(new Vector3(-1, 1, 0), finger.localPosition);
		Check.near(Vector3.one, finger.localScale);
		Engine.run(1.1f);
		Check.near(new Vector3(2.3f, 1, 0), finger.localPosition);
		Check.near(Vector3.one * 0.8f, finger.localScale);
	}

	[Fact]
	public void aimStepSwingsThreeTimesEveryRound() {
		TutorialScene scene = TutorialScene.build("aim");
		Transform finger = scene.finger.transform;
		int swings = 0;
		bool up = false;
		// Runs 15 s at 60 frames a second, counting a swing each time the finger rises above y
		// 3.09.
		for (int frame = 1; frame <= 60 * 15; frame++) {
			Engine.frame(1f / 60f);
			// The left operand is read before the assignment, so this is true only on the frame y
			// first crosses 3.09.
			if (up != (up = finger.localPosition.y > 3.09f) && up) swings++;
			// After 7 s there are three swings and the finger is at full scale; 15 s gives six,
			// three each round.
			if (frame == 60 * 7) {
				Assert.Equal(3, swings);
				Check.near(Vector3.one, finger.localScale);
			}
		}
		Assert.Equal(LanguageController.Instance.translate("tut_heading_aiming"), scene.title.text);
		Assert.Equal(6, swings);
	}

	[Fact]
	public void walkStepWalksToEachWaypointAndWrapsToTheFirst() {
		TutorialScene scene = TutorialScene.build("walk");
		Transform character = scene.character.transform;
		float fastest = 0;
		// Steps the given seconds frame by frame, keeping the largest single-frame distance the
		// character moved.
		Action<float> run = seconds => {
			for (int i = 0; i < seconds * 60; i++) {
				Vector3 before = character.position;
				Engine.frame(1f / 60f);
				fastest = Math.Max(fastest, (character.position - before).magnitude);
			}
		};
		// At 2.2 s the character and finger are on the first waypoint; at 7.5 s the character is
		// on the third and the finger is back on the first; at 9.2 s the character is back on the
		// first.
		run(2.2f);
		Assert.Equal(LanguageController.Instance.translate("tut_heading_moving"), scene.title.text);
		Check.near(scene.positions[0].localPosition, scene.finger.transform.localPosition);
		Check.near(scene.positions[0].position, character.position);
		run(5.3f);
		Check.near(scene.positions[2].position, character.position);
		Check.near(scene.positions[0].localPosition, scene.finger.transform.localPosition);
		run(1.7f);
		Check.near(scene.positions[0].position, character.position);
		// The largest step rounds to 0.080, a top speed of 4.8 units per second.
		Assert.Equal(4.8f / 60f, fastest, 3);
	}

	[Fact]
	public void presentStepCyclesItsPopupsAndSpawnsTheNextPresent() {
		TutorialScene scene = TutorialScene.build("present");
		// No present exists at 0.6 s and one exists by 0.8 s, placed at height 5 and 0.5 further
		// in z than the spawn's ground point.
		Engine.run(0.6f);
		Assert.Empty(scene.presents());
		Engine.run(0.2f);
		Assert.Equal(LanguageController.Instance.translate("tut_heading_present"), scene.title.text);
		Vector3 ground = PositionTranslator.from2D(scene.spawn.position);
		Check.near(new Vector3(ground.x, 5, ground.z + 0.5f), Assert.Single(scene.presents()).transform.position);
		var popups = new List<string>();
		// Each hit gives a popup text; the present is gone within 1.6 s and the next one appears
		// 0.2 s later; the fourth popup repeats the first.
		for (int i = 0; i < 4; i++) {
			popups.Add(TutorialScene.hit(scene.presents()[0]));
			Engine.run(1.6f);
			Assert.Empty(scene.presents());
			Engine.run(0.2f);
			Assert.Single(scene.presents());
		}
		Assert.Equal(new[] { "+500", "health", "shield", "+500" }, popups);
	}

	[Fact]
	public void presentLandingStartsOneVanishTimerAndOtherCollidersDoNothing() {
		Packet present = new GameObject("Present", typeof(Packet)).GetComponent<Packet>();
		present.SendMessage("OnCollisionEnter", new Collision());
		// The second collision and the ball's trigger must not start a second timer: there is no
		// ObjectVanish at 6.9 s, exactly one by 7.3 s, and the object is removed by 7.8 s.
		Engine.run(0.2f);
		present.SendMessage("OnCollisionEnter", new Collision());
		present.SendMessage("OnTriggerEnter", new GameObject("Ball", typeof(Collider)).collider);
		Engine.run(6.7f);
		Assert.Empty(present.gameObject.GetComponents<ObjectVanish>());
		Engine.run(0.4f);
		Assert.Single(present.gameObject.GetComponents<ObjectVanish>());
		Engine.run(0.5f);
		Assert.DoesNotContain(present.gameObject, Engine.objects);
	}
}
