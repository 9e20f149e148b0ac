/*
 * Exercises the chasers (RingLeader, DumpyBall with lookAtDumpy, and Runner) and the Bumper and
 * Pinball that act on them, against a rider played by an object named OVRCameraController at a
 * chosen z. Leader and Runner build that rider plus a gravity-free actor; each test then triggers
 * the actor, runs time and checks its velocity, children, animator and life.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class ChaseTests : SceneTest
{
	static RingLeader Leader()
	{
		Body("OVRCameraController").transform.position = new Vector3(0, 0, 50);
		RingLeader leader = Body("RingLeader").AddComponent<RingLeader>();
		leader.speed = 10;
		leader.rigidbody.useGravity = false;
		return leader;
	}

	[Fact]
	public void TheRingLeaderChasesTheRiderUntilTheTrunkThrowsIt()
	{
		RingLeader leader = Leader();
		leader.hitSound = Host.Prefab("Ouch");
		Host.Run(0.2f);
		Assert.Equal(0, leader.rigidbody.velocity.z);
		// Before Trigger the leader stays still; after it, 0.2 seconds at speed 10 gives a z
		// velocity of 2, toward the rider at z 50.
		leader.Trigger();
		Host.Run(0.2f);
		Vector3 chase = leader.rigidbody.velocity;
		Assert.Equal(2, chase.z, 0.001f);

		GameObject trunk = OnLayer("Trunk", "Trunk");
		trunk.rigidbody.velocity = new Vector3(1, 0, 0);
		// A trunk moving at 1 along x sets the leader's x velocity to 7 and keeps the chase speed
		// along z; after a second hit the leader has exactly one child.
		Host.Collide(leader.gameObject, trunk, Vector3.zero);
		Host.Frame();
		Assert.Equal(7, leader.rigidbody.velocity.x, 0.001f);
		Assert.Equal(chase.z, leader.rigidbody.velocity.z, 0.001f);
		Host.Collide(leader.gameObject, trunk, Vector3.zero);
		Assert.Equal(1, leader.transform.childCount);

		Bumper bumper = Body("Bumper").AddComponent<Bumper>();
		bumper.bumperPush = 2;
		// With bumperPush 2 the bumper takes the x velocity from 7 to 14.
		Host.Enter(bumper.gameObject, leader.gameObject);
		Assert.Equal(14, leader.rigidbody.velocity.x, 0.001f);
		Pinball pinball = Body("Pinball").AddComponent<Pinball>();
		Source(pinball.gameObject, 1);
		Host.Enter(pinball.gameObject, leader.gameObject);
		Assert.True(pinball.audio.isPlaying);
	}

	[Fact]
	public void BumpersAndTheChaseKeepToTheirTargets()
	{
		RingLeader leader = Leader();
		leader.startTriggered = true;
		GameObject ball = OnLayer("Ball", "Ground");
		Host.Frame();
		Host.Collide(leader.gameObject, ball, Vector3.zero);
		Host.Run(0.1f);
		Assert.Equal(1.2f, leader.rigidbody.velocity.z, 0.001f);

		Bumper bumper = Body("Bumper").AddComponent<Bumper>();
		bumper.bumperPush = 100;
		// A ball on the Ground layer is left alone by default; only with pushEverything set does
		// the bumper push it, to -2 along x.
		Host.Enter(bumper.gameObject, ball);
		Host.Frame();
		Assert.Equal(0, ball.rigidbody.velocity.x);
		bumper.pushEverything = true;
		Host.Enter(bumper.gameObject, ball);
		Host.Frame();
		Assert.Equal(-2, ball.rigidbody.velocity.x, 0.001f);
	}

	[Fact]
	public void DumpyIsPulledHarderEachStepAndWatched()
	{
		new GameObject("CameraLeft").transform.position = new Vector3(0, 0, 10);
		DumpyBall ball = new GameObject("Dumpy").AddComponent<DumpyBall>();
		ball.rigidbody.useGravity = false;
		ball.force = 1;
		lookAtDumpy eye = new GameObject("Eye").AddComponent<lookAtDumpy>();
		eye.transform.position = new Vector3(10, 0, 10);
		Host.Frame();
		Assert.Equal(0, ball.rigidbody.velocity.z);
		ball.Trigger();
		// After Trigger the pull grows, from force 1 to 1.5 within 0.1 seconds, and the eye at x
		// 10 ends up facing -x, back toward the ball.
		Host.Run(0.1f);
		Assert.Equal(1.5f, ball.force, 0.001f);
		Assert.Equal(0.12f, ball.rigidbody.velocity.z, 0.001f);
		Host.Run(2);
		Assert.Equal(-1, eye.transform.forward.x, 0.01f);
	}

	static Runner Runner(float riderZ)
	{
		Body("OVRCameraController").transform.position = new Vector3(0, 0, riderZ);
		Runner runner = Body("Runner").AddComponent<Runner>();
		runner.rigidbody.useGravity = false;
		return runner;
	}

	[Fact]
	public void ARunnerRunsAtItsTargetUntilKnockedDown()
	{
		Runner runner = Runner(10);
		runner.runParticle = Host.Prefab("Dust");
		runner.hitParticle = Host.Prefab("Spark");
		runner.breakSound = Host.Prefab("Crack");
		Source(runner.gameObject, 1);
		Animator animator = runner.GetComponent<Animator>();
		// With the rider at z 10, after a second the runner is running, trailing Dust, and has
		// moved along +z while facing it.
		Host.Run(1);
		Assert.True(animator.GetBool("Running"));
		Assert.NotNull(runner.transform.FindChild("Dust(Clone)"));
		Assert.True(runner.transform.position.z > 1 && runner.transform.forward.z > 0.9f);

		// A sideways velocity of 13 knocks the runner down: Running goes off, animator speed drops
		// to 0, the AudioSource goes and Dust gives way to Spark and Crack. Its BoxCollider lasts
		// to 5.9 seconds and is gone by 6.1; with gravity back on it is destroyed within 5 more.
		runner.rigidbody.velocity = new Vector3(13, 0, 0);
		Host.Frame();
		Assert.False(animator.GetBool("Running"));
		Assert.Equal(0, animator.speed);
		Assert.Null(runner.GetComponent<AudioSource>());
		Assert.Null(runner.transform.FindChild("Dust(Clone)"));
		Assert.NotNull(runner.transform.FindChild("Spark(Clone)"));
		Assert.NotNull(runner.transform.FindChild("Crack(Clone)"));
		runner.rigidbody.velocity = Vector3.zero;
		Host.Run(5.9f);
		Assert.NotNull(runner.GetComponent<BoxCollider>());
		Host.Run(0.2f);
		Assert.Null(runner.GetComponent<BoxCollider>());
		Assert.False(animator.GetBool("Running"));
		runner.rigidbody.useGravity = true;
		Host.Run(5);
		Assert.True(runner == null);
	}

	[Fact]
	public void ARunnerBacksOffTipsOverAndBlowsUpWhenLifted()
	{
		Runner runner = Runner(2);
		// A rider only 2 units away makes the runner back off to negative z; tilting it 30 degrees
		// then stops its running.
		Host.Run(0.5f);
		Assert.True(runner.transform.position.z < 0);

		runner.transform.rotation = Quaternion.AngleAxis(30, Vector3.right);
		Host.Frame();
		Assert.False(runner.GetComponent<Animator>().GetBool("Running"));

		runner.brokenObj = Host.Prefab("Pieces");
		runner.yell = Host.Prefab("Yell");
		runner.transform.localScale = new Vector3(2, 2, 2);
		// Lifted at 2 units per second, the runner survives 0.9 seconds and is gone by 1.1,
		// leaving Pieces at its scale of 2 and a Yell.
		runner.rigidbody.velocity = new Vector3(0, 2, 0);
		Host.Run(0.9f);
		Assert.True(runner);
		Host.Run(0.2f);
		Assert.False(runner);
		Assert.Equal(2, GameObject.Find("Pieces(Clone)").transform.localScale.x);
		Assert.NotNull(GameObject.Find("Yell(Clone)"));
	}
}
