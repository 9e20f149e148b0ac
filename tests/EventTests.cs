/*
 * Checks that an EventTrigger zone fires only for the rider, named OVRCameraController, and wakes
 * only actors whose triggerName matches the zone's name.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class EventTests : SceneTest
{
	[Fact]
	public void TheRiderSetsOffTheActorsNamedForTheZoneOnce()
	{
		GameObject rider = Body("OVRCameraController");
		GameObject zone = new GameObject("Circus");
		zone.AddComponent<EventTrigger>();
		PlaySound band = new GameObject("Band").AddComponent<PlaySound>();
		band.triggerName = "Circus";
		band.soundClip = Source(band.gameObject, 10);
		PlaySound other = new GameObject("Other").AddComponent<PlaySound>();
		other.triggerName = "Elsewhere";
		other.soundClip = Source(other.gameObject, 10);
		RingLeader leader = new GameObject("RingLeader").AddComponent<RingLeader>();
		leader.triggerName = "Circus";
		leader.speed = 10;
		Host.Frame();
		Assert.True(zone.GetComponent<BoxCollider>().isTrigger);
		Assert.NotNull(leader.GetComponent<Animator>());

		// A body named Trunk entering the zone sets nothing off.
		Host.Enter(zone, Body("Trunk"));
		Host.Frame();
		Assert.False(band.soundClip.isPlaying);

		rider.transform.position = new Vector3(0, 0, 10);
		Host.Enter(zone, rider);
		Host.Frame();
		Assert.True(band.soundClip.isPlaying);
		Assert.False(other.soundClip.isPlaying);
		Assert.True(leader.rigidbody.velocity.z > 0);
		// The zone is destroyed once it fires, so it can go off only once.
		Assert.True(zone == null);
	}
}
