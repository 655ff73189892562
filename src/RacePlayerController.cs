/*
 * Runs a CharacterController player through a small state machine of idle, jump, fall and win, and
 * adds a running timer, an on-screen HUD and a touch pause menu. Each Update first reads keys and
 * touches, then applies the current state's speed and gravity rules, and finally moves the
 * controller once with the combined vector. Collisions and triggers forward PlayerCollided or
 * PlayerTriggered to the object hit, then react to its layer by winning, moving the checkpoint or
 * reloading the race scene. Pausing sets Time.timeScale to 0, which both OnGUI and
 * ProcessTouchInput test to switch between the HUD and the pause menu.
 */
using UnityEngine;

/// <summary>
/// RequireComponent makes sure a CharacterController is present, so the cast in Start always finds
/// one.
/// </summary>
[RequireComponent(typeof(CharacterController))]
class RacePlayerController : MonoBehaviour
{
    // all layers
    public enum Layer
    {
        /// <summary>
        /// These values must match the project's layer indices. Player is 8 and each later member
        /// counts up by one, so Win is 11, CheckPoint 12 and TouchDie 13, which the hit and trigger
        /// handlers compare with gameObject.layer.
        /// </summary>
        Player = 8,
        Platform,
        MovablePlatform,
        Win,
        CheckPoint,
        TouchDie,
        Destructible,
    }

    [System.Serializable]
    public class Textures
    {
        public Texture textureInteract;
        public Texture textureInteractPressed;
        public Texture textureUIBg;
        public Texture texturePause;
        public Font font;
    }

    [System.Serializable]
    public class AnimationSpeedModifier
    {
        public float idleAnimationSpeedModifier = 1.0f;
        public float jumpAnimationSpeedModifier = 2.0f;
        public float fallAnimationSpeedModifier = 1.0f;
        public float winAnimationSpeedModifier = 1.0f;
    }

    [System.Serializable]
    public class Movement
    {
        /// <summary>
        /// The NonSerialized fields are runtime state that the inspector never sets. The remaining
        /// fields are tunable stats.
        /// </summary>
        [System.NonSerialized]
        public Vector3 velocity;
        [System.NonSerialized]
        public float verticalSpeed;
        [System.NonSerialized]
        public float speed;
        [System.NonSerialized]
        public bool isMoving;
        [System.NonSerialized]
        public CollisionFlags collisionFlags;
        [System.NonSerialized]
        public float hangTime;
        [System.NonSerialized]
        public float fallTime;
        [System.NonSerialized]
        public bool bFallSndPlayed;
        [System.NonSerialized]
        public float extraSpeed;
        [System.NonSerialized]
        public float activeExtraSpeed;
        [System.NonSerialized]
        public float extraSpeedTime;

        // stats
        public float runSpeed = 8.0f;
        public float inAirControlAcceleration = 1.0f;
        public float gravity = 60.0f;

        /// <summary>
        /// Update clamps the downward verticalSpeed to this value every frame, after the state
        /// rules have run.
        /// </summary>
        public float maxFallSpeed = 20.0f;
        /// <summary>
        /// Only the fall state uses this, to ease speed toward zero.
        /// </summary>
        public float speedSmoothing = 5.0f;
        public float boostSpeedSmoothing = 15.0f;
        public float rotationSmoothing = 10.0f;

        [System.NonSerialized]
        public Vector3 direction = Vector3.zero;
        [System.NonSerialized]
        public Vector3 inAirVelocity = Vector3.zero;
    }

    [System.Serializable]
    public class Jump
    {
        // stats
        public bool enabled = true;
        public float speed = 1.0f;
        /// <summary>
        /// While rising, gravity is skipped until the player is maxHeight times maxHeightMultiplier
        /// above lastStartHeight.
        /// </summary>
        public float maxHeight = 10.0f;

        [System.NonSerialized]
        public float maxHeightMultiplier = 1.0f;

        // ingame
        [System.NonSerialized]
        public bool reachedApex = false;
        [System.NonSerialized]
        public float lastStartHeight;
    }

    private enum PlayerState
    {
        IDLE,
        JUMP,
        FALL,
        WIN
    }

    public Textures textures;
    public AnimationSpeedModifier animationSpeedModifier;
    public Movement movement;
    public Jump jump;

    public AudioClip[] audioBgs;
    public AudioSource sndBg;
    public AudioSource sndFall;
    public AudioSource sndJumpLand;
    public AudioSource sndWin;

    public Transform spawnLocation;
	public Animation animationTarget;

    CharacterController characterCtrl;
    Transform myTransform;

    PlayerState playerState;

    float timer;

    bool bResetPending;

    Rect uiBgRect;
    /// <summary>
    /// Each rect is laid out in 64ths of the screen with integer division and computed when the
    /// component is constructed. On a 1024-wide screen, the timer label gets x 16 and width 400.
    /// </summary>
    Rect timerTextRect = new Rect(Screen.width / 64, -2, Screen.width * 25 / 64, Screen.height * 8 / 64);
    Rect turnsTextRect = new Rect(Screen.width * 56 / 64, -2, Screen.width * 25 / 64, Screen.height * 8 / 64);
    Rect interactButtonRect = new Rect(Screen.width * 54 / 64, Screen.height * 49 / 64, Screen.width * 8 / 64, Screen.height * 10 / 64);
    Rect pauseButtonRect = new Rect(Screen.width * 28 / 64, 5, Screen.width * 7 / 64, Screen.height * 7 / 64);

    Color buttonColor = Color.white;
    Color buttonPressColor = Color.yellow;

    public Transform bullet;

    string strTime = string.Empty;

    /// <summary>
    /// A value of -1 means no finger holds the interact button. Any other value makes OnGUI draw
    /// the pressed texture.
    /// </summary>
    int interactFingerID = -1;
    /// <summary>
    /// Index of the pause menu entry under the current touch, or -1 when none is highlighted.
    /// </summary>
    int pauseMenuBtnId = -1;
    /// <summary>
    /// The entry order must match the case numbers in ProcessTouchInput. Entry 2 gets " On" or "
    /// Off" appended in Start and is replaced outright when touched.
    /// </summary>
    string[] pauseMenuBtns = new string[] { "Resume", "Restart", "Sound", "Score", "Quit" };

    void Start()
    {
        characterCtrl = (CharacterController)GetComponent(typeof(CharacterController));
        myTransform = transform;

        // the model is facing forward so we set our moving direction also to forward
        movement.direction = Vector3.forward;

        // animations
        animationTarget["Idle"].wrapMode = WrapMode.Loop;
        animationTarget["Idle"].speed = animationSpeedModifier.idleAnimationSpeedModifier;

        animationTarget["JumpStart"].wrapMode = WrapMode.ClampForever;
        animationTarget["JumpStart"].speed = animationSpeedModifier.jumpAnimationSpeedModifier;

        animationTarget["JumpFall"].wrapMode = WrapMode.ClampForever;

        animationTarget["Fall"].wrapMode = WrapMode.Loop;
        animationTarget["Fall"].speed = animationSpeedModifier.fallAnimationSpeedModifier;

        // ClampForever keeps the Win clip on its last frame, and the WIN state waits for the
        // clip's time to reach its length before loading the menu.
        animationTarget["Win"].wrapMode = WrapMode.ClampForever;
        animationTarget["Win"].speed = animationSpeedModifier.winAnimationSpeedModifier;

        // For the FPS-like control, hide the player mesh for the player's view
        if (Menu.cameraView == Menu.CameraView.FPS)
        {
            // Clearing bit 8, the Player layer, removes the player's own mesh from the first
            // camera found.
            Camera cam = (Camera)(FindObjectOfType(typeof(Camera)));
            if (cam)
                cam.cullingMask &= ~(1 << 8);
        }

        // UI
        uiBgRect = new Rect((Screen.width - textures.textureUIBg.width) >> 1,
                            (Screen.height - textures.textureUIBg.height) >> 1,
                            textures.textureUIBg.width, textures.textureUIBg.height);

        // Pause Menu Buttons
        if (AudioListener.volume == 0)
            pauseMenuBtns[2] += " Off";
        else
            pauseMenuBtns[2] += " On";

        // Background music
        int audio = (int)(Random.value * 7 + 0.5);
        // Because Random.value covers 0 to 1 inclusive, the index runs from 0 to 7, so audioBgs
        // needs eight clips. For example, 0.3 gives 2.6, which truncates to 2.
        sndBg.clip = audioBgs[audio];
        sndBg.Play();

        // setup our game
        ResetPlayer();
    }


    /// <summary>
    /// Puts the player back at spawnLocation, which checkpoints move, and asks components on this
    /// GameObject to handle ResetLevel. No receiver is required.
    /// </summary>
    void ResetPlayer()
    {
        bResetPending = false;

        Respawn(spawnLocation.position);

        // Reset platforms
        SendMessage("ResetLevel", SendMessageOptions.DontRequireReceiver);

        timer = 0;
    }

    void OnGUI()
    {
        GUI.color = buttonColor;
        GUI.skin.font = textures.font;
        GUI.contentColor = Color.white;

        // Display timer
        GUI.Label(timerTextRect, strTime);

        if (Time.timeScale == 0)
        {
            GUI.DrawTexture(uiBgRect, textures.textureUIBg);

            // The starting rect and the 4/64 step must stay identical to those in
            // ProcessTouchInput, or a touch would select a different entry than the one drawn
            // under it.
            Rect pauseMenuLabelRect = new Rect(Screen.width * 25 / 64, Screen.height * 22 / 64, Screen.width * 25 / 64, Screen.height * 14 / 64);
            int id = -1;
            foreach (string str in pauseMenuBtns)
            {
                ++id;
                if (pauseMenuBtnId == id)
                    GUI.contentColor = buttonPressColor;
                else
                    GUI.contentColor = buttonColor;
                GUI.Label(pauseMenuLabelRect, str);
                pauseMenuLabelRect.y += Screen.height * 4 / 64;
            }
        }
        else
        {
            GUI.DrawTexture(pauseButtonRect, textures.texturePause);

            if (interactFingerID != -1)
                GUI.DrawTexture(interactButtonRect, textures.textureInteractPressed);
            else
                GUI.DrawTexture(interactButtonRect, textures.textureInteract);
        }
    }

    /// <summary>
    /// The timer advances only in JUMP and FALL: IDLE holds it at zero and WIN freezes it. Inside
    /// FixedUpdate, Time.deltaTime returns the fixed step.
    /// </summary>
    void FixedUpdate()
    {
        if (playerState == PlayerState.IDLE)
        {
            timer = 0.0f;
        }
        else if (playerState != PlayerState.WIN)
        {
            timer += Time.deltaTime;
        }

        int sec = (int)timer;

        // Timer-00:00:00 format
        strTime = "Time : ";

        // Example: a timer of 75.437 gives sec 75, then "01:", then "15:", then hundredths 43,
        // producing "Time : 01:15:43".
        if (sec > 59)
        {
            int mins = sec / 60;
            if (mins < 10)
                strTime += "0";
            strTime += mins + ":";
        }
        else
        {
            strTime += "00:";
        }

        if (sec >= 0)
        {
            int secRem = sec % 60;
            if (secRem < 10)
                strTime += "0";
            strTime += secRem + ":";
        }

        // The last field is the fractional part of the timer in hundredths, with a leading zero
        // below 10.
        if ((int)((timer - sec) * 100) < 10)
            strTime += "0";
        strTime += (int)((timer - sec) * 100);
    }

    /// <summary>
    /// verticalSpeed starts at -gravity so the first Move carries the player down onto whatever
    /// lies below the spawn point. Any boost is cleared and the state returns to IDLE.
    /// </summary>
    void Respawn(Vector3 pos)
    {
        movement.direction = Vector3.forward;

        myTransform.position = pos;
        movement.verticalSpeed = -movement.gravity;

        movement.extraSpeed = 0;
        movement.activeExtraSpeed = 0;
        movement.extraSpeedTime = 0;

        movement.speed = 0;

        animationTarget.Stop();
        animationTarget.Play("Idle");
        playerState = PlayerState.IDLE;
    }

    /// <summary>
    /// Sets only the target speed and how long it lasts. Update eases activeExtraSpeed toward the
    /// target and counts extraSpeedTime down, and when the time runs out the target drops to 0 and
    /// the extra speed eases back.
    /// </summary>
    public void SpeedBoost(float speed, float duration)
    {
        movement.extraSpeed = speed;
        movement.extraSpeedTime = duration;
    }

    /// <summary>
    /// Landing calls this method again, so once a jump starts, the player keeps hopping forward
    /// along world +Z at runSpeed.
    /// </summary>
    void SetupJump()
    {
        jump.reachedApex = false;
        jump.lastStartHeight = myTransform.position.y;

        movement.direction = new Vector3(0, 0, 1);
        movement.speed = movement.runSpeed;
        // jump.speed acts as a launch height in v = sqrt(2 * h * g). With the defaults of 1 and
        // 60, the launch speed is about 10.95.
        movement.verticalSpeed = Mathf.Sqrt(2 * jump.speed * movement.gravity);

        playerState = PlayerState.JUMP;
        animationTarget.Play("JumpStart");
    }

    /// <summary>
    /// Resetting fallTime and the sound flag gives each fall its own two-second limit and a single
    /// fall sound.
    /// </summary>
    void SetupFall()
    {
        movement.fallTime = 0;

        playerState = PlayerState.FALL;
        animationTarget.CrossFade("Fall");

        movement.bFallSndPlayed = false;
    }

    void SetupWin()
    {
        // The guard stops repeated hits on the goal from restarting the win animation and sound.
        if (playerState != PlayerState.WIN)
        {
            movement.speed = 0;
            animationTarget.CrossFade("Win");
            playerState = PlayerState.WIN;
            sndWin.Play();
        }
    }

    void Update()
    {
        // Input is read before the physics step, so a jump started by Z this frame already moves
        // with its launch speed in this frame's Move.
        ProcessKeyInput();
        ProcessTouchInput();

        // A jump's launch speed is kept on the frame it leaves the ground.
        if (characterCtrl.isGrounded && movement.verticalSpeed <= 0)
        {
            movement.inAirVelocity = Vector3.zero;

            // A small downward speed keeps the next Move touching the ground and cancels any air
            // drift.
            movement.verticalSpeed = -movement.gravity * Time.deltaTime;
        }

        // Example: with boostSpeedSmoothing 15 and a delta time of 0.02, the factor is 0.3, so a
        // boost toward 15 reaches 4.5 on its first frame.
        movement.activeExtraSpeed = Mathf.Lerp(movement.activeExtraSpeed, movement.extraSpeed, movement.boostSpeedSmoothing * Time.deltaTime);

        if (movement.extraSpeedTime > 0)
            movement.extraSpeedTime -= Time.deltaTime;
        else
            movement.extraSpeed = 0;

        switch (playerState)
        {
            case PlayerState.IDLE:
                // Losing the ground while idle or after winning switches to the fall state.
                if (!characterCtrl.isGrounded) // falling
                    SetupFall();
                else
                    movement.speed = 0;
                break;
            case PlayerState.WIN:   // Won, play win animation
                if (!characterCtrl.isGrounded) // falling
                    SetupFall();
                else
                {
                    movement.speed = 0;

                    if (animationTarget["Win"].time >= animationTarget["Win"].length)
                    {
                        Application.LoadLevel("Menu");
                    }
                }
                break;
            case PlayerState.JUMP:
                // While the player rises and stays below the cap, gravity is skipped, so the rise
                // is at constant speed. With the defaults, the player climbs 10 units at about
                // 10.95 per second before gravity starts to act.
                bool extended = movement.verticalSpeed > 0.0 && myTransform.position.y < jump.lastStartHeight + jump.maxHeight * jump.maxHeightMultiplier;
                if (!extended)
                    movement.verticalSpeed -= movement.gravity * Time.deltaTime;
                if (!characterCtrl.isGrounded)
                {
                    movement.hangTime += Time.deltaTime;

                    // Dropping more than 5 units below the jump's start height turns the jump into
                    // a fall.
                    if (jump.lastStartHeight > myTransform.position.y + 5)
                    {
                        SetupFall();
                    }

                    // reachedApex makes the JumpFall crossfade happen once per jump, on the first
                    // frame with no upward speed.
                    if (!jump.reachedApex && movement.verticalSpeed <= 0.0)
                    {
                        animationTarget.CrossFade("JumpFall", 0.2F);
                        jump.reachedApex = true;
                    }

                    // In the air, inAirVelocity grows along the facing direction by
                    // inAirControlAcceleration per second. The grounded check at the top of Update
                    // resets it.
                    if (movement.speed > 0)
                        movement.inAirVelocity += movement.direction * Time.deltaTime * movement.inAirControlAcceleration;
                }
                else if (!extended)
                {
                    // Touching ground once the rise is over counts as a landing: the landing sound
                    // plays and the next jump starts straight away.
                    sndJumpLand.Play();
                    SetupJump();
                }
                break;
            case PlayerState.FALL:
                // Speed decays toward zero while falling.
                movement.speed = Mathf.Lerp(movement.speed, 0, movement.speedSmoothing * Time.deltaTime);
                movement.verticalSpeed -= movement.gravity * Time.deltaTime;
                if (characterCtrl.isGrounded)
                { // touch down
                    animationTarget.Play("Idle");
                    playerState = PlayerState.IDLE;
                }
                else
                {
                    movement.fallTime += Time.deltaTime;

                    // A fall lasting longer than 2 seconds reloads the race scene. The fall sound
                    // plays once, after 0.8 seconds.
                    if (movement.fallTime > 2)
                    {
                        Application.LoadLevel("Race-3D");
                    }
                    else if (!movement.bFallSndPlayed && movement.fallTime > 0.8f)
                    {
                        movement.bFallSndPlayed = true;
                        sndFall.Play();
                    }
                }
                break;
        }

        if (movement.verticalSpeed < -movement.maxFallSpeed)
            movement.verticalSpeed = -movement.maxFallSpeed;

        // Horizontal speed is the base speed plus the eased boost, plus the accumulated air drift.
        // Vertical speed is added separately, and the whole vector is scaled by the frame time.
        Vector3 moveVector = movement.direction * (movement.speed + movement.activeExtraSpeed) + movement.inAirVelocity;
        moveVector.y += movement.verticalSpeed;
        moveVector *= Time.deltaTime;

        movement.collisionFlags = characterCtrl.Move(moveVector);

        // rotate in moving direction if we do so
        if (movement.direction.sqrMagnitude > 0.01)
        {
            // The sqrMagnitude check avoids LookRotation on a near-zero direction. Turning is
            // smoothed by rotationSmoothing.
            myTransform.rotation = Quaternion.Slerp(myTransform.rotation, Quaternion.LookRotation(movement.direction), Time.deltaTime * movement.rotationSmoothing);
        }

        // The reset runs after this frame's Move, so the respawn position is not overwritten until
        // the next frame.
        if (bResetPending)
        {
            ResetPlayer();
        }
    }

    void OnControllerColliderHit(ControllerColliderHit hit)
    {
        // The hit object receives this controller as the argument, as platforms like the speed and
        // teleport ones expect.
        hit.gameObject.SendMessage("PlayerCollided", this, SendMessageOptions.DontRequireReceiver);

        if (hit.gameObject.layer == (int)Layer.Win)
        {
            SetupWin();
        }
        else if (hit.gameObject.layer == (int)Layer.TouchDie)
        {
            sndFall.Play();
            // Reloading the scene discards all state, including the timer and the checkpoint.
            Application.LoadLevel("Race-3D");
        }
    }

    void OnTriggerEnter(Collider collider)
    {
        collider.gameObject.SendMessage("PlayerTriggered", this, SendMessageOptions.DontRequireReceiver);

        if (collider.gameObject.layer == (int)Layer.CheckPoint)
        {
            // This moves the shared spawn Transform itself, so later ResetPlayer calls respawn at
            // the checkpoint.
            spawnLocation.position = collider.transform.position;
        }
        else if (collider.gameObject.layer == (int)Layer.Win)
        {
            SetupWin();
        }
        else if (collider.gameObject.layer == (int)Layer.TouchDie)
        {
            sndFall.Play();
            Application.LoadLevel("Race-3D");
        }
    }

    void ProcessKeyInput()
    {
        // Z starts a jump only from IDLE. While Z is pressed, even outside IDLE, X is ignored in
        // that frame.
        if (Input.GetKeyDown(KeyCode.Z) && playerState == PlayerState.IDLE)
        {
            SetupJump();
        }
        else if (Input.GetKeyDown(KeyCode.X))
        {
            FireBullet();
        }
    }

    void FireBullet()
    {
        // The offset is on world axes, 1.5 up and 1 along +Z, whatever the player's rotation. The
        // bullet spawns with the prefab's own rotation.
        Vector3 v = myTransform.position;
        v.y += 1.5f;
        v.z += 1;
        Instantiate(bullet, v, bullet.rotation);
    }

    /// <summary>
    /// Touches on what OnGUI draws: the pause and interact buttons while time runs, the pause menu
    /// entries while paused. GUI rects count y from the top of the screen, touches from the bottom.
    /// </summary>
    void ProcessTouchInput()
    {
        foreach (Touch touch in Input.touches)
        {
            Vector2 point = new Vector2(touch.position.x, Screen.height - touch.position.y);

            if (Time.timeScale == 0)
            {
                // The label rects overlap, each reaching over the entries below it, so the last
                // one holding the point is the entry drawn there.
                Rect pauseMenuLabelRect = new Rect(Screen.width * 25 / 64, Screen.height * 22 / 64, Screen.width * 25 / 64, Screen.height * 14 / 64);
                pauseMenuBtnId = -1;
                // Example: a touch at 28/64 of the height lies inside entry 0 (22 to 36) and entry
                // 1 (26 to 40), so the result is 1, Restart.
                for (int id = 0; id < pauseMenuBtns.Length; ++id)
                {
                    if (pauseMenuLabelRect.Contains(point))
                        pauseMenuBtnId = id;
                    pauseMenuLabelRect.y += Screen.height * 4 / 64;
                }

                // An entry acts only when the touch is released. Every branch that leaves the
                // pause sets timeScale back to 1 first.
                if (touch.phase == TouchPhase.Ended)
                {
                    switch (pauseMenuBtnId)
                    {
                        case 0: // Resume
                            Time.timeScale = 1;
                            break;
                        case 1: // Restart
                            Time.timeScale = 1;
                            Application.LoadLevel("Race-3D");
                            break;
                        case 2: // Sound
                            if (AudioListener.volume == 0)
                            {
                                AudioListener.volume = 1;
                                pauseMenuBtns[2] = "Sound On";
                            }
                            else
                            {
                                AudioListener.volume = 0;
                                pauseMenuBtns[2] = "Sound Off";
                            }
                            break;
                        case 4: // Quit
                            Time.timeScale = 1;
                            Application.LoadLevel("Menu");
                            break;
                    }
                    // Clearing the highlight after the release stops the next OnGUI from drawing
                    // the entry as pressed.
                    pauseMenuBtnId = -1;
                }
            }
            else if (touch.phase == TouchPhase.Began)
            {
                // The pause and interact buttons react only to the touch's first frame, so holding
                // a finger does not fire again.
                if (pauseButtonRect.Contains(point))
                {
                    Time.timeScale = 0;
                }
                else if (interactButtonRect.Contains(point))
                {
                    interactFingerID = touch.fingerId;
                    FireBullet();
                }
            }

            // This check runs in both the paused and running branches, so lifting the interact
            // finger always clears the pressed look.
            if (touch.fingerId == interactFingerID && (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled))
                interactFingerID = -1;
        }
    }
}
