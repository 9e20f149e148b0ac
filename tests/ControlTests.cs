/*
 * Checks MouseLook under fed mouse axes, the target lookers, gizmo drawing read back from the
 * console, and the messenger and transform helpers. Head resets the static mouseSensitivity to 2
 * and returns a gravity-free head already yawed 90 degrees, so each turn is measured from facing
 * +x.
 */
using System.IO;
using UnityEngine;
using UnityHost;
using Xunit;

public class ControlTests : SceneTest
{
	static MouseLook Head(MouseLook.RotationAxes axes)
	{
		MouseLook.mouseSensitivity = 2;
		GameObject head = new GameObject("Head");
		head.transform.rotation = Quaternion.AngleAxis(90, Vector3.up);
		head.AddComponent<Rigidbody>().useGravity = false;
		MouseLook look = head.AddComponent<MouseLook>();
		look.axes = axes;
		return look;
	}

	[Fact]
	public void TheMouseTurnsTheHeadFromWhereItStarted()
	{
		MouseLook look = Head(MouseLook.RotationAxes.MouseXAndY);
		Host.Axis("Mouse X", 45);
		Host.Axis("Mouse Y", 10);
		Host.Frame();
		Assert.True(look.rigidbody.freezeRotation);
		Assert.False(Screen.showCursor);
		// Yaw 90 plus 45 times sensitivity 2 gives 180, facing -z; pitch 10 times 2 gives 20
		// degrees, and sin 20 is 0.342. The next frame adds the same amounts, so forward.y becomes
		// sin 40, 0.643.
		Vector3 forward = look.transform.forward;
		Assert.Equal(-0.94f, forward.z, 0.01f);
		Assert.Equal(0.342f, forward.y, 0.01f);
		Host.Frame();
		Assert.Equal(0.643f, look.transform.forward.y, 0.01f);

		Host.Axis("Mouse ScrollWheel", 5);
		Host.Frame();
		Assert.Equal(10, MouseLook.mouseSensitivity);
		Host.Axis("Mouse ScrollWheel", -5);
		Host.Frame();
		Assert.Equal(1, MouseLook.mouseSensitivity);
	}

	[Fact]
	public void OneAxisLooksTurnOnlyTheirAxisWithinTheLimits()
	{
		MouseLook yaw = Head(MouseLook.RotationAxes.MouseX), pitch = Head(MouseLook.RotationAxes.MouseY);
		Host.Axis("Mouse X", 45);
		Host.Axis("Mouse Y", 50);
		Host.Frame();
		// The yaw-only head reaches 180 degrees; the pitch-only head would reach 100 but stops at
		// 80, sin 80 being 0.985, and keeps its yaw of 90, so forward.z stays 0.
		Assert.Equal(-1, yaw.transform.forward.z, 0.01f);
		Assert.Equal(0.985f, pitch.transform.forward.y, 0.01f);
		Assert.Equal(0, pitch.transform.forward.z, 0.01f);
		// ClampAngle wraps by one turn before clamping: 370 becomes 10 and -370 becomes -10, while
		// 800 becomes 440 and is then clamped to 360.
		Assert.Equal(10, MouseLook.ClampAngle(370, -360, 360));
		Assert.Equal(-10, MouseLook.ClampAngle(-370, -360, 360));
		Assert.Equal(360, MouseLook.ClampAngle(800, -360, 360));
		Assert.Equal(80, MouseLook.ClampAngle(100, -80, 80));
	}

	[Fact]
	public void LookersFaceTheirTargetAndNodesStayPut()
	{
		LookAtTatget look = new GameObject("Look").AddComponent<LookAtTatget>();
		look.target = new GameObject("Target").transform;
		look.target.position = new Vector3(10, 0, 0);
		Node node = new GameObject("Node").AddComponent<Node>();
		node.transform.position = new Vector3(1, 2, 3);
		node.gameObject.AddComponent<Rigidbody>();
		Host.Run(1);
		Assert.Equal(1, look.transform.forward.x, 0.001f);
		// The Node has a Rigidbody with gravity on, yet must hold its position for a full second.
		Assert.Equal(new Vector3(1, 2, 3).ToString(), node.transform.position.ToString());
	}

	[Fact]
	public void GizmosDrawTheVolumesWhereTheyStand()
	{
		GameObject zone = new GameObject("Zone");
		zone.AddComponent<EventTrigger>().GetComponent<BoxCollider>().size = new Vector3(2, 2, 2);
		zone.transform.position = new Vector3(1, 2, 3);
		zone.transform.localScale = new Vector3(3, 1, 1);
		GameObject occluder = new GameObject("Occluder");
		occluder.AddComponent<BoxCollider>();
		occluder.AddComponent<OcclushionGUI>();
		new GameObject("Node").AddComponent<Node>().transform.position = new Vector3(5, 5, 5);
		TextWriter console = System.Console.Out;
		StringWriter drawn = new StringWriter();
		System.Console.SetOut(drawn);
		// The console is swapped for a StringWriter so the gizmo lines can be read back, and
		// restored before asserting. The zone's box of size 2 scaled by (3, 1, 1) is drawn at (6,
		// 2, 2) twice, in two colours; the occluder's unit box and the node's sphere follow.
		Host.DrawGizmos(zone);
		System.Console.SetOut(console);
		Assert.Equal(new[] {
			"Gizmo cube at (1.0, 2.0, 3.0) size (6.0, 2.0, 2.0) RGBA(1.000, 0.500, 0.000, 0.500)",
			"Gizmo cube at (1.0, 2.0, 3.0) size (6.0, 2.0, 2.0) RGBA(0.500, 1.000, 0.000, 0.500)",
			"Gizmo cube at (0.0, 0.0, 0.0) size (1.0, 1.0, 1.0) RGBA(1.000, 0.500, 0.000, 0.500)",
			"Gizmo sphere at (5.0, 5.0, 5.0) size (2.0, 2.0, 2.0) RGBA(1.000, 1.000, 1.000, 1.000)" },
			drawn.ToString().TrimEnd().Split(System.Environment.NewLine));
	}

	[Fact]
	public void TheMessengerHelperOutlivesLevelsAndCleansUpWhenDisabled()
	{
		MessengerHelper helper = new GameObject("Messenger").AddComponent<MessengerHelper>();
		GameObject scenery = new GameObject("Scenery");
		OVRMessenger.eventTable["Ping"] = new Callback(() => { });
		// Loading a level removes the scenery but not the helper, and the event table keeps its
		// entry until the helper is disabled.
		Application.LoadLevel(1);
		Host.Frame();
		Assert.False(scenery);
		Assert.True(helper);
		Assert.Single(OVRMessenger.eventTable);
		helper.enabled = false;
		Assert.Empty(OVRMessenger.eventTable);

		// Here rig is the child Eye under a new Rig object. SetLocalTransform puts the pose's
		// position and scale into rig's local values, so with Rig at x 10 the world position is
		// (4, 5, 6) shifted 10 along x, giving (14, 5, 6).
		GameObject rig = Child(scenery = new GameObject("Rig"), "Eye");
		rig.transform.localPosition = new Vector3(1, 1, 1);
		rig.transform.localScale = new Vector3(2, 2, 2);
		OVRUtils.SetLocalTransformIdentity(ref rig);
		Assert.Equal(Vector3.zero.ToString(), rig.transform.localPosition.ToString());
		Assert.Equal(1, rig.transform.localScale.x);
		Transform pose = new GameObject("Pose").transform;
		pose.position = new Vector3(4, 5, 6);
		pose.localScale = new Vector3(3, 3, 3);
		scenery.transform.position = new Vector3(10, 0, 0);
		OVRUtils.SetLocalTransform(ref rig, ref pose);
		Assert.Equal(new Vector3(14, 5, 6).ToString(), rig.transform.position.ToString());
		Assert.Equal(3, rig.transform.localScale.x);
	}
}
