/*
 * Scales fg_object's x to health/100 and shifts it left to match. Health 40 gives scale 0.4 and x
 * position -0.9.
 */
using UnityEngine;

public class health_bar_controller : MonoBehaviour {
	UnityEngine.UI.Image fg_image_bar ;

	public GameObject fg_object;
	void Awake()
	{
		fg_image_bar =   gameObject.GetComponent<UnityEngine.UI.Image>();

	}
	public void change_health(int health_value)
	{

		float t =  health_value/100f;
		t = Mathf.Clamp01(t);
		float offset  = 1-t;
		offset+=(offset)*0.5f;
		offset*=-1;

		fg_object.transform.localScale = new Vector3(t,1,1);
		fg_object.transform.localPosition = new Vector3(offset,0,0);
	}
}
