/*
 * Trigger volume that pulls rigidbodies toward its parent's position and shows beam objects while
 * any are inside. rigsInBeam counts rigidbodies entering minus those leaving; beams turn on at
 * each entry and off when the count reaches 0. Each physics step, a body inside gets an impulse of
 * size force toward the parent.
 */
using UnityEngine;
    
public class UFO_Beam : MonoBehaviour
	{
		public GameObject[] beams;
		public float force = 1;
		private Transform parent;
		private int rigsInBeam;
		private Material mat;
		// Use this for initialization

		void Start ()
		{
			parent = transform.parent;

		}

		void Update ()
		{

		}

		void OnTriggerEnter (Collider other)
		{

			if (other.GetComponent<Rigidbody> ()) {
				rigsInBeam ++;
				for (int i = 0; i < beams.Length; i++) {
					beams [i].SetActive (true);
				}

			}
		}

		void OnTriggerExit (Collider other)
		{
			if (other.GetComponent<Rigidbody> ()) {
				rigsInBeam --;
			}
			if(rigsInBeam ==0){
				for (int i = 0; i < beams.Length; i++) {
					beams [i].SetActive (false);
				}
			}
		}
		void OnTriggerStay (Collider other)
		{
				Debug.Log("Item Entered Beam");
			if (other.GetComponent<Rigidbody> ()) {
				Rigidbody rock = other.gameObject.GetComponent<Rigidbody> ();
				rock.AddForce((parent.position-other.transform.position).normalized*force, ForceMode.Impulse);
			}

		}
	}
