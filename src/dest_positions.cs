/*
 * Holds the destination transforms that throw_skeet looks up by spawn index.
 */
using UnityEngine;

public class dest_positions : MonoBehaviour {
	public Transform[] dest_pos;

	void Start () {
	
	}
}
