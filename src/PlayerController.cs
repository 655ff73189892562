/*
 * Drives a platformer character through a CharacterController. Button callbacks set inputState and
 * the jump timestamps. Update then runs the playerState machine, which sets horizontal and
 * vertical speed and calls Move once per frame, with moving-platform carry applied before the Move
 * and pending respawns after it. Collision and trigger callbacks sort contacts by layer into
 * checkpoint, death, win and moving-platform handling, and FixedUpdate keeps the HUD labels
 * current. In classic mode deaths add turns and respawn the player; in infinite mode the player
 * runs on its own, a death ends the run and the best distance is stored in PlayerPrefs.
 */
using UnityEngine;



[RequireComponent(typeof(CharacterController))]
public class PlayerController : MonoBehaviour
{
		[System.Serializable]
		public class Textures
		{
				public Texture textureRun;
				public Texture textureStand;
				public Texture textureJump;
				public Texture textureJumpPressed;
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
				public float runAnimationSpeedModifier = 1.5f;
				public float jumpAnimationSpeedModifier = 2.0f;
				public float jumpLandAnimationSpeedModifier = 3.0f;
				public float fallAnimationSpeedModifier = 1.0f;
				public float winAnimationSpeedModifier = 1.0f;
				public float blockAnimationSpeedModifier = 1.0f;
		}

		[System.Serializable]
		public class Movement
		{
				/// <summary>
				/// These fields hold runtime motion state and are kept out of serialization, so the
				/// inspector only shows the tuning values further down.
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
				public CollisionFlags
						collisionFlags;
				[System.NonSerialized]
				public Vector3 direction = Vector3.zero;
				[System.NonSerialized]
				public Vector3 inAirVelocity = Vector3.zero;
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
		
				public float runSpeed = 8.0f;
				public float inAirControlAcceleration = 1.0f;
				public float gravity = 60.0f;
				public float maxFallSpeed = 20.0f;
				public float speedSmoothing = 5.0f;
				public float boostSpeedSmoothing = 15.0f;
				public float rotationSmoothing = 10.0f;
		}

		[System.Serializable]
		public class Jump
		{
				public bool enabled = true;
				public float speed = 1.0f;
				public float maxHeight = 10f;

				/// <summary>
				/// A pressed jump fires only when the player is grounded, at least repeatTime has
				/// passed since the last jump started, and the press is less than timeout seconds
				/// old.
				/// </summary>
				[System.NonSerialized]
				public float repeatTime = 0.05f;
				[System.NonSerialized]
				public float timeout = 0.15f;
				[System.NonSerialized]
				public float lastButtonTime = -10;
				[System.NonSerialized]
				public float lastTime = -1.0f;
				[System.NonSerialized]
				public bool jumpButtonHeld;
				[System.NonSerialized]
				public bool reachedApex;
				[System.NonSerialized]
				public float lastStartHeight;
				/// <summary>
				/// Scales maxHeight, the rise above the take-off height during which a held button
				/// keeps gravity off in the JUMP state.
				/// </summary>
				[System.NonSerialized]
				public float maxHeightMultiplier = 1.0f;
		}

		public PlayerController.Textures textures;

		public PlayerController.AnimationSpeedModifier animationSpeedModifier;
		public PlayerController.Movement movement;
		public PlayerController.Jump jump;


		public AudioClip[] audioBgs;
		public AudioSource sndBg;
		public AudioSource sndFall;
		public AudioSource sndJumpLand;
		public AudioSource sndPlatformBreak;
		public AudioSource sndTeleport;
		public AudioSource sndWin;


		public Transform spawnLocation;

		public Animation animationTarget;
		public Transform bullet;

		public CharacterController characterCtrl;

		Joystick joystick;
		public GameObject joystickobj;

		Transform myTransform;

		/// <summary>
		/// These values are compared with GameObject.layer, so they must match the layer indices of
		/// the scene objects.
		/// </summary>
		public enum Layer
		{
				Player = 8,
				Platform = 9,
				MovablePlatform = 10,
				Win = 11,
				CheckPoint = 12,
				TouchDie = 13,
				Destructible = 14
		}

		public enum PlayerState
		{
				IDLE,
				RUN,
				JUMP,
				JUMP_LAND,
				FALL,
				WIN,
		}
		public PlayerState playerState;


		/// <summary>
		/// Holds what the buttons currently ask for. After a landing or a fall the player goes back
		/// to IDLE or RUN according to this value.
		/// </summary>
		enum InputState
		{
				IDLE,
				RUN,
		}
		InputState inputState;

		/// <summary>
		/// Play time shown on the HUD. It stops in WIN, and in infinite mode it stays at 0 while
		/// idle.
		/// </summary>
		float timer;
		/// <summary>
		/// Deaths in classic mode, shown on the HUD and compared with the stored best turns on a
		/// win.
		/// </summary>
		int turns;
		/// <summary>
		/// The moving platform touched during the last Move. The two points hold the player's
		/// position in world space and in the platform's local space, both recorded right after
		/// that Move.
		/// </summary>
		Transform activePlatform;
		Vector3 activeLocalPlatformPoint;
		Vector3 activeGlobalPlatformPoint;

		/// <summary>
		/// Death and teleport requests only raise these flags; Update carries them out after that
		/// frame's Move.
		/// </summary>
		bool bResetPending;
		bool bTeleportPending;
		Vector3 teleportLocation;
		private GameObject timelable;
		private GameObject turnslable;
		UILabel uitime;
		UILabel uiturns;
		


		private GameObject runbutton;
		private GameObject jumpbutton;
		private GameObject interactbutton;
		public GameObject hobj;
		private helpflag hf;
		
		private PlayHaven.PlayHavenContentRequester requestor;
		public PlayHavenManager pl;
		
		
		
		
		public int thisturn;
		public float thistime;
		
		
		public GameObject nextlevel;
		public GameObject j;
		public GameObject i;
		public GameObject r;
		public GameObject p;
		
		
		/// <summary>
		/// Set when a win or a finished run equals or beats a stored record.
		/// </summary>
		public bool highscore;
		public GameObject Distance;
		UILabel distancelable;

		/// <summary>
		/// While set, the interact and jump buttons and the classic run button are ignored.
		/// </summary>
		private bool pause;

		/// <summary>
		/// Stays true from a jump press until jumpreleased. Until then, later presses are accepted
		/// in any state.
		/// </summary>
		public bool samejump;
		
		public GameObject joys;
		public GameObject ui;

		void Start()
		{
				timelable=GameObject.FindGameObjectWithTag("TimeLable");
				uitime=(UILabel)timelable.GetComponent("UILabel");
				if (Menu.playMode==Menu.PlayMode.classic){
						turnslable=GameObject.FindGameObjectWithTag("TurnsLable");
						uiturns=(UILabel)turnslable.GetComponent("UILabel");
						// characterCtrl and joystick are fetched only in classic mode. In infinite
						// mode, Update relies on the characterCtrl assigned in the inspector.
						characterCtrl = (CharacterController)GetComponent(typeof(CharacterController));
						joystick=(Joystick)joystickobj.GetComponent("Joystick");
				}
				else{
						distancelable=(UILabel)Distance.GetComponent("UILabel");
				}
				if (hobj!=null){
						hf=(helpflag)hobj.GetComponent("helpflag");
				}
				runbutton=GameObject.FindGameObjectWithTag("runbutton");
				jumpbutton=GameObject.FindGameObjectWithTag("jumpbutton");
				interactbutton=GameObject.FindGameObjectWithTag("interactbutton");
				myTransform = transform;

				movement.direction = Vector3.forward;

				// Idle, Run and Fall loop until they are crossfaded. JumpLand and Win play once,
				// and the JUMP_LAND and WIN cases compare their time with their length to detect
				// the end.
				animationTarget["Idle"].wrapMode = WrapMode.Loop;
				animationTarget["Idle"].speed = animationSpeedModifier.idleAnimationSpeedModifier;

				animationTarget["Run"].wrapMode = WrapMode.Loop;
				animationTarget["Run"].speed = animationSpeedModifier.runAnimationSpeedModifier;

				animationTarget["JumpStart"].wrapMode = WrapMode.Once;
				animationTarget["JumpStart"].speed = animationSpeedModifier.jumpAnimationSpeedModifier;

				animationTarget["JumpFall"].wrapMode = WrapMode.Once;

				animationTarget["JumpLand"].wrapMode = WrapMode.Once;
				animationTarget["JumpLand"].speed = animationSpeedModifier.jumpLandAnimationSpeedModifier;

				animationTarget["Fall"].wrapMode = WrapMode.Loop;
				animationTarget["Fall"].speed = animationSpeedModifier.fallAnimationSpeedModifier;

				animationTarget["Win"].wrapMode = WrapMode.Once;
				animationTarget["Win"].speed = animationSpeedModifier.winAnimationSpeedModifier;

				animationTarget["Block"].wrapMode = WrapMode.ClampForever;
				animationTarget["Block"].speed = animationSpeedModifier.blockAnimationSpeedModifier;

	
				// Random.value lies in [0,1], so the index runs 0 to 7 and audioBgs needs eight
				// clips. For example, 0.1 gives 0.1*7+0.5 = 1.2, which becomes index 1.
				int index = (int)(Random.value*7.0f+0.5f);
				sndBg.clip = audioBgs[index];
				sndBg.Play();

				ResetPlayer();
				if (Menu.playMode==Menu.PlayMode.infinite){
						inputState = InputState.RUN;
				}
		}

		/// <summary>
		/// Respawns at the current spawn marker. Because checkpoints move that marker, this
		/// restarts from the last checkpoint reached.
		/// </summary>
		void ResetPlayer()
		{
				bResetPending = false;
				Respawn(spawnLocation.position);
				// Classic mode keeps the timer across respawns, so a level's time covers every
				// attempt.
				if (Menu.playMode!=Menu.PlayMode.classic)	timer = 0.0f;

				// Lets other components on this GameObject reset their own level state; no
				// receiver is required.
				SendMessage("ResetLevel", SendMessageOptions.DontRequireReceiver);
		}




		void FixedUpdate()
		{
				if (Menu.playMode==Menu.PlayMode.classic){
						if (uiturns!=null)uiturns.text="Turns: "+turns;
				}
				else{
						// Straight-line distance from the spawn marker, truncated to whole units.
						distancelable.text="Distance :"+((int)Vector3.Distance(transform.position,
								((Transform)spawnLocation).transform.position)).ToString();
				}
				if (Menu.playMode==Menu.PlayMode.infinite && playerState==PlayerState.IDLE){
						timer=0;
				}
				else if (playerState !=PlayerState.WIN){
						timer+=Time.deltaTime;
				}
				
				
				
				// The label is built as minutes, seconds and hundredths. For example, timer 75.37
				// gives x=75, which is written "01:", then 15 written "15:", then 37, so the label
				// reads "Time : 01:15:37". Under a minute the minutes show "00:".
				uitime.text="Time : ";
				int x=(int)timer;
				if (x>59){
						int y=x/60;
						if (y<10){
								uitime.text+="0";
						}
						uitime.text+=y+":";
				}
				else uitime.text+="00:";
				if (x>=0){
						int y=x%60;
						if (y<10)uitime.text+="0";
						uitime.text+=y+":";
				}
				if ((int)((timer-x)*100)<10)uitime.text+="0";
				uitime.text+=(int)((timer-x)*100);
				
				
		}

		/// <summary>
		/// Only records the target. Respawn runs in Update after that frame's Move, and it also
		/// clears bResetPending's sibling flag bTeleportPending.
		/// </summary>
		public void Teleport(Vector3 pos)
		{
				bTeleportPending = true;
				teleportLocation = pos;
				sndTeleport.Play();
		}

		void Respawn(Vector3 pos)
		{
				bTeleportPending = false;

				movement.direction = Vector3.forward;

				transform.position = pos;
				// Starts with a downward speed equal to gravity. Update clamps it to
				// -maxFallSpeed, so with the defaults the first frame moves down at 20 units/s.
				movement.verticalSpeed = -movement.gravity;
				movement.extraSpeed = 0.0f;
				movement.activeExtraSpeed = 0.0f;
				movement.extraSpeedTime = 0.0f;
				movement.speed = 0.0f;

				animationTarget.Stop();
				animationTarget.Play("Idle");

				playerState = PlayerState.IDLE;
				inputState = InputState.IDLE;
				
				if (Menu.playMode==Menu.PlayMode.infinite ){
						inputState = InputState.RUN;
						playerState = PlayerState.RUN;
				}
		}

		/// <summary>
		/// extraSpeed is only the target. Update eases activeExtraSpeed toward it and drops the
		/// target to 0 after the duration, so the boost fades in and out.
		/// </summary>
		public void SpeedBoost(float speed, float duration)
		{
				movement.extraSpeed = speed;
				movement.extraSpeedTime = duration;
		}
	
		public void SetupRun()
		{
				// The guard keeps repeated presses from restarting the Run crossfade.
				if (inputState != InputState.RUN )
				{
						inputState = InputState.RUN;
						playerState = PlayerState.RUN;

						animationTarget.CrossFade("Run", 0.2f);
				}

		}
		
		public void SetupJump()
		{
				jump.reachedApex = false;
				jump.lastTime = Time.time;
				jump.lastStartHeight = myTransform.position.y;
				// Consumes the press so the same button time cannot trigger a second jump.
				jump.lastButtonTime = -10;

				if (Menu.playMode==Menu.PlayMode.classic){
						// Joystick deflection is doubled and clamped to ±1.2 per axis. For
						// example, (0.3, 0.8) gives a direction of (0.6, 0, 1.2). With no
						// deflection the jump goes straight along world +z. The direction is not
						// normalized, so its length scales the jump speed.
						if (joystick.position.x>0 || joystick.position.y>0 ||
								joystick.position.x<0 || joystick.position.y<0 ){
								movement.direction= new Vector3(Mathf.Clamp(2*joystick.position.x,-1.2f,1.2f),0.0f,Mathf.Clamp(2*joystick.position.y,-1.2f,1.2f));
						}
						else movement.direction = new Vector3(0.0f, 0.0f, 1.2f);
				}
				else movement.direction = new Vector3(0.0f, 0.0f, 1.2f);
				movement.speed = movement.runSpeed;
				// Under constant gravity this take-off speed would peak at exactly jump.speed
				// units of height. With the defaults that is sqrt(2*1*60) ≈ 10.95 units/s. While
				// the button is held, though, the JUMP case withholds gravity up to maxHeight.
				movement.verticalSpeed = Mathf.Sqrt(2.0f * jump.speed * movement.gravity);
				playerState = PlayerState.JUMP;

				animationTarget.Play("JumpStart");
		}
		
		void SetupFall()
		{
				movement.fallTime = 0.0f;
				playerState = PlayerState.FALL;

				animationTarget.CrossFade("Fall");
				movement.bFallSndPlayed = false;
		}

		void SetupWin()
		{
				if (playerState != PlayerState.WIN)
				{
						movement.speed = 0.0f;
						animationTarget.CrossFade("Win");
						playerState = PlayerState.WIN;

						sndWin.Play();
				}
		}
		


		void Update()
		{
				// Handle platforms

			
				if (activePlatform != null)
				{
						// Moving platform support
						Vector3 newGlobalPlatformPoint = activePlatform.TransformPoint(activeLocalPlatformPoint);
						// Moves last frame's local contact point through the platform's current
						// pose. The difference is how far the platform moved or turned under the
						// player, and it is added to the position before this frame's Move.
						Vector3 moveDistance = newGlobalPlatformPoint - activeGlobalPlatformPoint;
						
						myTransform.position += moveDistance;
				}
				
				// Cleared before Move, so only a platform hit by this frame's Move, through
				// OnControllerColliderHit, is carried next frame.
				activePlatform = null;

				// isGrounded is only set after calling Move, but we need it beforehand
				// We use last frame's results, seems to work rather well
				if (characterCtrl.isGrounded)
				{
						// Any air-control drift gathered during a jump is dropped once grounded.
						movement.inAirVelocity = Vector3.zero;

						// when grounded, we keep the y speed at a min value, otherwise
						// we'll be accumulating downwards speed, which will be really large
						// when we eventually land. That speed will then cut our landing,
						// among other things.
						movement.verticalSpeed = -movement.gravity
								* Time.deltaTime;

						// For example, with timeout 0.15 a press at t=3.00 still fires on a
						// landing at t=3.10 but not at t=3.20. jumpreleased sets lastButtonTime to
						// 0, which cancels the pending press.
						if (jump.enabled
								&& jump.lastTime + jump.repeatTime <= Time.time
								&& Time.time < jump.lastButtonTime + jump.timeout)
						{
								// A jump fired while still in JUMP chains a landing straight into
								// the next jump, so the landing sound is played here.
								if(playerState == PlayerState.JUMP)
								{
										sndJumpLand.Play();
								}
								SetupJump();
						}
				}

				// Each frame closes boostSpeedSmoothing*deltaTime of the gap to the target. With
				// the default of 15 at 0.02 s, that is 30% per frame.
				movement.activeExtraSpeed = Mathf.Lerp(movement.activeExtraSpeed,
						movement.extraSpeed, movement.boostSpeedSmoothing * Time.deltaTime);

				if (movement.extraSpeedTime > 0.0f)
				{
						movement.extraSpeedTime -= Time.deltaTime;
				}
				else
				{
						movement.extraSpeed = 0.0f;
				}

				switch (playerState)
				{
						case PlayerState.IDLE:

								if (!characterCtrl.isGrounded)
								{
										SetupFall();
								}
								else
								{
										movement.speed = 0.0f;
								}
								break;

						case PlayerState.WIN:

								if (!characterCtrl.isGrounded)
								{
										SetupFall();
								}
								else
								{
										movement.speed = 0.0f;

										if (animationTarget["Win"].time >= animationTarget["Win"].length)
										{
												// These records are written only once the Win clip's
												// time reaches its length.
												if (Menu.playMode==Menu.PlayMode.classic){
														thisturn=turns;
														thistime=timer;
														// A record is replaced only if the time is at most
														// 0.1 s worse and the turns are no higher. The 99999
														// defaults make a first clear always count. The
														// time, turns and formatted label are saved
														// together.
														if (thistime-0.1<=PlayerPrefs.GetFloat("besttime"+
																Application.loadedLevelName,99999) && thisturn<=
																PlayerPrefs.GetInt("bestturn"+Application.loadedLevelName,
																99999)){
																PlayerPrefs.SetFloat ("besttime"+
																	Application.loadedLevelName,thistime);
																PlayerPrefs.SetInt ("bestturn"+
																	Application.loadedLevelName,thisturn);
																PlayerPrefs.SetString ("besttimeS"+
																	Application.loadedLevelName,uitime.text);
																
																highscore=true;}
														// Unlocks one level only when the scene name's
														// number matches the current unlock count, so
														// replaying older levels unlocks nothing.
														if (Menu.levelsUnlocked.ToString()==
																Application.loadedLevelName){
														Menu.levelsUnlocked++;
														PlayerPrefs.SetInt ("LevelsUnlocked",Menu.levelsUnlocked);
														}
														if (Application.loadedLevelName=="1")	PlayerPrefs.SetInt("tut",0);
												}
												else if ((int)Vector3.Distance(transform.position,
														((Transform)spawnLocation).transform.position)>=
														PlayerPrefs.GetInt("bestDistance",0)){
														highscore=true;
														PlayerPrefs.SetInt ("bestDistance",
																(int)Vector3.Distance(transform.position,
																((Transform)spawnLocation).transform.position));
												}
												
												// advtimescript.lastadvtime is shared, so content is
												// requested at most once per 120 s of play time
												// across these paths.
												if (Time.time - advtimescript.lastadvtime>120){
														advtimescript.lastadvtime=Time.time;
														requestor.Request();
												}
												

												if (Menu.playMode==Menu.PlayMode.classic){
												joys.SetActive(false);
												r.SetActive(false);}

                                                nextlevel.SetActive(true);
												j.SetActive(false);
												i.SetActive(false);
												p.SetActive(false);
										}
										
								}
								break;

						case PlayerState.RUN:

							    if (!characterCtrl.isGrounded)
								{
										SetupFall();
								}
								else
								{
										// With speedSmoothing 5 and 0.02 s frames, the speed
										// closes 10% of the gap to runSpeed each frame.
										movement.speed = Mathf.Lerp(movement.speed,
												movement.runSpeed, movement.speedSmoothing * Time.deltaTime);
								}
								break;
								
									
						
						case PlayerState.JUMP:

								// While rising with the button held and below the height cap,
								// gravity is skipped, so the player climbs at the take-off speed.
								// Releasing the button, reaching the cap, or starting to descend
								// restores normal gravity.
								bool jumpRejected = movement.verticalSpeed > 0.0f
                    		&& jump.jumpButtonHeld
			                && myTransform.position.y < jump.lastStartHeight + jump.maxHeight * jump.maxHeightMultiplier;
                           
								if (!jumpRejected)
								{
										movement.verticalSpeed -= movement.gravity * Time.deltaTime;
								}

								if (!characterCtrl.isGrounded)
								{
										movement.hangTime += Time.deltaTime;

										// Dropping more than 5 units below the take-off height
										// turns the jump into a fall, which starts the fall-death
										// timer.
										if (jump.lastStartHeight > myTransform.position.y + 5.0f)
										{
												SetupFall();
										}
										
										// The first frame with no upward speed switches to the
										// falling clip, and only once per jump.
										if (!jump.reachedApex && movement.verticalSpeed <= 0.0d)
										{
												animationTarget.CrossFade("JumpFall", 0.2f);
												jump.reachedApex = true;
										}

										if (movement.speed > 0.0f)
										{
												// Air control adds
												// direction*inAirControlAcceleration per second for
												// the whole flight. For example, 1 s with direction
												// (0,0,1.2) adds 1.2 units/s forward.
												movement.inAirVelocity += movement.direction * Time.deltaTime
														* movement.inAirControlAcceleration;
										}
								}
								else if (!jumpRejected)
								{
										// A landing counts only while gravity applies, so touching
										// ground during the held climb does not end the jump.
										// Facing resets to world forward.
										movement.direction = Vector3.forward;

										playerState = PlayerState.JUMP_LAND;
										animationTarget.CrossFade("JumpLand", 0.1f);

										sndJumpLand.Play();
								}
								break;

						case PlayerState.JUMP_LAND:

								// The player stands still until the JumpLand clip finishes, then
								// follows inputState.
								movement.speed = 0.0f;

								if (animationTarget["JumpLand"].time >= animationTarget["JumpLand"].length)
								{
										switch (inputState)
										{
												case InputState.IDLE:
														animationTarget.Play("Idle");
														playerState = PlayerState.IDLE;
														break;

												case InputState.RUN:
														animationTarget.Play("Run");
														playerState = PlayerState.RUN;
														break;
										}
								}
								break;

						case PlayerState.FALL:

								// Horizontal speed eases to zero while gravity keeps building, up
								// to the clamp after the switch.
								movement.speed = Mathf.Lerp(movement.speed, 0.0f, movement.speedSmoothing * Time.deltaTime);
								movement.verticalSpeed -= movement.gravity * Time.deltaTime;

								if (characterCtrl.isGrounded)
								{
										switch (inputState)
										{
												case InputState.IDLE:
														animationTarget.Play("Idle");
														playerState = PlayerState.IDLE;
														break;

												case InputState.RUN:
														animationTarget.Play("Run");
														playerState = PlayerState.RUN;
														break;
										}
								}
								else
								{
										movement.fallTime += Time.deltaTime;

										// More than 2 s airborne counts as a death. Infinite mode
										// saves the distance, shows the end screen and disables
										// this component, which stops Update.
										if (movement.fallTime > 2.0f)
										{
												if (Menu.playMode==Menu.PlayMode.infinite ){
														if ((int)Vector3.Distance(transform.position,
																((Transform)spawnLocation).transform.position)>=
																PlayerPrefs.GetInt("bestDistance",0)){
																highscore=true;
																PlayerPrefs.SetInt ("bestDistance",
																	(int)Vector3.Distance(transform.position,
																	((Transform)spawnLocation).transform.position));
														}
													    j.SetActive(false);
														i.SetActive(false);
													p.SetActive(false);
													 nextlevel.SetActive(true);
													// The run is over: the fall adds no more distance to the record.
													enabled=false;
												}
												else{
														// In classic mode each fall death adds a turn, hides
														// any help that is showing, and respawns at once.
														turns++;
														if (hf!=null && hf.isshowing && helpflag.flag!=-1){
																Debug.Log("playerdied and help was hid");
																hf.hidehelp();
														}
														
														ResetPlayer();
												}
												
												if (Time.time - advtimescript.lastadvtime>120){
														advtimescript.lastadvtime=Time.time;
														Debug.Log(advtimescript.lastadvtime);
														requestor.Request();
												}
								
										}
										else if (!movement.bFallSndPlayed && movement.fallTime > 0.8f)
										{
												// The fall sound plays once per fall, after 0.8 s in
												// the air.
												movement.bFallSndPlayed = true;
												sndFall.Play();
										}
								}
								break;
						}

				// This caps the downward speed. With the defaults, gravity 60 could otherwise push
				// -60 per second of fall past -20.
				movement.verticalSpeed = Mathf.Max(movement.verticalSpeed, -movement.maxFallSpeed);
				// Ground speed plus boost along direction, plus air drift, with verticalSpeed on
				// y. It is per second until scaled by deltaTime.
				Vector3 moveAmount = movement.direction * (movement.speed + movement.activeExtraSpeed)
						+ movement.inAirVelocity;
				moveAmount.y += movement.verticalSpeed;
				moveAmount *= Time.deltaTime;

				movement.collisionFlags = characterCtrl.Move(moveAmount);

				// A teleport takes priority over a pending death reset.
				if (bTeleportPending)
				{
						Respawn(teleportLocation);
				}
				else if (bResetPending)
				{
						ResetPlayer();
				}

				if (activePlatform != null)
				{
						// Records where the player rests on the platform, so the next frame can
						// carry the player by the platform's motion.
						activeGlobalPlatformPoint = transform.position;
						activeLocalPlatformPoint = activePlatform.InverseTransformPoint(transform.position);
				}

				// A threshold of 0.01 on squared length skips directions shorter than 0.1, where
				// LookRotation would have nothing to face.
				if (movement.direction.sqrMagnitude > 0.01)
				{
						myTransform.rotation = Quaternion.Slerp(transform.rotation,
								Quaternion.LookRotation(movement.direction),
								Time.deltaTime * movement.rotationSmoothing);
				}
		}

		void OnControllerColliderHit(ControllerColliderHit hit)
		{
				// Notifies any component on the hit object; no receiver is required.
				hit.gameObject.SendMessage("PlayerCollided", this, SendMessageOptions.DontRequireReceiver);
				if (hit.gameObject.layer == (int)Layer.MovablePlatform) // Movable Platforms
				{
						// Read and cleared by Update to carry the player with the platform.
						activePlatform = hit.transform;
				}
				else if (hit.gameObject.layer == (int)Layer.TouchDie)
				{
						if (hf!=null && hf.isshowing && helpflag.flag!=-1){
								Debug.Log("playerdied and help was hid");
								hf.hidehelp();
						}
						
							// On a death in infinite mode the distance is recorded and the end
							// screen shown. In classic mode the reset is deferred to Update
							// through bResetPending.
							if (Menu.playMode==Menu.PlayMode.infinite ){
								if ((int)Vector3.Distance(transform.position,
								     						((Transform)spawnLocation).transform.position)>=
								     						PlayerPrefs.GetInt("bestDistance",0)){
								     												highscore=true;
								     		PlayerPrefs.SetInt ("bestDistance",
								     							(int)Vector3.Distance(transform.position,
								     							((Transform)spawnLocation).transform.position));
								     						}
								j.SetActive(false);
								i.SetActive(false);
							    p.SetActive(false);
						        nextlevel.SetActive(true);
						}
                        else{
								turns++;
						       bResetPending = true;
					           sndFall.Play();
						}
				}
				else if (hit.gameObject.layer == (int)Layer.Win)
				{
						SetupWin();
				}
		}

		void OnTriggerEnter(Collider collider)
		{
				// PlatformRotor.PlayerTriggered receives this, which is how trigger-gated
				// platforms start.
				collider.gameObject.SendMessage("PlayerTriggered", this, SendMessageOptions.DontRequireReceiver);

				if (collider.gameObject.layer == (int)Layer.CheckPoint)
				{
						// Moves the spawn marker itself, so later respawns and infinite-mode
						// distances are measured from this checkpoint.
						spawnLocation.position = collider.transform.position;
				}
				else if (collider.gameObject.layer == (int)Layer.TouchDie)
				{
						if (hf!=null && hf.isshowing && helpflag.flag!=-1){
								Debug.Log("playerdied and help was hid");
								hf.hidehelp();
						}
						
						if (Menu.playMode==Menu.PlayMode.infinite ){
								if ((int)Vector3.Distance(transform.position,
										((Transform)spawnLocation).transform.position)>=
										PlayerPrefs.GetInt("bestDistance",0)){
										highscore=true;
										PlayerPrefs.SetInt ("bestDistance",
												(int)Vector3.Distance(transform.position,
												((Transform)spawnLocation).transform.position));
										}
								j.SetActive(false);
								i.SetActive(false);
								p.SetActive(false);
								nextlevel.SetActive(true);
						}
						else{
								turns++;
								bResetPending = true;
								sndFall.Play();
						}
				}
				else if (collider.gameObject.layer == (int)Layer.Win)
				{
						SetupWin();
				}
		}
		/// <summary>
		/// Freezes game time. A press while already frozen only plays a sound.
		/// </summary>
		public void pauseclk(){
				if (Time.timeScale==0){
						sndFall.Play();
						}
				else Time.timeScale=0;
				pause=true;
		}
		
		public void unpausedclk(){
				Time.timeScale=1;
				pause=false;
				
		}
		public void runclk(){
				// Classic mode only, and only while grounded; infinite mode always runs.
				if (!pause && Menu.playMode==Menu.PlayMode.classic && characterCtrl.isGrounded){
						SetupRun();
				}
		}
		
		public void runreleased(){
				if (playerState==PlayerState.RUN){
						playerState=PlayerState.IDLE;
						animationTarget.CrossFade("Idle");
				}
				inputState = InputState.IDLE;
		}
		
		public void interactclk(){
				if (pause==false){
				// Spawns the bullet 1.5 units up and 1 unit along world +z, whatever way the
				// player faces.
				Vector3 temp = myTransform.position;
				temp.y+=1.5f;
				temp.z+=1;
				Instantiate(bullet, temp,bullet.rotation);
				}
		}

		public void jumpclk(){
				if (pause==false){
						if (Menu.playMode!=Menu.PlayMode.classic){
								// Both modes accept the press only when grounded-type states allow
								// it, or while samejump is still set; Update then turns the
								// timestamp into a jump.
								if (playerState==PlayerState.IDLE ||
										playerState==PlayerState.RUN ||
										playerState==PlayerState.JUMP_LAND ||
										samejump == true){
										jump.lastButtonTime = Time.time;
										jump.jumpButtonHeld =true;
										samejump =true;
								}
							
						}
						if (Menu.playMode==Menu.PlayMode.classic){
								if (playerState==PlayerState.IDLE ||
										playerState==PlayerState.RUN ||
										playerState==PlayerState.JUMP_LAND ||
										samejump == true){
								
										jump.jumpButtonHeld =true;
										jump.lastButtonTime = Time.time;
										samejump =true;
								}
						}
				}
		}
		public void jumpreleased(){
				samejump =false;
			
				jump.jumpButtonHeld =false;
				// Zero lies outside the timeout window once play time passes 0.15 s, so a released
				// button leaves no pending jump.
				jump.lastButtonTime = 0;
				if (Menu.playMode==Menu.PlayMode.classic && characterCtrl.isGrounded ){
						inputState = InputState.IDLE;
						playerState=PlayerState.IDLE;
						animationTarget.CrossFade("Idle");
				}
		}

		void Awake(){
				if (Menu.playMode==Menu.PlayMode.classic){
						// Starting at -60 makes the first content request possible 60 s into play,
						// since it needs more than 120 s since lastadvtime.
						advtimescript.lastadvtime=-60;
						}
		
				requestor=GetComponent<PlayHaven.PlayHavenContentRequester>();
				// pl must be assigned before Awake runs. These handlers pause and restore the game
				// around displayed content.
				pl.OnDismissContent+=diddismiss;
				pl.OnDidDisplayContent+=contdisp;
		}
		/// <summary>
		/// Content closed: the joystick and UI come back and time runs again.
		/// </summary>
		void diddismiss(int a,PlayHaven.DismissType d){
				if (joys!=null)	joys.SetActive(true);
				ui.SetActive(true);
				Debug.Log("dismiss called");
				Time.timeScale=1;
		}
		
		/// <summary>
		/// Content shown: the controls are hidden and time is frozen until diddismiss.
		/// </summary>
		void contdisp (int a){
				if (joys!=null)	joys.SetActive(false);
				ui.SetActive(false);
				Time.timeScale=0;
				Debug.Log("request opened");
		}
}
