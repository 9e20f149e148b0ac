/*
 * Checks EffecientDump, which shows and hides MeshRenderers in bands along z as the object named
 * CameraLeft moves, and its section calls.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class CullingTests : SceneTest
{
	static MeshRenderer Thing(float z)
	{
		GameObject g = new GameObject("Thing");
		g.transform.position = new Vector3(0, 0, z);
		return g.AddComponent<MeshRenderer>();
	}

	[Fact]
	public void BandsAheadShowAndBandsBehindHideAsCameraLeftPasses()
	{
		GameObject camera = new GameObject("CameraLeft");
		camera.transform.position = new Vector3(0, 0, -500);
		MeshRenderer behind = Thing(-1000), ahead = Thing(400), pinned = Thing(-900);
		pinned.gameObject.AddComponent<MeshRenderOn>();
		new GameObject("Culling").AddComponent<EffecientDump>();
		Host.Frame();
		// With the camera at z -500 the thing far behind stays shown and the one at 400 is hidden;
		// once the camera moves to -40 they swap, while the MeshRenderOn one stays on.
		Assert.True(behind.enabled);
		Assert.False(ahead.enabled);

		camera.transform.position = new Vector3(0, 0, -40);
		Host.Run(0.04f);
		Assert.False(behind.enabled);
		Assert.True(ahead.enabled);
		Assert.True(pinned.enabled);
	}

	[Fact]
	public void ABandSwitchedOffAndOnAgainFollowsEachCall()
	{
		new GameObject("CameraLeft").transform.position = new Vector3(0, 0, -100);
		MeshRenderer far = Thing(400);
		EffecientDump culling = new GameObject("Culling").AddComponent<EffecientDump>();
		Host.Frame();
		Assert.False(far.enabled);
		// Section 4 holds the thing at z 400 here; each call sets its renderer, however often
		// repeated.
		culling.TurnOnSection(4);
		Assert.True(far.enabled);
		culling.TurnOffSection(4);
		Assert.False(far.enabled);
		culling.TurnOnSection(4);
		Assert.True(far.enabled);
		culling.TurnOffSection(4);
		Assert.False(far.enabled);
	}
}
