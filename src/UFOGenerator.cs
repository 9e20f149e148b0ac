using UnityEngine;
    
/// <summary>
/// Spawns a UFO each time timer reaches NextGeneration, giving it one of four random paths.
/// </summary>
public class UFOGenerator : MonoBehaviour
{
	public float NextGeneration;
	private float timer = 0;
	//setting up an array of empty gameobjects, to tell UFO where to move to
	public GameObject UFOPrefab;
	public Transform[] nodes01;
	public Transform[] nodes02;
	public Transform[] nodes03;
	public Transform[] nodes04;
	public int UFOMoveForce;
	public int UFONodeDistance;
    	

	// Use this for initialization
	void Start ()
	{

	}

	// Update is called once per frame
	void Update ()
	{
		timer += Time.deltaTime;
		 	
		if (timer >= NextGeneration) { 
			// Subtracting keeps the time past NextGeneration, so UFOs come NextGeneration apart.
			timer -= NextGeneration;
			createUFO();
        
       
    	}
		}
	
	void createUFO()
{
       	GameObject newUFO = Instantiate(UFOPrefab, transform.position, transform.rotation) as GameObject;
       	UFO newUfomove = newUFO.transform.FindChild("UFO").GetComponent<UFO>();
	//activate the moving boolean and tell the UFO which "path" movement system to use, and how fast to move
		int randomPath = Random.Range(0,4);
	
		if(randomPath == 0){newUfomove.nodes = nodes01;}
		if(randomPath == 1){newUfomove.nodes = nodes04;}
		if(randomPath == 2){newUfomove.nodes = nodes03;}
		if(randomPath == 3){newUfomove.nodes = nodes02;}
    		
		newUfomove.moving = true;
    		
    		
		newUfomove.moveForce = UFOMoveForce;
		newUfomove.nodeDist = UFONodeDistance;
	
		// The prefab must contain UFO/ufo/UFOgeo and UFO/Tractorbeam. Spawned UFOs lose their
		// tractor beam.
		MeshRenderer ufoMesh = newUFO.transform.FindChild("UFO").gameObject.transform.FindChild("ufo").gameObject.transform.FindChild("UFOgeo").gameObject.GetComponent<MeshRenderer>();
		ufoMesh.enabled = true;
		Destroy(newUFO.transform.FindChild("UFO").gameObject.transform.FindChild("Tractorbeam").gameObject);
    	}

}
