/*
 * Static time of the last player-triggered content request, initially -60.
 */
using UnityEngine;

public class advtimescript : MonoBehaviour {
	public static float lastadvtime=-60;
}
