// The start: builds the tutorial screen for one step (walk, throw, aim or present) and runs about
// ten seconds of frames on the engine stand-in, printing what moves.
using System;
using System.Collections.Generic;
using UnityEngine;

string name = args.Length > 0 ? args[0] : "throw";
TutorialScene scene = TutorialScene.build(name);
var spawned = new Dictionary<Packet, int>();
for (int frame = 1; frame <= 600; frame++) {
	Engine.frame(1f / 60f);
	if (frame == 1) Console.WriteLine("title: " + scene.title.text);
	if (name == "present") {
		foreach (Packet present in scene.presents()) {
			if (!spawned.ContainsKey(present)) spawned[present] = frame;
			else if (frame - spawned[present] == 30) Console.WriteLine("{0:0.00}s hit {1} at {2}: {3}", frame / 60f, present.gameObject.name, present.transform.position, TutorialScene.hit(present));
		}
	}
	if (frame % 30 == 0) {
		Console.Write("{0:0.0}s finger {1} scale {2}", frame / 60f, scene.finger.transform.localPosition, scene.finger.transform.localScale);
		Console.WriteLine(scene.character != null ? " character " + scene.character.transform.position : "");
	}
}
