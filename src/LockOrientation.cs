/*
 * Holds an object's world rotation at its starting angles, reapplied after each frame's updates.
 */
using UnityEngine;

public class LockOrientation : MonoBehaviour
{
	private Transform myTransform;
	private Vector3 orientation;
	
	void Start ()
	{
		myTransform = transform;
		orientation = myTransform.eulerAngles;
	}
		
	void LateUpdate ()
	{
        myTransform.eulerAngles = orientation;
	}
}
