/*
 * Rotates a platform between two Euler angles on a timed cycle: an optional wait for the player's
 * trigger, a halt at startAngle, an eased swing to endAngle, a halt there and, when reverse is
 * set, an eased swing back. FixedUpdate runs the cycle as a state machine. A single countdown,
 * stateExpireTime, is reloaded with the next phase's duration on every transition. PlayerTriggered
 * is the only way out of the trigger wait; PlayerController.OnTriggerEnter sends it.
 */
using UnityEngine;


class PlatformRotor : MonoBehaviour
{
    public Vector3 startAngle;
    public Vector3 endAngle;
    // change attributes below as you want, do not alter state
    public bool enableRotation = true;
    public float time = 1.0f;
    public float startWaitTime = 2;
    public float sourceHaltTime = 2.0f;
    public float destinationHaltTime = 2.0f;
    public bool reverse = true;
    public bool waitForTrigger = false;
    Transform myTransform;

    enum State
    {
        WAIT_FOR_TRIGGER,
        SOURCE_HALT,
        DESTINATION_HALT,
        TRAVEL_TO_SOURCE,
        TRAVEL_TO_DESTINATION,
    }

    State state;
    /// <summary>
    /// Seconds left in the current phase. Start loads it with startWaitTime, so the first halt,
    /// including the one after a trigger, lasts startWaitTime rather than sourceHaltTime.
    /// </summary>
    float stateExpireTime;

    void Reset()
    {
        transform.eulerAngles = startAngle;
    }

    // Use this for initialization
    public void Start()
    {
        if (enableRotation)
        {
            myTransform = transform;
            myTransform.eulerAngles = startAngle;
            stateExpireTime = startWaitTime;
            if (waitForTrigger)
            {
                state = State.WAIT_FOR_TRIGGER;
            }
            else
            {
                state = State.SOURCE_HALT;
            }
        }
        else
        {
            // Turning the component off stops FixedUpdate, so the platform never moves.
            enabled = false;
        }
    }

    void PlayerTriggered(PlayerController playerController)
    {
        if (state == State.WAIT_FOR_TRIGGER)
        {
            state = State.SOURCE_HALT;
        }
    }

    void FixedUpdate()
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
                // Without reverse nothing leaves this state, so the platform stays at endAngle for
                // good.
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
                    myTransform.eulerAngles = startAngle;
                }
                else
                {
                    // The ratio falls from 1 to 0 as the countdown drains, eased by SmoothStep.
                    // With time 1 and 0.25 s left, SmoothStep gives 0.15625, so the rotation is
                    // 15.6% endAngle. Angles are blended per component, not as rotations.
                    float ratio = Mathf.SmoothStep(0, 1, stateExpireTime / time);
                    myTransform.eulerAngles = endAngle * ratio + startAngle * (1 - ratio);
                }
                break;
            case State.TRAVEL_TO_DESTINATION:
                stateExpireTime -= Time.deltaTime;
                if (stateExpireTime <= 0)
                {
                    state = State.DESTINATION_HALT;
                    stateExpireTime = destinationHaltTime;
                    myTransform.eulerAngles = endAngle;
                }
                else
                {
                    float ratio = Mathf.SmoothStep(0, 1, stateExpireTime / time);
                    myTransform.eulerAngles = startAngle * ratio + endAngle * (1 - ratio);
                }
                break;
        }
    }
}
