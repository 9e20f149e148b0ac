/*
 * Each test builds a small scene by hand through the Host harness, adds components, advances time
 * with Frame or Run, and then checks fog, camera, transforms, audio, animator state or the loaded
 * level. Lit, Rider and Boy build the shared setups, so the expected timings and numbers come from
 * the values set there.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class WorldTests : SceneTest
{
	/// <summary>
	/// Sets the quality level before anything is built. It gives fog start 100 and far clip 3000 as
	/// the scene's own values, so a test can see whether a quality level replaces them. The light
	/// goes from red to blue over a ChangeTime of one second.
	/// </summary>
	static Camera Lit(int quality)
	{
		Host.Quality = quality;
		RenderSettings.fogStartDistance = 100;
		new GameObject("Directional light").AddComponent<Light>();
		LightingController lighting = new GameObject("Lighting").AddComponent<LightingController>();
		lighting.StartLightColor = new Color(1, 0, 0, 1);
		lighting.EndLightColor = new Color(0, 0, 1, 1);
		lighting.StartIntensity = 1;
		lighting.EndFogColor = new Color(1, 1, 1, 1);
		lighting.EndAmbient = new Color(0, 1, 0, 1);
		lighting.ChangeTime = 1;
		new GameObject("Dome").AddComponent<SkyDome>();
		Camera camera = new GameObject("Camera").AddComponent<Camera>();
		camera.farClipPlane = 3000;
		camera.gameObject.AddComponent<SetCamFar>();
		return camera;
	}

	[Fact]
	public void LowQualityShortensTheViewAndTheLightChangesOverTime()
	{
		// At quality 2 the view is shortened: fog runs from 400 to 850, the far clip drops from
		// 3000 to 1000, and the dome is scaled to 1.15.
		Camera camera = Lit(2);
		Host.Frame();
		Assert.Equal(400, RenderSettings.fogStartDistance);
		Assert.Equal(850, RenderSettings.fogEndDistance);
		Assert.Equal(1000, camera.farClipPlane);
		Assert.Equal(1.15f, GameObject.Find("Dome").transform.localScale.x);
		Light light = GameObject.Find("Directional light").GetComponent<Light>();
		Assert.Equal(1, light.color.r);
		// Halfway through the one-second change, intensity, light blue, fog green and ambient
		// green are each expected near 0.5.
		Host.Run(0.5f);
		Assert.Equal(0.5f, light.intensity, 0.001f);
		Assert.Equal(0.5f, light.color.b, 0.001f);
		Assert.Equal(0.5f, RenderSettings.fogColor.g, 0.001f);
		Assert.Equal(0.5f, RenderSettings.ambientLight.g, 0.001f);
		Host.Run(1);
		Assert.Equal(1, light.color.b);
	}

	[Fact]
	public void HigherQualityKeepsTheScenesOwnView()
	{
		Camera camera = Lit(3);
		Host.Frame();
		// At quality 3 the start distance, far clip and dome scale stay as Lit set them.
		Assert.Equal(100, RenderSettings.fogStartDistance);
		Assert.Equal(3000, camera.farClipPlane);
		Assert.Equal(1, GameObject.Find("Dome").transform.localScale.x);
	}

	[Fact]
	public void TheSkyMoves()
	{
		Sun sun = new GameObject("Sun").AddComponent<Sun>();
		sun.speed = 90;
		Cloud cloud = new GameObject("Cloud").AddComponent<Cloud>();
		cloud.speed = 1;
		cloud.rotSpeed = 90;
		UVmover water = new GameObject("Water").AddComponent<UVmover>();
		water.gameObject.AddComponent<MeshRenderer>();
		water.moving = true;
		water.speed = 0.5f;
		MagicDump magic = new GameObject("Magic").AddComponent<MagicDump>();
		UVmover river = Child(magic.gameObject, "River").AddComponent<UVmover>();
		river.gameObject.AddComponent<MeshRenderer>();
		// A speed of 90 for one second is a quarter turn, so the sun and cloud face along x. At
		// speed 0.5 the water's y offset reaches -0.5.
		Host.Run(1);
		Assert.Equal(1, sun.transform.forward.x, 0.001f);
		Assert.Equal(1, cloud.transform.forward.x, 0.001f);
		Assert.True(cloud.transform.position.z < -0.5f);
		Assert.Equal(-0.5f, water.renderer.material.GetTextureOffset("_MainTex").y, 0.001f);
		Assert.Equal(0, magic.GetComponent<Animator>().speed);

		magic.Trigger();
		// The river under the triggered object starts moving between 4.9 and 5.1 seconds after
		// Trigger.
		Host.Run(4.9f);
		Assert.False(river.moving);
		Host.Run(0.2f);
		Assert.True(river.moving);
		Assert.Equal(0.4f, magic.GetComponent<Animator>().speed);
	}

	static Player Rider()
	{
		GameObject rider = Body("OVRCameraController");
		rider.AddComponent<AudioSource>();
		Player player = rider.AddComponent<Player>();
		player.trunk = new GameObject("Trunk");
		// A one-second clip and one-second move and black-screen times keep the ride's timings
		// short.
		player.roars = new[] { new AudioClip("roar", 1) };
		player.timeToMove = 1;
		player.blackScreenTime = 1;
		return player;
	}

	[Fact]
	public void TheRideRunsToTheEndAndLoadsTheNextLevel()
	{
		Player player = Rider();
		TrunkJoint joint = new GameObject("Joint").AddComponent<TrunkJoint>();
		joint.segment = player.trunk.transform;
		Host.Frame();
		Assert.True(player.audio.isPlaying);
		Host.Run(1);
		Assert.Equal(6, player.transform.position.z, 0.2f);

		// Entering the end trigger lifts the rider above 4 within half a second. By 1.1 seconds
		// the rider and the joint are both at y -500.
		Host.Enter(player.gameObject, Body("EndTrigger"));
		Host.Run(0.5f);
		Assert.True(player.transform.position.y > 4);
		Host.Run(0.6f);
		Assert.Equal(-500, player.transform.position.y);
		Assert.Equal(-500, joint.transform.position.y);
		Host.Run(0.5f);
		// The audio then fades: it is partway down at 1.6 seconds and silent by 2.2 seconds.
		Assert.InRange(player.audio.volume, 0.3f, 0.6f);
		Host.Run(0.6f);
		Assert.Equal(0, player.audio.volume);
		Assert.True(RenderSettings.fogEndDistance < 200 && RenderSettings.fogEndDistance > 195);
		Host.Run(14.6f);
		// Unity's bool conversion stays true at 16.8 seconds. By 17.2 seconds level 2 is loaded
		// and the player is destroyed.
		Assert.True(player);
		Host.Run(0.4f);
		Assert.Equal(2, Application.loadedLevel);
		Assert.False(player);
	}

	[Fact]
	public void KeysQuitOrLoadALevel()
	{
		Rider();
		Host.Press("1");
		Host.Press("escape");
		Host.Frame();
		Assert.Equal(1, Application.loadedLevel);
		Assert.True(Host.Quitting);

		Host.NewScene();
		Application.LoadLevel(5);
		Boy();
		Host.Press("1");
		Host.Press("escape");
		Host.Frame();
		// After level 5 is loaded and the boy is added, the same keys lead to level 0.
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Host.Quitting);
	}

	static BoyP Boy()
	{
		GameObject boy = Body("Boy");
		boy.AddComponent<Animator>();
		Source(boy, 1);
		BoyP script = boy.AddComponent<BoyP>();
		script.endPos = new GameObject("End").transform;
		script.endPos.position = new Vector3(0, 0, 10);
		script.aniSpeed = 0.5f;
		script.particle = Host.Prefab("Blast");
		boy.AddComponent<NavMeshAgent>();
		return script;
	}

	[Fact]
	public void TheBoyWalksStopsAndIsHitOnce()
	{
		BoyP boy = Boy();
		NavMeshAgent agent = boy.GetComponent<NavMeshAgent>();
		Animator animator = boy.GetComponent<Animator>();
		Host.Run(1);
		Assert.Equal(10, agent.destination.z);
		Assert.Equal(3.5f, boy.transform.position.z, 0.1f);
		Assert.Equal(0.5f, animator.speed);
		Host.Run(8.4f);
		// The Stop flag flips between 9.4 and 9.6 seconds.
		Assert.False(animator.GetBool("Stop"));
		Host.Run(0.2f);
		Assert.True(animator.GetBool("Stop"));

		// Fog end is set to 300 so the final check can see it move to about 228.
		RenderSettings.fogEndDistance = 300;
		GameObject ball = Body("Ball");
		Host.Collide(boy.gameObject, ball, Vector3.zero);
		// Two collisions with the same ball still give one hit and one blast.
		Host.Collide(boy.gameObject, ball, Vector3.zero);
		Assert.True(boy.audio.isPlaying && animator.GetBool("Hit"));
		Assert.Equal(0, agent.speed);
		Host.Run(1.1f);
		// The blast prefab appears between 1.1 and 1.3 seconds after the hit, and Main_03 loads
		// between 5.9 and 6.1 seconds.
		Assert.Null(GameObject.Find("Blast(Clone)"));
		Host.Run(0.2f);
		Assert.NotNull(GameObject.Find("Blast(Clone)"));
		Host.Run(4.6f);
		Assert.Single(Object.FindObjectsOfType(typeof(GameObject)), o => o.name == "Blast(Clone)");
		Assert.Equal("", Application.loadedLevelName);
		Host.Run(0.2f);
		Assert.Equal("Main_03", Application.loadedLevelName);
		Assert.Equal(228, RenderSettings.fogEndDistance, 0.5f);
	}

	[Fact]
	public void AnyKeyEndsTheCredits()
	{
		new GameObject("Credits").AddComponent<Creddits>();
		// A frame with no key pressed must not quit.
		Host.Frame();
		Assert.False(Host.Quitting);
		Host.Press("space");
		Host.Frame();
		Assert.True(Host.Quitting);
	}
}
