using UnityEngine;

/// <summary>
/// Turns touch, mouse or tilt into the static speeds read by RacePlatformMover.
/// </summary>
class RaceUserInput : MonoBehaviour
{
    public static float accelerationX;
    public static float accelerationZ;

    Vector2 touchPos;
    int touch_Id;

    public void Start()
    {
        accelerationX = 0.0f;
        accelerationZ = 0.0f;
    }

    void Update()
    {
        // Mouse input uses the made-up id 10, so the mouse acts like a single touch.
        if (Input.GetMouseButtonDown(0)) //Touch Began: When an object screen is touched with a mouse being held down
        {
            Touch_Begin(Input.mousePosition, 10);
        }
        else if (Input.GetMouseButton(0)) //Touch Moved: When an object screen is touched with a mouse after being hold down
        {
            Touch_Moved(Input.mousePosition, 10);
        }
        else if (Input.GetMouseButtonUp(0)) //Touch Ended: When an object screen is touched with a mouse after being hold down and being released
        {
            Touch_Ended(Input.mousePosition, 10);
        }

        // Only the first touch is read.
        if (Menu.controls == Menu.Controls.Touchpad && Input.touchCount > 0)
        {
            Touch touch = Input.GetTouch(0);
            if (touch.phase == TouchPhase.Began)
            {
                Touch_Begin(touch.position, touch.fingerId);
            }
            else if (touch.phase == TouchPhase.Moved || touch.phase == TouchPhase.Stationary)
            {
                Touch_Moved(touch.position, touch.fingerId);
            }
            else if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                Touch_Ended(touch.position, touch.fingerId);
            }
        }
        else if (Menu.controls == Menu.Controls.Accelerometer)
        {
            // Tilt axes are swapped because the game is played in landscape. Any orientation other
            // than landscape right flips both signs.
            accelerationX = Input.acceleration.y * Menu.accelSensitivity;
            accelerationZ = -Input.acceleration.x * Menu.accelSensitivity;

            // any orientation other than landscape right
            if (Screen.orientation != ScreenOrientation.LandscapeRight)
            {
                accelerationX = -accelerationX;
                accelerationZ = -accelerationZ;
            }
        }
    }

    void Touch_Begin(Vector2 pos, int touchId) //This is called when the screen is first changed
    {
        touchPos = pos;
        touch_Id = touchId;
    }

    void Touch_Moved(Vector2 pos, int touchId) //This is called while the screen is being held down or while the screen is being moved
    {
        if (touch_Id == touchId)
        {
            // The speed is the drag distance since the last move, in pixels, times the
            // sensitivity. It is not divided by time.
            accelerationX = (pos.x - touchPos.x) * Menu.touchSensitivity;
            accelerationZ = (pos.y - touchPos.y) * Menu.touchSensitivity;

            touchPos = pos;
        }
    }

    void Touch_Ended(Vector2 pos, int touchId) //This is called when the user releases the mouse button
    {
        if (touch_Id == touchId)
        {
            accelerationX = 0.0f;
            accelerationZ = 0.0f;

            // Resetting to -1 makes later moves ignored until a new touch begins.
            touch_Id = -1;
        }
    }
}
