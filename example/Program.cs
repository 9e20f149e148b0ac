// The start: plays the host's part. It builds one scene in code from the scripts, runs its frames,
// says when the rider enters the event zone, and prints what came of it.
using System;
using UnityEngine;
using UnityHost;

static class Program
{
	static void Main()
	{
		Host.NewScene();
		Host.Quality = 1;
		new GameObject("SoundContainer").AddComponent<SoundCrashs>().crashSound = new GameObject[0];
		new GameObject("Directional light").AddComponent<Light>();
		LightingController lighting = new GameObject("Lighting").AddComponent<LightingController>();
		lighting.StartLightColor = new Color(1, 0.9f, 0.7f, 1);
		lighting.EndLightColor = new Color(0.3f, 0.3f, 0.6f, 1);
		lighting.StartIntensity = 1;
		lighting.EndIntensity = 0.2f;
		lighting.StartFogColor = new Color(0.6f, 0.6f, 0.6f, 1);
		lighting.EndFogColor = new Color(0.2f, 0.2f, 0.3f, 1);
		lighting.ChangeTime = 4;

		GameObject rider = new GameObject("OVRCameraController");
		rider.AddComponent<BoxCollider>();
		rider.AddComponent<AudioSource>();
		Player player = rider.AddComponent<Player>();
		player.trunk = new GameObject("Trunk");
		player.roars = new AudioClip[] { new AudioClip("roar", 2) };

		GameObject zone = new GameObject("CircusZone");
		zone.transform.position = new Vector3(0, 0, 12);
		zone.AddComponent<EventTrigger>();

		GameObject leader = new GameObject("RingLeader");
		leader.transform.position = new Vector3(5, 0, 40);
		RingLeader ringLeader = leader.AddComponent<RingLeader>();
		ringLeader.triggerName = zone.name;
		ringLeader.speed = 20;
		leader.rigidbody.useGravity = false;

		GameObject band = new GameObject("Band");
		PlaySound playSound = band.AddComponent<PlaySound>();
		playSound.triggerName = zone.name;
		playSound.soundClip = band.AddComponent<AudioSource>();
		playSound.soundClip.clip = new AudioClip("march", 30);
		playSound.loop = true;
		band.AddComponent<MagicDump>().triggerName = zone.name;

		for (int frame = 1; frame <= 200 && !Host.Quitting; frame++)
		{
			Host.Frame();
			if (zone && rider.transform.position.z >= zone.transform.position.z)
			{
				Console.WriteLine("t={0:F2}: the rider enters {1}", Time.time, zone.name);
				Host.Enter(zone, rider);
			}
			if (frame % 50 == 0)
				Console.WriteLine("t={0:F2}: rider at {1}, zone {2}, ring leader at {3} moving {4}, band playing {5}, light {6} x{7:F2}, fog {8} {9}-{10}",
					Time.time, rider.transform.position, zone ? "waiting" : "gone", leader.transform.position, leader.rigidbody.velocity,
					playSound.soundClip.isPlaying, GameObject.Find("Directional light").GetComponent<Light>().color,
					GameObject.Find("Directional light").GetComponent<Light>().intensity, RenderSettings.fogColor,
					RenderSettings.fogStartDistance, RenderSettings.fogEndDistance);
		}
	}
}
