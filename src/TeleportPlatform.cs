/*
 * Handles the player's trigger or collision messages by calling Teleport with the position of the
 * location Transform. In the editor, it draws a line to that location.
 */
using UnityEngine;

[RequireComponent (typeof(Collider))]
public class TeleportPlatform : MonoBehaviour {
    public Transform location;

    void OnDrawGizmos () {
        Gizmos.color = Color.blue;
        if (location != null)
            Gizmos.DrawLine (transform.position, location.position);
    }

    void PlayerTriggered(PlayerController playerController) {
        playerController.Teleport (location.position);
    }

    void PlayerCollided(PlayerController playerController) {
        playerController.Teleport (location.position);
    }
}
