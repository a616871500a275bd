/*
 * Builds one tutorial screen in code and gives the example program handles into it. build makes
 * every object under an inactive root, adds the step controller chosen by name, fills its fields
 * and only then activates the root, so the components under it wake with their references in
 * place. presents and hit let the present step be driven without physics.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A tutorial screen as its scene holds it: the screen with its title and one step with its
/// finger, grabber and what the step needs. Built inactive and wired, then activated, as Unity
/// loads a scene.
/// </summary>
public class TutorialScene {
	public Text title;
	public CommonTutorialController step;
	public TutorialFinger finger;
	public Character character;
	public Transform[] positions;
	public Transform spawn;

	public static TutorialScene build(string name) {
		var scene = new TutorialScene();
		GameObject screen = new GameObject("Tutorial");
		screen.SetActive(false);
		var controller = screen.AddComponent<TutorialController>();
		scene.title = child("Title", screen.transform, 0, 8).AddComponent<Text>();
		Transform step = child("Step", screen.transform, -4, -2).transform;
		scene.finger = child("Finger", step, 0, 0).AddComponent<TutorialFinger>();
		Transform grabber = child("Grabber", step, 3, 1).transform;
		if (name == "walk") {
			var walk = step.gameObject.AddComponent<WalkTutorialController>();
			scene.character = walk.character = child("Character", screen.transform, 0, 0).AddComponent<Character>();
			scene.positions = walk.positions = new[] { child("Position1", step, 2, 0).transform, child("Position2", step, 6, 1).transform, child("Position3", step, 4, 3).transform };
			walk.finger = scene.finger;
			scene.step = walk;
		} else if (name == "present") {
			var present = step.gameObject.AddComponent<PresentTutorialController>();
			present.finger = scene.finger;
			present.aimerGrabber = grabber;
			scene.spawn = present.presentSpawnPosition = child("PresentSpawn", step, 6, 3).transform;
			// Resources.add takes the prefab out of the scene's object list, so the frame loop
			// never starts or updates it and presents cannot count it.
			Resources.add("Present", new GameObject("Present", typeof(Collider), typeof(Packet)));
			scene.step = present;
		} else {
			// Any name but walk, present or aim, the default throw and unknown names alike, builds
			// the throw step.
			var aim = name == "aim" ? step.gameObject.AddComponent<AimTutorialController>() : step.gameObject.AddComponent<ThrowTutorialController>();
			aim.finger = scene.finger;
			aim.aimerGrabber = grabber;
			scene.step = aim;
		}
		controller.title = scene.title;
		controller.step = scene.step;
		screen.SetActive(true);
		return scene;
	}

	static GameObject child(string name, Transform parent, float x, float y) {
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent, false);
		go.transform.localPosition = new Vector3(x, y, 0);
		return go;
	}

	public Packet[] presents() {
		// Scans all live objects on each call; only Packets whose direct parent is the step object
		// count, and finding none gives an empty array.
		return Engine.objects.Select(o => o.GetComponent<Packet>()).Where(p => p != null && p.transform.parent == step.transform).ToArray();
	}

	// The physics' part: a projectile enters the present. Gives the popup's text.
	public static string hit(Packet present) {
		GameObject projectile = new GameObject("Projectile", typeof(Collider)) { tag = "projectile" };
		present.SendMessage("OnTriggerEnter", projectile.collider);
		// Destroy only marks the projectile; it leaves the scene at the end of the next frame.
		Object.Destroy(projectile);
		// Last picks the newest popup, as new objects are appended to Engine.objects, and throws
		// if no HitInfo exists.
		return Engine.objects.Last(o => o.GetComponent<HitInfo>() != null).GetComponent<Text>().text;
	}
}
