/*
 * Builds each breakable scene in code, drives it with Host.Frame, Host.Run and Host.Collide, and
 * asserts what survives, what is spawned and where. The constructor runs after the base
 * constructor has reset the scene, so every test has a SoundContainer whose Crash and Tinkle
 * prefabs supply the Crash(Clone) and Tinkle(Clone) objects found later. A destroyed object is
 * expected to convert to false, and since Unity destroys at the end of a frame, those checks
 * follow a Host.Frame call.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class BreakTests : SceneTest
{
	public BreakTests()
	{
		GameObject container = new GameObject("SoundContainer");
		container.AddComponent<SoundCrashs>().crashSound = new[] { Host.Prefab("Crash") };
		container.AddComponent<ShardSounds>().shardSounds = new[] { Host.Prefab("Tinkle") };
	}

	[Fact]
	public void AHardEnoughHitReplacesABreakableByItsPieces()
	{
		Breakable vase = Body("Vase").AddComponent<Breakable>();
		vase.brokenObj = Host.Prefab("Pieces");
		vase.particle = Host.Prefab("Dust");
		vase.strength = 10;
		vase.transform.position = new Vector3(1, 2, 3);
		vase.transform.localScale = new Vector3(2, 2, 2);
		vase.rigidbody.useGravity = false;
		GameObject rock = OnLayer("Rock", "Default");
		Host.Frame();
		// With strength 10, a hit passed as 6 leaves the vase whole and one passed as 7 breaks it,
		// so the limit lies between those two values.
		Host.Collide(vase.gameObject, rock, new Vector3(0, 0, 6));
		Host.Frame();
		Assert.True(vase);

		Host.Collide(vase.gameObject, rock, new Vector3(0, 0, 7));
		Host.Frame();
		Assert.False(vase);
		// The pieces must take the vase's world position and its scale of 2. Comparing ToString
		// output, which rounds to one decimal, keeps tiny float errors from failing the check.
		Transform pieces = GameObject.Find("Pieces(Clone)").transform;
		Assert.Equal(new Vector3(1, 2, 3).ToString(), pieces.position.ToString());
		Assert.Equal(2, pieces.localScale.x);
		Assert.NotNull(pieces.FindChild("Dust(Clone)"));
		Assert.NotNull(pieces.FindChild("Crash(Clone)"));
	}

	[Fact]
	public void IdleBreakablesFloatUntilHitAndBuildingsIgnoreBuildingsAndGround()
	{
		Idle_Breakable crate = Body("Crate").AddComponent<Idle_Breakable>();
		Idle_Breakable house = Body("House").AddComponent<Idle_Breakable>();
		house.isBuilding = true;
		Host.Frame();
		Assert.False(crate.rigidbody.useGravity || house.rigidbody.useGravity);
		// No frame runs before the asserts, so each change has to happen inside the collision call
		// itself. The crate falls on touching Ground; the house, marked as a building, ignores
		// Ground and Building and drops only when Trunk hits it.
		Host.Collide(crate.gameObject, OnLayer("Ground", "Ground"), Vector3.zero);
		Host.Collide(house.gameObject, OnLayer("Ground", "Ground"), Vector3.zero);
		Host.Collide(house.gameObject, OnLayer("Other", "Building"), Vector3.zero);
		Assert.True(crate.rigidbody.useGravity);
		Assert.False(house.rigidbody.useGravity);
		Host.Collide(house.gameObject, OnLayer("Trunk", "Trunk"), Vector3.zero);
		Assert.True(house.rigidbody.useGravity);
	}

	[Fact]
	public void AShardSoundsOnceOnAHardHitThenSleepsAndGoes()
	{
		GameObject glass = Body("Glass");
		glass.AddComponent<MeshRenderer>().enabled = false;
		glass.AddComponent<MeshCollider>();
		glass.AddComponent<Rigidbody>().useGravity = false;
		Shard shard = glass.AddComponent<Shard>();
		shard.hitParticle = Host.Prefab("Flash");
		GameObject rock = OnLayer("Rock", "Default");
		Host.Frame();
		Assert.True(glass.GetComponent<MeshRenderer>().enabled);
		// A hit passed as 42 adds no child and two passed as 43 add two in all, so the threshold
		// lies between 42 and 43.
		Host.Collide(glass, rock, new Vector3(0, 0, 42));
		Assert.Equal(0, glass.transform.childCount);
		Host.Collide(glass, rock, new Vector3(0, 0, 43));
		Host.Collide(glass, rock, new Vector3(0, 0, 43));
		Assert.Equal(2, glass.transform.childCount);
		Assert.NotNull(glass.transform.FindChild("Tinkle(Clone)"));

		// The MeshCollider must last to 6.9 seconds and be gone by 7.1; after that, a height of
		// -201 must remove the shard within one frame.
		Host.Run(6.9f);
		Assert.NotNull(glass.GetComponent<MeshCollider>());
		Host.Run(0.2f);
		Assert.Null(glass.GetComponent<MeshCollider>());
		glass.transform.position = new Vector3(0, -201, 0);
		Host.Frame();
		Assert.False(glass);
	}

	[Fact]
	public void APlaneFliesTurnsAndDropsWhenHit()
	{
		Plane plane = Body("Plane").AddComponent<Plane>();
		plane.gameObject.AddComponent<Rigidbody>().useGravity = false;
		plane.speed = 10;
		plane.particle = Host.Prefab("Fire");
		plane.breakSound = Host.Prefab("Bang");
		plane.brokenObj = Host.Prefab("Wreck");
		// At speed 10 the plane covers 20 units in 2 seconds while facing +z, then turns through
		// +x until it faces -z.
		Host.Run(2);
		Assert.Equal(20, plane.transform.position.z, 0.3f);
		Assert.Equal(1, plane.transform.forward.z, 0.001f);
		Host.Run(1);
		Assert.Equal(1, plane.transform.forward.x, 0.05f);
		Host.Run(2);
		Assert.Equal(-1, plane.transform.forward.z, 0.05f);

		GameObject bird = OnLayer("Bird", "Default");
		// The first hit turns gravity on and stops forward travel, as z holds still for half a
		// second, yet leaves the plane whole; the second destroys it and spawns Wreck, Fire and
		// Bang at the top level.
		Host.Collide(plane.gameObject, bird, new Vector3(0, 0, 14));
		Vector3 at = plane.transform.position;
		Host.Run(0.5f);
		Assert.True(plane.rigidbody.useGravity);
		Assert.Equal(at.z, plane.transform.position.z, 0.001f);
		Assert.True(plane);
		Host.Collide(plane.gameObject, bird, new Vector3(0, 0, 15));
		Host.Frame();
		Assert.False(plane);
		Assert.NotNull(GameObject.Find("Wreck(Clone)"));
		Assert.NotNull(GameObject.Find("Fire(Clone)"));
		Assert.NotNull(GameObject.Find("Bang(Clone)"));
	}

	[Fact]
	public void StartPushesAndMassNearTheTarget()
	{
		ExplodeHouse house = new GameObject("House").AddComponent<ExplodeHouse>();
		Lettering letter = new GameObject("Letter").AddComponent<Lettering>();
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<Rigidbody>();
		StartForce push = crate.AddComponent<StartForce>();
		push.direction = new Vector3(0, 0, 2);
		push.force = 50;
		TurnDownMass mass = crate.AddComponent<TurnDownMass>();
		// The crate starts 5 units from the target; at the asserted 1 unit per second with gravity
		// off it comes within 3 units after about 2 seconds, so its mass is still 1 after one
		// frame and 0.1 after 2.1 seconds more.
		mass.objectDistanceFrom = new GameObject("Target").transform;
		mass.objectDistanceFrom.position = new Vector3(0, 0, 5);
		mass.distanceToTurnOff = 3;
		mass.endMass = 0.1f;
		house.rigidbody.useGravity = letter.rigidbody.useGravity = crate.rigidbody.useGravity = false;
		Host.Frame();
		Assert.Equal(1, crate.rigidbody.velocity.z, 0.001f);
		Assert.Equal(1, crate.rigidbody.mass);
		foreach (float v in new[] { house.rigidbody.velocity.x, house.rigidbody.velocity.y, house.rigidbody.velocity.z })
			Assert.InRange(v, 19.9f, 40);
		foreach (float v in new[] { letter.rigidbody.velocity.x, letter.rigidbody.velocity.y, letter.rigidbody.velocity.z })
			Assert.InRange(v, 0.19f, 1);
		Host.Run(2.1f);
		Assert.Equal(0.1f, crate.rigidbody.mass);
	}

	[Fact]
	public void DebrisFallsFromTheSpawnPointAndGoesAfterTwentySeconds()
	{
		// The hidden renderer, mass 5, lack of gravity, Idle_Breakable and BoxCollider set on the
		// prefab are what the asserts below expect Drop_Object to undo on each copy.
		GameObject prefab = Host.Prefab("Rubble");
		prefab.AddComponent<MeshRenderer>().enabled = false;
		prefab.AddComponent<Idle_Breakable>().rigidbody.mass = 5;
		prefab.rigidbody.useGravity = false;
		prefab.AddComponent<Breakable>();
		prefab.AddComponent<BoxCollider>();
		Drop_Object drop = new GameObject("Dropper").AddComponent<Drop_Object>();
		drop.NextGeneration = 1;
		drop.prefabArray = new[] { prefab };
		drop.spawnObject = new GameObject("Spawn");
		drop.spawnObject.transform.position = new Vector3(0, 50, 0);
		Host.Run(0.9f);
		Assert.Null(GameObject.Find("Rubble(Clone)"));
		Host.Run(0.2f);
		GameObject rubble = GameObject.Find("Rubble(Clone)");
		Assert.True(rubble.GetComponent<MeshRenderer>().enabled);
		Assert.Null(rubble.GetComponent<Idle_Breakable>());
		Assert.True(rubble.rigidbody.useGravity);
		Assert.Equal(1, rubble.rigidbody.mass);
		Assert.Equal(float.MaxValue, rubble.GetComponent<Breakable>().strength);
		Assert.Null(rubble.GetComponent<BoxCollider>());
		Assert.Equal(0.75f, rubble.GetComponent<SphereCollider>().radius);
		Assert.True(rubble.rigidbody.velocity.y < -20);
		// The copy appears at about 1 second and must still be there 19.5 seconds later but gone
		// half a second after that.
		Host.Run(19.5f);
		Assert.True(rubble);
		Host.Run(0.5f);
		Assert.False(rubble);
	}
}
