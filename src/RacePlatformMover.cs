/*
 * Slides this object over the X/Z plane by the per-second rates that RaceUserInput publishes in
 * its static fields. The movement is clamped to a box that reaches moveAreaX and moveAreaZ either
 * side of the starting position.
 */
using UnityEngine;

class RacePlatformMover : MonoBehaviour
{
    public float moveAreaX = 40.0f;
    public float moveAreaZ = 40.0f;

    Transform myTransform;
    float minX, minZ;
    float maxX, maxZ;

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
    }

    void Reset()
    {
    }

    public void Start()
    {
        myTransform = transform;
        // The bounds are fixed from the position at Start, so a start at x = 10 with moveAreaX 40
        // allows x from -30 to 50. Moving the object later does not shift the box.
        minX = myTransform.position.x - moveAreaX;
        maxX = myTransform.position.x + moveAreaX;
        minZ = myTransform.position.z - moveAreaZ;
        maxZ = myTransform.position.z + moveAreaZ;
    }

    void LateUpdate()
    {
        Vector3 pos = myTransform.position;

        pos.x += RaceUserInput.accelerationX * Time.deltaTime;
        pos.z += RaceUserInput.accelerationZ * Time.deltaTime;

        if (pos.x < minX)
            pos.x = minX;
        else if (pos.x > maxX)
            pos.x = maxX;

        if (pos.z < minZ)
            pos.z = minZ;
        else if (pos.z > maxZ)
            pos.z = maxZ;

        myTransform.position = pos;
    }
}
