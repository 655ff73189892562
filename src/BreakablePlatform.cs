/*
 * Makes a platform fall once the player touches or triggers it. Either message starts a timer. The
 * platform holds still for fallWaitTime seconds, sinks at fallSpeed units per second, and is
 * deactivated once destroyTime more seconds pass. ResetPlatform restores it.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class BreakablePlatform : MonoBehaviour
{
	public float fallWaitTime = 1.0f;
	public float fallSpeed = 50.0f;
	public float destroyTime = 2.0f;

	private bool bFallActive;
	private float time;
	private Vector3 responPosition;
	private Transform myTransform;
	
	void Awake()
	{
		myTransform = transform;
		responPosition = myTransform.position;
		bFallActive = false;
		time = 0.0f;
	}
	
	void Update()
	{
		if(bFallActive)
		{
			time += Time.deltaTime;
			
			if(time > fallWaitTime)
			{
				myTransform.position += new Vector3 (0f, -fallSpeed * Time.deltaTime, 0f);
				
				// With the defaults, sinking starts after 1 s and the platform disappears at 3 s.
				if(time > (fallWaitTime + destroyTime))
					gameObject.active = false;
			}
		}

	}
	
	public void ResetPlatform()
	{
		gameObject.active = true;
		myTransform.position = responPosition;
		bFallActive = false;
		time = 0;		
	}
	
	void PlayerTriggered (PlayerController playerController)
	{
		if(!bFallActive)
			bFallActive = true;
	}
	void PlayerCollided (PlayerController playerController)
	{
		if(!bFallActive)
			bFallActive = true;
	}
}
