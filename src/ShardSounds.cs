/*
 * Holds the sound prefabs that each Shard picks its break sound from.
 */
using UnityEngine;

public class ShardSounds : MonoBehaviour
{
	public GameObject[] shardSounds;

}
