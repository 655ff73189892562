/*
 * Handles the PlayerTriggered and PlayerCollided messages by passing its speed and duration to the
 * player's SpeedBoost.
 */
using UnityEngine;

[RequireComponent (typeof(Collider))]
public class SpeedChangerPlatform : MonoBehaviour {
    public float speed = 15.0f;
    public float duration = 0.5f;

    void PlayerTriggered(PlayerController playerController)
    {
        playerController.SpeedBoost(speed, duration);
    }

    void PlayerCollided(PlayerController playerController)
    {
        playerController.SpeedBoost(speed, duration);
    }
}
