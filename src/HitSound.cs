/*
 * On a collision with a rigidbody on the Trunk layer, spawns the hitSound prefab here and parents
 * it to this object. Another can play only once soundObj has been destroyed.
 */
using UnityEngine;

public class HitSound : MonoBehaviour {
	
	public GameObject hitSound;
	private GameObject soundObj;
	
	void OnCollisionEnter(Collision otherObject){

		if(otherObject.rigidbody != null){
			if(LayerMask.LayerToName(otherObject.gameObject.layer) == "Trunk"){
				
				if(soundObj == null){
					if(hitSound != null){
						
						soundObj = Instantiate(hitSound,transform.position,Quaternion.identity) as GameObject;
						soundObj.transform.parent = transform;

					}
				}

			}
		}
	}
}
