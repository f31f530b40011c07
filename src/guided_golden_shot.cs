using UnityEngine;

public class guided_golden_shot : MonoBehaviour {
	// While true, the moving targets and skeets hold still.
	public static bool is_auto_shot;
}
