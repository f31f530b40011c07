using UnityEngine;

public class golden_effect_controller : MonoBehaviour {
	// While true, the moving targets and skeets hold still.
	public static bool is_golden_bullet;
}
