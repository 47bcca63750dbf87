/*
 * Checks scripts that run outside the played scenes by building each on bare GameObjects and
 * driving the engine frame by frame. Followers, the oblique near plane and the tilt-rolled ball
 * are each left to run and then measured. Animation-event handlers are called by name through
 * SendMessage, and the tests check their effect on the spawn point's tag and on which objects
 * still exist.
 */
using System.IO;
using UnityEngine;
using Xunit;

// Scripts that the game scene doesn't hold, and the handlers that animation events call, each on
// objects of its own.
public class OwnObjectTests
{
	public OwnObjectTests()
	{
		// xUnit builds a new instance for every test, so each test starts from an empty engine and
		// writes its log to a fresh writer.
		Engine.Reset();
		Engine.Log = new StringWriter();
	}

	static void Frames(int n)
	{
		for (int i = 0; i < n; i++) Engine.Frame();
	}

	static void Near(Vector3 expected, Vector3 actual) => Assert.True((expected - actual).magnitude < 0.01f, expected + " != " + actual);

	static T Make<T>(string name, float x = 0, float y = 0, float z = 0) where T : Component
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		// Every GameObject already carries a Transform, so for Transform the existing one is
		// returned instead of a second one being added.
		return g.GetComponent<T>() ?? g.AddComponent<T>();
	}

	[Fact]
	public void FollowersReachTheirTargets()
	{
		Make<Camera>("camera", 0, 0, -10).tag = "MainCamera";
		var target = Make<Transform>("target", 3, 2, 1);
		target.forward = new Vector3(1, 0, 0);
		var follow = Make<FollowTransform>("follow");
		follow.targetTransform = target;
		follow.faceForward = true;
		var smooth = Make<SmoothFollow2D>("smooth", 0, 0, 5);
		smooth.target = target;
		var pointer = Make<movetoMousePosition3D1>("pointer");
		pointer.distance = 10;
		var gui = Make<movetoMousePositionGuiTexture>("gui");
		// The mouse sits 96 pixels right of x 427, the middle of an 854-pixel-wide screen, and at
		// half of its 480-pixel height.
		Input.mousePosition = new Vector3(427 + 96, 240, 0);
		// Sixty frames give the smoothed followers time to settle within the 0.01 tolerance of
		// Near.
		Frames(60);
		Near(target.position, follow.transform.position);
		Near(new Vector3(1, 0, 0), follow.transform.forward);
		// The follower takes the target's x and y but keeps its own z of 5.
		Near(new Vector3(3, 2, 5), smooth.transform.position);
		// A point 10 units ahead of the camera at z -10 lies on z 0, and the 96-pixel offset puts
		// it at x 2.
		Near(new Vector3(2, 0, 0), pointer.transform.position);
		// 523 / 854 is about 0.61 and 240 / 480 is 0.5, so the texture sits at the mouse position
		// in viewport fractions.
		Near(new Vector3(523f / 854, 0.5f, 0), gui.transform.position);
	}

	[Fact]
	public void ObliqueNearClipsAtThePlaneWhatLiesAboveIt()
	{
		var camera = Make<Camera>("camera", 0, 0, -10);
		camera.gameObject.AddComponent<ObliqueNear>().plane = Make<Transform>("plane", 0, -1, 0);
		Engine.Frame();
		float Depth(Vector3 p)
		{
			var v = camera.worldToCameraMatrix.MultiplyPoint(p);
			var clip = camera.projectionMatrix * new Vector4(v.x, v.y, v.z, 1);
			// This is normalized device depth, where -1 is the near clip plane.
			return clip.z / clip.w;
		}
		Assert.Equal(-1, Depth(new Vector3(2, -1, 5)), 3);
		// Points above the plane fall in front of the near plane and are clipped. Points below it
		// stay inside the view.
		Assert.True(Depth(new Vector3(2, 1, 5)) < -1);
		Assert.True(Depth(new Vector3(2, -3, 5)) > -1);
	}

	[Fact]
	public void RollABallRollsWithTheTilt()
	{
		var ball = Make<Rigidbody>("ball");
		ball.gameObject.AddComponent<Collider>();
		ball.gameObject.AddComponent<RollABall>().speed = 3;
		Input.acceleration = new Vector3(1, 0, 0);
		Frames(15);
		var position = ball.transform.position;
		Assert.True(position.z > 0.3f);
		// A ball of radius 0.5 that rolls without slipping turns by 2z radians, which is z * 360 /
		// PI degrees about x.
		Assert.Equal(position.z / Mathf.PI * 360, ball.transform.rotation.eulerAngles.x, 1);
	}

	[Fact]
	public void AnimationEventHandlersFreeTheSpawnPointAndRemoveWhatSpawned()
	{
		var wheel = new GameObject("wheel");
		var spawn = Make<Transform>("spawn");
		spawn.parent = wheel.transform;
		var explosion = Engine.Prefab(new GameObject("explosion"));
		T Spawned<T>() where T : Component
		{
			var t = Make<T>("spawned");
			t.transform.parent = spawn;
			return t;
		}

		var state = Make<functionChangeState>("state");
		state.SendMessage("ReverseState");
		// The spawnOK tag marks a spawn point as free again.
		Assert.Equal("spawnOK", state.tag);

		var parent = Spawned<functionDestroyParent>();
		parent.bomb = new GameObject("bomb");
		parent.explosion = explosion;
		parent.SendMessage("Dead");
		// The frame lets the destruction take effect before the bomb is checked.
		Engine.Frame();
		Assert.False(parent.bomb);
		// The clone hangs under the wheel, the spawn point's parent, so it stays once the spawned
		// object goes.
		Assert.Same(wheel.transform, GameObject.Find("explosion(Clone)").transform.parent);

		var parent1 = Spawned<functionDestroyParent1>();
		parent1.bomb = new GameObject("bomb");
		parent1.explosion = explosion;
		parent1.objectToDestroy = parent1.gameObject;
		parent1.SendMessage("Dead");
		Assert.Equal("spawnOK", spawn.tag);

		var mole = Spawned<functionDestroyParentMoleBleu>();
		mole.objectToDestroy = mole.gameObject;
		// Destroy2 takes the tag off the spawn point but keeps the mole. Dead2 sets the tag back,
		// and the mole is gone within 30 frames.
		mole.SendMessage("Destroy2");
		Engine.Frame();
		Assert.Equal("Untagged", spawn.tag);
		Assert.True(mole);
		mole.SendMessage("Dead2");
		Assert.Equal("spawnOK", spawn.tag);
		Frames(30);
		Assert.False(mole);

		var final = Make<GUIScoreFinal>("EcranScore");
		final.scoreText = new GameObject("EcranScoreTypo");
		final.SendMessage("ActiveHighScore");
		Assert.True(final.showHighScore);
		// The high-score view has turned on, and Find no longer returns the score text.
		Assert.Null(GameObject.Find("EcranScoreTypo"));
	}
}
