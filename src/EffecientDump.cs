/*
 * Hides and shows MeshRenderers by where objects lie along z, so only a moving window of sections
 * around the player is drawn. Start sorts every GameObject into one of six z bands and shows bands
 * 1 to 3. Update moves the window each time the player passes the far edge of a band. The
 * TurnOn/TurnOffSection methods use the turrning flags and element counters shared across calls.
 */
using UnityEngine;
using System.Collections.Generic;

public class EffecientDump : MonoBehaviour {


	GameObject[] AllOfTheThings;
	int CurrentSection=0;

	Vector2[] secction;
	List<GameObject>[] SectionThings;
	Transform player;




	bool turrningOn = false;
	bool turrningOff = false;
	int secToTurnOn;
	int secToTurnOff;

	int currentOffElement=0;
	int currentOnElement=0;
	// Use this for initialization
	void Start () {

		// Each entry holds a band's z range as (min, max), and index 0 is left unset.
		secction = new Vector2[7];
		secction [1] = new Vector2 (-2000f, -300f);
		secction [2] = new Vector2 (-300f, -42f);
		secction [3] = new Vector2 (-42f, 300f);
		secction [4] = new Vector2 (300f, 500f);
		secction [5] = new Vector2 (500f, 800f);
		secction [6] = new Vector2 (800f, 2000f);


		
		SectionThings = new List<GameObject>[7];
		SectionThings[1] = new List<GameObject>();
		SectionThings[2] = new List<GameObject>();
		SectionThings[3] = new List<GameObject>();
		SectionThings[4] = new List<GameObject>();
		SectionThings[5] = new List<GameObject>();
		SectionThings[6] = new List<GameObject>();


		player = GameObject.Find ("CameraLeft").transform;
		
		AllOfTheThings = FindObjectsOfTypeAll(typeof(GameObject)) as GameObject[];
		foreach (GameObject g in AllOfTheThings) {

			float zLoc = g.transform.position.z;


			// Both bounds are strict, so an object at exactly z = -300 or any other boundary, or
			// outside -2000 to 2000, joins no list and its renderer is never toggled here.
			if(zLoc > secction[1].x  && zLoc < secction[1].y){
				SectionThings[1].Add(g);
			}
			else if(zLoc > secction[2].x  && zLoc < secction[2].y){
				SectionThings[2].Add(g);
			}
			else if(zLoc > secction[3].x  && zLoc < secction[3].y){
				SectionThings[3].Add(g);
			}
			else if(zLoc > secction[4].x  && zLoc < secction[4].y){
				SectionThings[4].Add(g);
			}
			else if(zLoc > secction[5].x  && zLoc < secction[5].y){
				SectionThings[5].Add(g);
			}
			else if(zLoc > secction[6].x  && zLoc < secction[6].y){
				SectionThings[6].Add(g);
			}


		}

		ForceOnSection (1);
		ForceOnSection (2);
		ForceOnSection (3);

		ForceOffSection (4);
		ForceOffSection (5);
		ForceOffSection (6);




	}
	
	// Update is called once per frame
	void Update () {

		if (turrningOn) {

			TurnOnSection (secToTurnOn);
				}
		if (turrningOff) {
			
			TurnOffSection (secToTurnOff);
		}

		// CurrentSection counts how far the window has moved. For example, once the player's z
		// passes -42 (the top of band 2), band 4 is shown and band 1 hidden. Passing 300, 500 and
		// 800 then advances it in turn, and case 4 does nothing more.
		switch(CurrentSection){
		case 0:
			if(player.position.z > secction[2].y){
				ForceOnSection(4);
				ForceOffSection(1);
				CurrentSection ++;
			} 

			break;
		case 1:
			if(player.position.z > secction[3].y){
				ForceOnSection(5);
				ForceOffSection(2);

				CurrentSection ++;
			} 
			
			break;
		case 2:
			if(player.position.z > secction[4].y){
				ForceOnSection(6);
				ForceOffSection(3);

				CurrentSection ++;
			} 
			
			break;
		case 3:
			if(player.position.z > secction[5].y){
				ForceOffSection(4);
				CurrentSection ++;
			} 
			
			break;
		case 4:
			
			break;

		}


	}


	public void ForceOnSection(int SectionNumber){

		foreach(GameObject g in SectionThings[SectionNumber]){
			// Entries destroyed since Start compare equal to null and are skipped.
			if(g != null){
			MeshRenderer render = g.GetComponent<MeshRenderer>();
			if(render != null){
				render.enabled = true;
			}
				}
		}
	}

	public void ForceOffSection(int SectionNumber){
		
		foreach(GameObject g in SectionThings[SectionNumber]){
			if(g != null){
			MeshRenderer render = g.GetComponent<MeshRenderer>();
			if(render != null){
				render.enabled = false;
			}
				}
		}
	}

	public void TurnOnSection(int SectionNumber){
	

			// The loop runs Count times and currentOnElement advances on each pass, so one call
			// walks every remaining element. The inner check stops it from running past the end
			// when the counter starts above zero.
			for(int i =0; i <SectionThings[SectionNumber].Count; i++){

			if(currentOnElement < SectionThings[SectionNumber].Count){
				if(SectionThings[SectionNumber][currentOnElement] != null){
					MeshRenderer render = SectionThings[SectionNumber][currentOnElement].GetComponent<MeshRenderer>();
					if(render != null){
						render.enabled = true;
					}
				}
				currentOnElement ++;	
				}
			}
			// Resetting the counter and clearing the flag ends the work, so Update stops calling
			// this method.
			if(currentOnElement >= SectionThings[SectionNumber].Count){
				currentOnElement =0;
				turrningOn = false;
			}


	
	}
	
	public void TurnOffSection(int SectionNumber){


		for(int i =0; i <SectionThings[SectionNumber].Count; i++){
			if(currentOffElement < SectionThings[SectionNumber].Count){
				if(SectionThings[SectionNumber][currentOffElement] != null){
					MeshRenderer render = SectionThings[SectionNumber][currentOffElement].GetComponent<MeshRenderer>();
					if(render != null){
						render.enabled = false;
					}
				}
				currentOffElement += 1;	
			}
		}
			// Works like TurnOnSection, but with its own counter and flag, so both can be in
			// progress at once.
			if(currentOffElement >= SectionThings[SectionNumber].Count){
				currentOffElement =0;
				turrningOff = false;
			}
	}
}
