using UnityEngine;
using Xunit;

// A character as its scene holds it: the sprite with Character and CharacterAgentMoveToTap, the
// agent on the ground, a camera and the plane that takes taps.
public class CharacterTests {
	readonly Character character;
	readonly CharacterAgent agent;

	public CharacterTests() {
		Engine.reset();
		GameController.PAUSED = false;
		// The stub camera's ScreenPointToRay reads these, so every tap coordinate below assumes
		// 800 by 600.
		Screen.width = 800;
		Screen.height = 600;
		Camera.main = new GameObject("Camera", typeof(Camera)).GetComponent<Camera>();
		Camera.main.transform.position = new Vector3(10, 5, -10);
		GameObject plane = new GameObject("Plane", typeof(Collider));
		plane.transform.position = new Vector3(10, 5, 0);
		plane.collider.size = new Vector3(4, 4, 0);
		agent = new GameObject("Agent", typeof(NavMeshAgent), typeof(CharacterAgent)).GetComponent<CharacterAgent>();
		agent.navMeshAgent.speed = 10;
		GameObject sprite = new GameObject("Character", typeof(Character), typeof(CharacterAgentMoveToTap));
		sprite.GetComponent<CharacterAgentMoveToTap>().plane = plane;
		character = agent.character = sprite.GetComponent<Character>();
		character.characterAgent = agent;
	}

	[Fact]
	public void tapOnThePlaneMovesTheCharacterAndOtherTapsDoNot() {
		// Screen (0, 0) gives a ray from (3.33, 0, -10), outside the plane's box of x 8 to 12 and
		// y 3 to 7, so only the later centre tap can land.
		Input.tap(new Vector3(0, 0, 0));
		Engine.run(0.5f);
		GameController.PAUSED = true;
		// The centre tap hits the plane but comes while paused, so the checks below expect no
		// target and no movement.
		Input.tap(new Vector3(400, 300, 0));
		Engine.run(0.5f);
		Assert.Null(agent.targetPosition);
		Check.near(Vector3.zero, agent.transform.position);
		GameController.PAUSED = false;
		// The screen's centre meets the plane at (10, 5), on the ground (10, 0, 5.56).
		Input.tap(new Vector3(400, 300, 0));
		// At speed 10 the 11.44 units to (10, 0, 5.56) take about 1.15 seconds, well inside the
		// two run here.
		Engine.run(2f);
		Vector3 ground = PositionTranslator.from2D(new Vector3(10, 5, 0));
		Check.near(ground, agent.transform.position);
		Check.near(new Vector3(10, 4.5f, ground.z), character.transform.position);
	}

	[Fact]
	public void projectileHitStopsTheWalkingCharacter() {
		character.moveToPosition(new Vector3(20, 0, 0));
		Engine.run(0.5f);
		// A collider without the projectile tag leaves the walk going.
		agent.SendMessage("OnTriggerEnter", new GameObject("Ball", typeof(Collider)).collider);
		Engine.run(0.2f);
		Assert.True(agent.isWalking());
		GameObject projectile = new GameObject("Projectile", typeof(Collider)) { tag = "projectile" };
		agent.SendMessage("OnTriggerEnter", projectile.collider);
		Engine.frame(1f / 60f);
		Vector3 stopped = agent.transform.position;
		Engine.run(0.5f);
		Assert.False(agent.isWalking());
		Assert.Equal(stopped, agent.transform.position);
		// About 43 frames at 10 units per second put the agent near x 7 when it stops, inside the
		// checked 5 to 10.
		Assert.True(stopped.x > 5 && stopped.x < 10);
	}

	[Fact]
	public void navmeshMoveToWalksToItsTargetAndFollowsIt() {
		// With the stub's default speed of 3.5, the 2 units here take about 0.57 seconds and the 3
		// units of the second leg about 0.86, both inside one second.
		var mover = new GameObject("Mover", typeof(NavMeshAgent), typeof(NavmeshMoveTo)).GetComponent<NavmeshMoveTo>();
		mover.targetPosition = new Vector3(2, 0, 0);
		Engine.run(1f);
		Check.near(new Vector3(2, 0, 0), mover.transform.position);
		mover.targetPosition = new Vector3(2, 0, 3);
		Engine.run(1f);
		Check.near(new Vector3(2, 0, 3), mover.transform.position);
	}

	[Fact]
	public void translatorsDrawGroundPositionsIn2D() {
		Vector3 back = PositionTranslator.from3D(PositionTranslator.from2D(new Vector3(3, 4.5f, 0)));
		Check.near(new Vector3(3, 4.5f, 5), back);
		Transform ball = new GameObject("Ball").transform;
		ball.position = new Vector3(1, 3, 10);
		var sprite = new GameObject("Sprite", typeof(PositionTranslator)).GetComponent<PositionTranslator>();
		var still = new GameObject("Still", typeof(PositionTranslator)).GetComponent<PositionTranslator>();
		var shadow = new GameObject("Shadow", typeof(ShadowPositionTranslator)).GetComponent<ShadowPositionTranslator>();
		sprite.fromObject = still.fromObject = shadow.fromObject = ball;
		sprite.offset = new Vector3(0, -0.5f, 0);
		still.isStatic = true;
		Engine.frame(1f / 60f);
		Check.near(new Vector3(1, 11.5f, 10), sprite.transform.position);
		Check.near(new Vector3(1, 9, 10), shadow.transform.position);
		ball.position = new Vector3(2, 1, 0);
		Engine.frame(1f / 60f);
		Check.near(new Vector3(2, 0.5f, 0), sprite.transform.position);
		Check.near(new Vector3(2, 0, 0), shadow.transform.position);
		// The static translator keeps its first-frame position, whose y of 12 is the moving
		// sprite's first 11.5 without its -0.5 offset.
		Check.near(new Vector3(1, 12, 10), still.transform.position);
	}

	[Fact]
	public void screenAlignmentPlacesFromItsFractions() {
		var aligned = new GameObject("Aligned", typeof(ScreenAlignment)).GetComponent<ScreenAlignment>();
		aligned.horizontalPosition = 0.25f;
		Engine.frame(1f / 60f);
		// x 8 across 0..32; y halfway from -7 to -10 is -8.5, at depth -8.5 / 0.9.
		Check.near(new Vector3(8, 0, -8.5f / 0.9f), aligned.transform.position);
	}

	[Fact]
	public void heightScalerFadesAndGrowsWithHeight() {
		Transform target = new GameObject("Target").transform;
		target.position = new Vector3(0, 5, 0);
		var scaler = new GameObject("Shadow", typeof(SpriteRenderer), typeof(HeightScaler)).GetComponent<HeightScaler>();
		scaler.sprite = scaler.GetComponent<SpriteRenderer>();
		scaler.target = target;
		Engine.frame(1f / 60f);
		Assert.Equal(0.5f, scaler.sprite.color.a, 3);
		Check.near(Vector3.one * 1.2f, scaler.transform.localScale);
		target.position = new Vector3(0, 20, 0);
		Engine.frame(1f / 60f);
		Assert.Equal(0f, scaler.sprite.color.a, 3);
		Check.near(Vector3.one * 1.4f, scaler.transform.localScale);
	}
}
