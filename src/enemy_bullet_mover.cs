using UnityEngine;

/// <summary>
/// Flies to target at speed and is destroyed on arrival.
/// </summary>
public class enemy_bullet_mover : MonoBehaviour {
	[HideInInspector]
	public Vector3 target;

	public float speed = 50;

	void Update () {
		transform.position = Vector3.MoveTowards(transform.position,target,speed*Time.deltaTime);

		if(transform.position == target)
		{
			Destroy(gameObject);
		}
	}
}
