/*
 * Moves a platform between startPoint and endPoint with a FixedUpdate state machine. It halts at
 * the source, travels over time seconds, then halts at the destination, returning only when
 * reverse is set. It can optionally wait for a player trigger first.
 */
using UnityEngine;


class PlatformMover : MonoBehaviour
{
	public bool enableMovement = true;
	public bool waitForTrigger = false;
	
	public float time = 1.0f;
	public float startWaitTime = 2.0f;
	public float sourceHaltTime = 2.0f;
	public float destinationHaltTime = 2.0f;
	public bool reverse = true;
	
	public Transform startPoint;
	public Transform endPoint;
	
	private Transform myTransform;
	private State state;
	/// <summary>
	/// Seconds left in the current state, counted down each physics step.
	/// </summary>
	private float stateExpireTime = 0;
	
	private enum State
	{
		WAIT_FOR_TRIGGER,
		SOURCE_HALT,
		DESTINATION_HALT,
		TRAVEL_TO_SOURCE,
		TRAVEL_TO_DESTINATION
	};
	
	
	void OnDrawGizmos()
	{
        Gizmos.color = Color.blue;
        Gizmos.DrawLine(startPoint.position, endPoint.position);
    }
	
	void Reset()
	{
		transform.position = startPoint.position;
	}
	
	public void Start ()
	{
		if(enableMovement)
		{
			myTransform = base.transform;
			myTransform.position = startPoint.position;
			
			// The first source halt lasts startWaitTime rather than sourceHaltTime.
			stateExpireTime = startWaitTime;
		
			if(waitForTrigger)
				state = State.WAIT_FOR_TRIGGER;
			else
				state = State.SOURCE_HALT;
		}
		else
			enabled = false;
	}
	
	void PlayerTriggered (PlayerController playerController)
	{
		if(state == State.WAIT_FOR_TRIGGER)
			state = State.SOURCE_HALT;
	}
	
	void FixedUpdate ()
	{
		switch (state)
		{
		case State.SOURCE_HALT:
			stateExpireTime -= Time.deltaTime;
			
			if (stateExpireTime <= 0)
			{
				state = State.TRAVEL_TO_DESTINATION;
				stateExpireTime = time;
			}
			break;
			
		case State.DESTINATION_HALT:
			// Without reverse the platform stays at the destination and never leaves.
			if (reverse)
			{
				stateExpireTime -= Time.deltaTime;
			
				if (stateExpireTime <= 0)
				{
					state = State.TRAVEL_TO_SOURCE;
					stateExpireTime = time;
				}
			}
			break;
			
		case State.TRAVEL_TO_SOURCE:
			stateExpireTime -= Time.deltaTime;
			
			if (stateExpireTime <= 0)
			{
				state = State.SOURCE_HALT;
				stateExpireTime = sourceHaltTime;
				// Snapping to the exact point removes any gap left by the last interpolated step.
				myTransform.position = startPoint.position;
			}
			else
			{
				// t falls from 1 toward 0 as the countdown runs, moving weight from endPoint to
				// startPoint. For example, with time 1 and 0.75 s left, SmoothStep gives 0.84375,
				// so the platform is still near endPoint.
				float t = Mathf.SmoothStep (0, 1, (stateExpireTime/time));
				myTransform.position = endPoint.position * t + startPoint.position * (1-t);
			}
			break;
			
		case State.TRAVEL_TO_DESTINATION:
			stateExpireTime -= Time.deltaTime;
			
			if (stateExpireTime <= 0)
			{
				state = State.DESTINATION_HALT;
				stateExpireTime = destinationHaltTime;
				myTransform.position = endPoint.position;
			}
			else
			{
				float t = Mathf.SmoothStep (0, 1, (stateExpireTime/time));
				myTransform.position = startPoint.position * t + endPoint.position * (1-t);
			}
			break;
		}
	}
}  
