/*
 * Checks the traffic scripts: the highway spawner and its cars, PushCar, the UFO generator, single
 * UFOs with their beams and colliders, and the mother ship. Node makes a bare waypoint at a given
 * z. Each test leaves a system idle for a while, calls Trigger, then follows the spawned copies
 * through their components, velocities and lifetimes.
 */
using UnityEngine;
using UnityHost;
using Xunit;

public class FleetTests : SceneTest
{
	static Transform Node(string name, float z)
	{
		GameObject g = new GameObject(name);
		g.transform.position = new Vector3(0, 0, z);
		return g.transform;
	}

	[Fact]
	public void TheHighwaySendsCarsFromNodeToNodeOnceTurnedOn()
	{
		TurnOnHighwaySystem system = new GameObject("Highway").AddComponent<TurnOnHighwaySystem>();
		GameObject spawner = Child(system.gameObject, "Spawner");
		HighwayScript highway = spawner.AddComponent<HighwayScript>();
		HighwayNode first = Node("First", 100).gameObject.AddComponent<HighwayNode>();
		first.next = Node("Second", 200).gameObject.AddComponent<HighwayNode>();
		first.next.next = first;
		highway.highwayNodes = new[] { first.transform };
		highway.spawnObject = spawner;
		highway.vehiclePrefabs = new[] { Host.Prefab("Car") };
		highway.vehiclePrefabs[0].AddComponent<Rigidbody>().useGravity = false;
		highway.vehiclePrefabs[0].AddComponent<BoxCollider>();
		Host.Run(1);
		// Until Trigger GameObject.Find cannot see the Spawner child, and no car exists.
		Assert.Null(GameObject.Find("Spawner"));
		Assert.Null(GameObject.Find("Car(Clone)"));

		system.Trigger();
		Host.Frame();
		GameObject car = GameObject.Find("Car(Clone)");
		NavMeshAgent agent = car.GetComponent<NavMeshAgent>();
		// A new car sits on the HighwayCar layer at scale 1.5, with an agent at speed 150 heading
		// for the node at z 100; half a second later it heads for the next node, at z 200, and a
		// second car has spawned.
		Assert.Equal("HighwayCar", LayerMask.LayerToName(car.layer));
		Assert.Equal(1.5f, car.transform.localScale.x);
		Assert.Equal(150, agent.speed);
		Assert.Equal(100, agent.destination.z);
		Host.Run(0.5f);
		Assert.Equal(200, agent.destination.z);
		Assert.Equal(2, Object.FindObjectsOfType(typeof(HighwayCar)).Length);

		// A hit from a Default-layer truck removes the agent and throws the car faster than 30,
		// whose square is 900; the car is destroyed between 4.9 and 5.1 seconds later.
		Host.Collide(car, OnLayer("Truck", "Default"), Vector3.zero);
		Host.Frame();
		Assert.Null(car.GetComponent<NavMeshAgent>());
		Assert.True(car.rigidbody.velocity.sqrMagnitude > 900);
		Host.Run(4.9f);
		Assert.True(car);
		Host.Run(0.2f);
		Assert.False(car);
		GameObject exited = GameObject.Find("Car(Clone)");
		GameObject exit = Body("Exit").AddComponent<HighwayCarDelete>().gameObject;
		GameObject debris = Body("Debris");
		// The exit and the EnterToDestroy pit must destroy cars and debris alike after a frame.
		Host.Enter(exit, exited);
		Host.Enter(exit, debris);
		Host.Frame();
		GameObject dropped = GameObject.Find("Car(Clone)");
		Host.Enter(Body("Pit").AddComponent<EnterToDestroy>().gameObject, dropped);
		Host.Frame();
		Assert.False(exited || dropped || debris);
	}

	[Fact]
	public void CarsShrugOffTheGroundButNotAWall()
	{
		GameObject car = Body("Car");
		car.AddComponent<Rigidbody>().useGravity = false;
		NavMeshAgent agent = car.AddComponent<NavMeshAgent>();
		car.AddComponent<PushCar>();
		Host.Frame();
		// A Ground-layer hit leaves car and agent alone for 6 seconds; a hit from an ordinary wall
		// destroys the car within 5.1.
		Host.Collide(car, OnLayer("Road", "Ground"), Vector3.zero);
		Host.Run(6);
		Assert.True(car && agent);
		Host.Collide(car, Body("Wall"), Vector3.zero);
		Host.Run(5.1f);
		Assert.False(car);
	}

	[Fact]
	public void TheGeneratorSendsOutUFOsOnceTurnedOn()
	{
		GameObject saucer = Host.Prefab("Saucer");
		GameObject ufo = Child(saucer, "UFO");
		ufo.AddComponent<UFO>();
		Child(Child(ufo, "ufo"), "UFOgeo").AddComponent<MeshRenderer>().enabled = false;
		Child(ufo, "Tractorbeam");
		GameObject fleet = new GameObject("Fleet");
		UFOGenerator generator = fleet.AddComponent<UFOGenerator>();
		TurnOnUFOGenerator turnOn = fleet.AddComponent<TurnOnUFOGenerator>();
		generator.NextGeneration = 1;
		generator.UFOPrefab = saucer;
		generator.nodes01 = generator.nodes02 = generator.nodes03 = generator.nodes04 = new[] { Node("Far", 100) };
		generator.UFOMoveForce = 100;
		generator.UFONodeDistance = 7;
		Host.Run(1.5f);
		Assert.Null(GameObject.Find("Saucer(Clone)"));

		turnOn.Trigger();
		Host.Run(1.1f);
		Transform copy = GameObject.Find("Saucer(Clone)").transform.FindChild("UFO");
		UFO flying = copy.GetComponent<UFO>();
		Assert.True(flying.moving);
		// The copy must share the generator's very node array, carry its force and node distance,
		// show the hidden UFOgeo mesh and lose Tractorbeam, which FindChild would still find if it
		// were only inactive.
		Assert.Same(generator.nodes01, flying.nodes);
		Assert.Equal(100, flying.moveForce);
		Assert.Equal(7, flying.nodeDist);
		Assert.True(copy.FindChild("ufo").FindChild("UFOgeo").GetComponent<MeshRenderer>().enabled);
		Assert.Null(copy.FindChild("Tractorbeam"));
		Host.Run(0.5f);
		Assert.True(copy.position.z > 0);
	}

	[Fact]
	public void AUFOLoopsOrStopsAtItsLastNodeAndItsBeamPullsWhatIsInside()
	{
		UFO ufo = new GameObject("UFO").AddComponent<UFO>();
		ufo.rigidbody.useGravity = false;
		ufo.nodes = new[] { Node("A", 0), Node("B", 3) };
		Drop_Object drop = ufo.gameObject.AddComponent<Drop_Object>();
		drop.NextGeneration = 100;
		UFO looping = new GameObject("Looping").AddComponent<UFO>();
		looping.rigidbody.useGravity = false;
		looping.nodes = ufo.nodes;
		looping.looping = true;
		Host.Frame();
		Assert.False(drop.enabled);
		ufo.Trigger();
		looping.Trigger();
		Assert.True(drop.enabled);
		Host.Run(0.04f);
		// Triggering enables the Drop_Object; within 0.04 seconds the UFO with nodes at z 0 and 3
		// has stopped at its last node, while the looping one keeps moving.
		Assert.False(ufo.moving);
		Assert.True(looping.moving);
		Assert.Equal(40, ufo.rigidbody.velocity.z, 0.001f);
		Assert.Equal(0, looping.rigidbody.velocity.z, 0.001f);

		GameObject beam = Child(new GameObject("Ship"), "Beam");
		UFO_Beam pull = beam.AddComponent<UFO_Beam>();
		pull.beams = new[] { Child(beam, "Light") };
		pull.beams[0].SetActive(false);
		GameObject cow = OnLayer("Cow", "Default");
		cow.transform.position = new Vector3(0, -20, 0);
		Host.Frame();
		// Entering the beam switches its Light on, staying pulls the cow up at 1 unit per second,
		// and leaving switches the light off, so Find no longer sees it.
		Host.Enter(beam, cow);
		Assert.NotNull(GameObject.Find("Light"));
		Host.Stay(beam, cow);
		Host.Frame();
		Assert.Equal(1, cow.rigidbody.velocity.y, 0.001f);
		Host.Exit(beam, cow);
		Assert.Null(GameObject.Find("Light"));

		GameObject shell = new GameObject("Shell");
		shell.AddComponent<SphereCollider>();
		shell.AddComponent<UFOCollider>();
		Body("OVRCameraController");
		Host.Frame();
		Assert.Null(shell.GetComponent<SphereCollider>());
	}

	[Fact]
	public void TheMotherShipSpinsThenLiftsWhatIsBelow()
	{
		ufoMother mother = new GameObject("Mother").AddComponent<ufoMother>();
		mother.rigidbody.useGravity = false;
		mother.nodes = new[] { Node("Home", 100) };
		Child(mother.gameObject, "Tractorbeam").SetActive(false);
		mother.endContainer = new GameObject("Town");
		Rigidbody house = Child(mother.endContainer, "House").AddComponent<Rigidbody>();
		house.useGravity = false;
		house.transform.position = new Vector3(0, -10, 0);
		// Before Trigger the mother only spins, with no velocity along z and its beam inactive;
		// Trigger shows the beam at once, and a frame later the house below is lifted and the ship
		// moves along z.
		Host.Run(1);
		Assert.NotEqual(0, mother.transform.rotation.y);
		Assert.Equal(0, mother.rigidbody.velocity.z);
		Assert.Null(GameObject.Find("Tractorbeam"));

		mother.Trigger();
		Assert.NotNull(GameObject.Find("Tractorbeam"));
		Host.Frame();
		Assert.Equal(211.6f, house.velocity.y, 0.01f);
		Assert.Equal(0.6f, mother.rigidbody.velocity.z, 0.001f);
	}
}
