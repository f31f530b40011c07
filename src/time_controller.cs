/*
 * An empty MonoBehaviour with no fields, methods or callbacks.
 */
using UnityEngine;

public class time_controller : MonoBehaviour {

}
