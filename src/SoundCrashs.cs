/*
 * Holds an inspector-set list of crash sound prefab objects.
 */
using UnityEngine;

public class SoundCrashs : MonoBehaviour
{
	public GameObject[] crashSound;
}
