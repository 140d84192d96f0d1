/*
 * Drives a player-controlled shark: each frame, unless the level timer is stopped, Update levels
 * its tilt, reads keyboard, axis and touch input, moves and turns it, and starts two-second jumps
 * that count as attacks. Collision and trigger callbacks set the water and ground flags that pick
 * swim speed and animation, score struck objects and take health for bullets. Start sizes the HUD
 * and schedules the task banner, plus a help overlay on the first level; clicks on them restore
 * Time.timeScale. At zero health the first time opens an extra-life popup and a later time fails
 * the level.
 */
using UnityEngine;

public class Controller : MonoBehaviour
{
	/// <summary>
	/// Set to the running instance in Awake; with several instances the last one to wake is kept.
	/// </summary>
	public static Controller myScript;
    public float MoveSpeed;
    public float RotateSpeed;
    private CharacterController Player;
    private Vector3 MoveDir ;
    private Vector3 JumpDir;
    public GUIText DebugText;
    public GUIText ScorePop;
    public GUIText TaskText;
    /// <summary>
    /// Static, so Enemy can read it to ignore contacts once health is gone. The health bar height
    /// is 2.12 times it in design pixels, 212 at full health.
    /// </summary>
    public static float Health;
    public bool onGround;
    public bool inWater;
    public bool Jumping;
    public bool isrunning;
    public bool MovingForward;
    public bool MovingBackward;
    public GUITexture HealthBar;
    public GUITexture HealthBarFrame;
    public GUITexture HealthCroc;
    public GUITexture CounterIcon;
    public GUITexture TimerIcon;
    public GUITexture ScoreIcon;
    public GUITexture HelpPop;
    public GUITexture HelpOk;
    public GUITexture TaskPatch;
    public GUITexture AttackButtn;
    /// <summary>
    /// True from the start of a jump until ResetJump runs 2 s later.
    /// </summary>
    public static bool Attacking;
    /// <summary>
    /// True while the shark overlaps the water surface trigger set up in Start.
    /// </summary>
    public static bool StillInWater;
    public static bool nearToShore;
    public GameObject SharkBody;
    public GameObject HelpObj;
    public GameObject _levelFail;
    /// <summary>
    /// Its alpha fades the score popup in Update and is put back to 1 once it reaches 0 or a new
    /// hit scores.
    /// </summary>
    public static Color ScorePopColor;
    public AudioSource _swimSound;
    /// <summary>
    /// Static, so it survives scene reloads and the help overlay shows only once per run.
    /// </summary>
    public static string _helpShown = "NotShown";
    public static bool sb_taskSeen = false;
    /// <summary>
    /// Allows one extra-life offer per controller; a second death goes straight to level failure.
    /// </summary>
    public bool Is_OnlyOnce = false;

	/// <summary>
	/// Design resolution for the three-argument GuiTextureSizer: sizes given in 1280x800 pixels are
	/// scaled to the real screen.
	/// </summary>
	float buildTexPageWidth = 1280f;
	float buildTexPageHeight = 800f;
	
	
	/// <summary>
	/// Design resolution for the one-argument GuiTextureSizer, which scales a texture's own pixel
	/// size.
	/// </summary>
	float GUIPageWidth =1280f;
	float GUIPageHeight =800f;
	
	void Awake(){
		myScript = this;
	}
	
    // Use this for initialization
    void Start ()
    {
    	sb_taskSeen = false;
        _swimSound = GameObject.FindGameObjectWithTag("SwimShark").GetComponent<AudioSource>();
        Input.multiTouchEnabled = true;
        // Tagging the water plane and giving it a trigger collider is what lets OnTriggerEnter,
        // Stay and Exit detect the surface.
        GameObject.Find("water_plane_top").tag = "WaterTop";
        GameObject.Find("water_plane_top").AddComponent<BoxCollider>().isTrigger = true;
        RotateSpeed = 40f;
        ScorePop = GameObject.Find("ScorePop").GetComponent<GUIText>();
        ScorePopColor = Color.yellow;
        TaskPatch = GameObject.Find("TaskPatch").GetComponent<GUITexture>();
        TaskText = GameObject.Find("TaskText").GetComponent<GUIText>();
        SharkBody = GameObject.Find("Armature");
        
        HealthBar = GameObject.Find("HealthBarFill").GetComponent<GUITexture>();
        GuiTextureSizer(HealthBar);
        HealthBarFrame = GameObject.Find("HealthBarFrame").GetComponent<GUITexture>();
        GuiTextureSizer(HealthBarFrame);
        HealthCroc = GameObject.Find("HealthCroc").GetComponent<GUITexture>();
        CounterIcon = GameObject.Find("CounterIcon").GetComponent<GUITexture>();
        TimerIcon = GameObject.Find("TimerIcon").GetComponent<GUITexture>();
        ScoreIcon = GameObject.Find("ScoreIcon").GetComponent<GUITexture>();
        
        
        GuiTextureSizer(HealthCroc, 113, 38);
        GuiTextureSizer(CounterIcon);
        GuiTextureSizer(TimerIcon);
        GuiTextureSizer(ScoreIcon);
        
        GuiTextureSizer(TaskPatch, 700f, 95f);
        
        TaskPatch.enabled=false;
        TaskText.text = string.Empty;
        // The task text sits 0.1 right and 0.03 up from the patch in viewport units.
        TaskText.transform.position = new Vector3((TaskPatch.transform.position.x + 0.1f), (TaskPatch.transform.position.y + 0.03f), (TaskPatch.transform.position.z + 10f));
        // Font sizes follow screen width: at 1280 wide the task text is 42 and the score popup
        // 0.035 × 1280 = 44.8, rounded to 45.
        TaskText.fontSize = Screen.width/30;
        ScorePop.fontSize = Mathf.RoundToInt(Screen.width*0.035f);
        
        if(GameObject.Find("HelpPop") != null)
        HelpPop = GameObject.Find("HelpPop").GetComponent<GUITexture>();
        if(GameObject.Find("HelpOk") != null)
        HelpOk = GameObject.Find("HelpOk").GetComponent<GUITexture>();
        HelpObj = GameObject.Find("HelpObjects");
        if(HelpObj != null)
        {
        HelpObj.gameObject.SetActive(false);
        }
        
        // The help overlay is limited to level 1 or the intro scene, and only the first time in a
        // run; every other case only schedules the task banner.
        if (StaticVariables._currentLevel == 1 || (Application.loadedLevelName == "IntroScene"))
        {
        	if(_helpShown == "NotShown")
        	{
        		_helpShown = "Shown";
	            if (HelpPop)
	                GuiTextureSizer(HelpPop);
	            if (HelpOk)
	                GuiTextureSizer(HelpOk);
	            if (HelpObj)
	                HelpObj.gameObject.SetActive(false);
	            if (HelpObj)
	                Invoke("WaitForHelp", 1f);
	            // Invoke runs on scaled time, so once WaitForHelp pauses the game at 1 s, the
	            // banner waits until HelpOk restores timeScale.
	            Invoke("PauseforTask", 2f);
			}
	        else
	        {
	            Invoke("PauseforTask", 2f);
	    	    Debug.Log("Executing Pause For Task");
	        }
        }
        else
        {
	    Invoke("PauseforTask", 2f);
	    Debug.Log("Executing Pause For Task");
        }
        

        Health = 100f;
        // The level score is kept in PlayerPrefs and restarted at 0 here; collisions here and
        // kills in Enemy add to it.
        PlayerPrefs.SetInt("LevelScore", 0);
        Jumping = false;
        isrunning = false;
        MovingForward = false;
        MovingBackward = false;
        Attacking = false;
        AttackButtn = GameObject.Find("AttackButn").GetComponent<GUITexture>();
        // The attack button is 122x122 at the 1280x800 design size.
        GuiTextureSizer(AttackButtn,122f,122f);
        
        Screen.orientation = ScreenOrientation.Landscape;
        MoveSpeed = 8f; 
    }
	
    // Update is called once per frame
    void Update ()
    {
        // While the timer is stopped, on death or elsewhere, the whole frame is skipped: no input,
        // no health drain, no popup fade.
        if (TimeManager.instance && TimeManager.instance.timerfalse)
        {

        }
        else
        {
            // Slerps roll above 3° back to upright, keeping only yaw. The factor grows with play
            // time, and since Slerp clamps it to 1, after 5 s of play the correction is immediate.
            if (gameObject.transform.eulerAngles.z > 3f)
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0f, gameObject.transform.eulerAngles.y, 0f), Time.time * 0.2f);
            // eulerAngles reads 0 to 360, so a pitch of -5 reads 355 and passes the > 1 test; only
            // 0 to 1 degrees is left alone.
            if (gameObject.transform.eulerAngles.x > 1f || gameObject.transform.eulerAngles.x < -1f)
                gameObject.transform.rotation = Quaternion.Slerp(gameObject.transform.rotation, Quaternion.Euler(0f, gameObject.transform.eulerAngles.y, 0f), Time.time * 0.2f);
            if (gameObject.transform.rotation.z >= 2f)
                gameObject.transform.localRotation = Quaternion.identity;
            if (!GetComponent<Animation>().IsPlaying("Jump"))
            {
                // Body pitch is corrected only outside the Jump clip, with a slower factor that
                // reaches 1 after 50 s of play.
                if (SharkBody.transform.eulerAngles.x >= 4f)
                    SharkBody.transform.rotation = Quaternion.Slerp(SharkBody.transform.rotation, Quaternion.Euler(0f, gameObject.transform.eulerAngles.y, 0f), Time.time * 0.02f);
            }
            // MoveDir already includes MoveSpeed and the input axis. It is zero with no vertical
            // input, which with no turning input is what stops the swim sound.
            MoveDir = CrossPlatformInput.GetAxis("Vertical") * transform.TransformDirection(Vector3.forward) * MoveSpeed;
            JumpDir = transform.TransformDirection(Vector3.forward) * 2f;
            // The swim sound stops only when both axes are idle, with horizontal inside its 0.2
            // dead zone.
            if (MoveDir.magnitude == 0f && Mathf.Abs(CrossPlatformInput.GetAxis("Horizontal")) <= 0.2f && _swimSound.isPlaying)
                _swimSound.Stop();
            // Arrow keys or the axis past a 0.1 dead zone move the shark; otherwise the movement
            // flag is cleared.
            if (Input.GetKey(KeyCode.UpArrow) || CrossPlatformInput.GetAxis("Vertical") > 0.1f)
                MoveForward();
            else
                MovingForward = false;
            if (Input.GetKey(KeyCode.DownArrow) || CrossPlatformInput.GetAxis("Vertical") < -0.1f)
                MoveBackward();
            else
                MovingBackward = false;
            if (Input.GetKey(KeyCode.LeftArrow) || CrossPlatformInput.GetAxis("Horizontal") < -0.2f)
                MoveLeft();
            if (Input.GetKey(KeyCode.RightArrow) || CrossPlatformInput.GetAxis("Horizontal") > 0.2f)
                MoveRight();
            // Jumping stays true until ResetJump, so at most one jump starts every 2 s.
            if (Input.GetKeyDown(KeyCode.Space) && !Jumping)
            {
                Jumping = true;
                Jump();
				Attacking = true;
            }
            // Input.anyKey also counts mouse buttons, so the idle swim plays only with nothing
            // held and no jump under way.
            if (!Input.anyKey && !GetComponent<Animation>().IsPlaying("Jump") && !Jumping)
                GetComponent<Animation>().CrossFade("Slow Swim", 0.2f);
            if (Input.GetMouseButtonDown(0))
                InputControll(Input.mousePosition);
            for (int index = 0; index < Input.touchCount; ++index)
            {
                Touch touch = Input.GetTouch(index);
                // Touches on the attack button are ignored while timeScale is 0, so the paused
                // help or task screens cannot trigger a jump.
                if (touch.phase == TouchPhase.Began && AttackButtn.GetScreenRect().Contains(touch.position) && (!Jumping && Time.timeScale > 0f))
                {
                    Jumping = true;
                    Jump();
					Attacking = true;
                }
            }
            // Setting timerfalse makes later frames skip this block, so death is handled once
            // until the timer is restarted.
            if (Health <= 0f && !TimeManager.instance.timerfalse && !GameManager.LevelCompleted)
            {
                TimeManager.instance.timerfalse = true;
                if(!Is_OnlyOnce)
                {
                	Is_OnlyOnce = true;
                	AskForLifeWithVideo();
                }
                else
                	TimeManager.instance.CallLevelFail();
            }
            if (GetComponent<Animation>().IsPlaying("deathcrok"))
            {
                Debug.Log(GetComponent<Animation>()["deathcrok"].normalizedTime);
                // The scene switches once the death clip is past 90% of its length.
                if (GetComponent<Animation>()["deathcrok"].normalizedTime > 0.9)
                    Application.LoadLevel("LevelFail");
            }
            if (ScorePop.text != string.Empty)
            {
            	// The move tween is started again on every frame that the popup has text.
            	iTween.MoveTo(ScorePop.gameObject, iTween.Hash("x", 0.4, "y", 0.9, "time", 1.5f, "delay", 0.1, "easetype", "spring"));

                // Alpha drops 0.6 per second, so from 1 it reaches 0 in about 1.67 s and the block
                // below clears and resets the popup.
                ScorePopColor.a -= Time.deltaTime * 0.6f;
                ScorePop.color = ScorePopColor;
            }
            if (ScorePopColor.a <= 0f)
            {
                ScorePop.text = string.Empty;
                ScorePopColor.a = 1f;
                ScorePop.transform.position = new Vector2(0.5f, 0.4f);
                iTween.Stop(ScorePop.gameObject);
            }
            // Health drains 0.25 per frame on the ground; at 60 fps that is 15 per second, so full
            // health lasts about 6.7 s.
            if (onGround && Health > 0 && !TimeManager.instance.timerfalse)
            {
                Health -= 0.25f;
                GuiTextureSizer(HealthBar, 46f, 2.12f * Health);
            }
        }
    }
        /// <summary>
        /// Marks the level as failed, tells GameManager, shows the level-fail object and closes the
        /// popup.
        /// </summary>
        public void Call_LFRjectedVideo()
        {
            TimeManager.LevelFailed = true;
            GameManager._gameManagerScript.LevelHasFailed();
            _levelFail.gameObject.SetActive(true);
            PopUpScript.myScript.PopUp_Out();
        }

        /// <summary>
        /// Handles a watched extra-life video: full health, the health bar resized to it, the level's
        /// timer running again and the popup closed.
        /// </summary>
        public void VideoSuccesGiveLife()
        {
            Health = 100f;
            GuiTextureSizer(HealthBar, 46f, 2.12f * Health);
            TimeManager.instance.timerfalse = false;
            PopUpScript.myScript.PopUp_Out();
        }
    
        /// <summary>
        /// Update has already stopped the timer, so the game stays frozen until VideoSuccesGiveLife
        /// or Call_LFRjectedVideo answers.
        /// </summary>
        public void AskForLifeWithVideo()
        {
        	PopUpScript.myScript.PopUpLife_In();
    	}
    
    /// <summary>
    /// MoveDir already holds MoveSpeed, so the step scales with speed squared: full input at speed
    /// 8 moves 8 × 8 / 5 = 12.8 units per second. The speeds chosen here apply from the next
    /// frame's MoveDir. In water the shark gets 8 and 40°/s, at the surface 7 and 35°/s, and out of
    /// water 6 and 30°/s with a faster swim clip.
    /// </summary>
    void MoveForward()
    {
        if (!_swimSound.isPlaying)
            _swimSound.Play();
        transform.Translate((MoveSpeed / 5f) * (MoveDir * Time.deltaTime));
        if (!Jumping)
        {
            if (inWater && !GetComponent<Animation>().IsPlaying("Jump"))
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.5f);
                MoveSpeed = 8f;
                RotateSpeed = 40f;
            }
            else if (!GetComponent<Animation>().IsPlaying("Jump") && StillInWater)
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1f;
                MoveSpeed = 7f;
                RotateSpeed = 35f;
            }
            else if (!GetComponent<Animation>().IsPlaying("Jump") && !StillInWater)
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1.5f;
                MoveSpeed = 6f;
                RotateSpeed = 30f;
            }
        }
        MovingForward = true;
    }

    /// <summary>
    /// Works like MoveForward but with a negative axis, so MoveDir points backward; turning speed
    /// is fixed at 30°/s while reversing.
    /// </summary>
    void MoveBackward()
    {
        if (!_swimSound.isPlaying)
            _swimSound.Play();
        RotateSpeed = 30f;
        transform.Translate((MoveSpeed / 5f) * (MoveDir * Time.deltaTime));
        if (!Jumping)
        {
            if (inWater && !GetComponent<Animation>().IsPlaying("Jump"))
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.5f);
                MoveSpeed = 8f;
            }
            else if (!GetComponent<Animation>().IsPlaying("Jump") && StillInWater)
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1f;
                MoveSpeed = 7f;
            }
            else if (!GetComponent<Animation>().IsPlaying("Jump") && !StillInWater)
            {
                GetComponent<Animation>().CrossFade("Quick Swim", 0.2f);
                GetComponent<Animation>()["Quick Swim"].speed = 1.5f;
                MoveSpeed = 6f;
            }
        }
        MovingBackward = true;
    }

    /// <summary>
    /// One upward impulse of 3500 and the Jump clip at 0.8 speed; ResetJump clears the jump and
    /// attack flags 2 s later.
    /// </summary>
    void Jump()
    {
        AudioSource.PlayClipAtPoint(Resources.Load("SHARK JUMP") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        GetComponent<Animation>().CrossFade("Jump", 0.5f);
        GetComponent<Animation>()["Jump"].speed = 0.8f;
        gameObject.GetComponent<Rigidbody>().AddForce(Vector3.up * 3500f);
        Invoke("ResetJump", 2f);
    }

    /// <summary>
    /// Turns by RotateSpeed degrees per second; at 40 a full circle takes 9 s.
    /// </summary>
    void MoveLeft()
    {
        if (!_swimSound.isPlaying)
            _swimSound.Play();
        transform.Rotate(new Vector3(0f, (-RotateSpeed) * Time.deltaTime, 0f));
    }

    void MoveRight()
    {
        if (!_swimSound.isPlaying)
            _swimSound.Play();
        transform.Rotate(new Vector3(0f, RotateSpeed * Time.deltaTime, 0f));
    }

    /// <summary>
    /// Screen-position checks on a click: HelpOk, while the help popup is active, hides help and
    /// resumes time; the task patch, only while paused, hides itself and resumes time.
    /// </summary>
    void InputControll(Vector2 Pos)
    {
        if (StaticVariables._currentLevel == 1 || Application.loadedLevelName == "IntroScene")
        {
        
            if(HelpOk != null)
            {
                if (HelpOk.GetScreenRect().Contains(Pos) && HelpPop.gameObject.activeInHierarchy )
                {
                    if (HelpObj)
                        HelpObj.gameObject.SetActive(false);
                    Time.timeScale = 1f;
                    TaskText.text = string.Empty;
                }
            }
        }
        if (TaskPatch.GetScreenRect().Contains(Pos) && TaskPatch.gameObject.activeInHierarchy && Time.timeScale == 0f)
        {
            if (StaticVariables._currentLevel == 1)
            {
                if (HelpObj)
                    HelpObj.gameObject.SetActive(false);
                Time.timeScale = 1f;
                TaskPatch.gameObject.SetActive(false);
                TaskText.text = string.Empty;
            }
            else
            {
                 TaskPatch.gameObject.SetActive(false);
                    Time.timeScale = 1f;
                    TaskText.text = string.Empty;
                Debug.Log("Level Doest equal to 1");
            }
        }
    }

    void ResetJump()
    {
        Jumping = false;
        Attacking = false;
        JumpDir = Vector3.zero;
    }

    /// <summary>
    /// Objects and balls score once each: the retag to ObjNoScore means later hits only push the
    /// object and play the sound.
    /// </summary>
    void OnCollisionEnter(Collision ObjBody)
    {
        if (ObjBody.gameObject.tag == "Objects")
        {
            iTween.Stop(ScorePop.gameObject);
            ScorePopColor.a = 1f;
            ScorePop.text = string.Empty;
            ScorePop.transform.position = new Vector2(0.5f, 0.4f);
            // The integer Random.Range(1, 4) gives 1, 2 or 3, so a hit scores +10, +20 or +30.
            int ScoreVal = 10 * Mathf.RoundToInt(Random.Range(1, 4));
            ScorePop.text = "+" + ScoreVal.ToString();
            // Pushes the object along MoveDir with 10 added upward, times 50.
            ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y + 10f, MoveDir.z) * 50f);
            PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + ScoreVal);
            Invoke("ResetSCorePop", 2.1f);
            ObjBody.gameObject.tag = "ObjNoScore";
            AudioSource.PlayClipAtPoint(Resources.Load("HitBox") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
        if (ObjBody.gameObject.tag == "Ball")
        {
            AudioSource.PlayClipAtPoint(Resources.Load("HitBox") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
            iTween.Stop(ScorePop.gameObject);
            ScorePopColor.a = 1f;
            ScorePop.text = string.Empty;
            ScorePop.transform.position = new Vector2(0.5f, 0.4f);
            int ScoreVal = 10 * Mathf.RoundToInt(Random.Range(1, 4));
            ScorePop.text = "+" + ScoreVal.ToString();
            // Balls get 6 of lift and a random multiplier; the integer Range(50, 70) gives 50 to
            // 69.
            ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y + 6f, MoveDir.z) * Mathf.Round(Random.Range(50, 70)));
            PlayerPrefs.SetInt("LevelScore", PlayerPrefs.GetInt("LevelScore") + ScoreVal);
            Invoke("ResetSCorePop", 2.1f);
            ObjBody.gameObject.tag = "ObjNoScore";
        }
        // Each bullet costs 20 health, down to 0, and is destroyed on contact.
        if (ObjBody.gameObject.tag == "Bullet")
        {
         	Destroy(ObjBody.gameObject);
            Health = Mathf.Max(Health - 20f, 0f);
            Debug.Log("Bullet Got hit" + Health);
            GuiTextureSizer(HealthBar, 46f, 2.12f * Health);
        }
        if (ObjBody.gameObject.tag == "ObjNoScore")
        {
        	ObjBody.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y + 6f, MoveDir.z) * Mathf.Round(Random.Range(50, 70)));
            AudioSource.PlayClipAtPoint(Resources.Load("HitBox") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
        }
    }

    /// <summary>
    /// The water and ground flags are kept mutually exclusive: each contact sets one and clears the
    /// other. Objects in contact get a small lift of 10 to 14 on every physics step.
    /// </summary>
    void OnCollisionStay(Collision hit)
    {
        if (!inWater && hit.gameObject.tag == "Water")
        {
            inWater = true;
            onGround = false;
        }
        if (!onGround && hit.gameObject.tag == "Ground")
        {
            inWater = false;
            onGround = true;
        }
        if(hit.gameObject.tag == "Objects")
        {
        	hit.rigidbody.AddForce(new Vector3(MoveDir.x, MoveDir.y + Random.Range(10, 15), MoveDir.z));
        	Debug.Log ("Force added");
        }
    }

    void OnTriggerStay(Collider ColObj)
    {
        if (ColObj.gameObject.tag == "WaterTop" && !StillInWater)
        {
            StillInWater = true;
            Debug.Log("Still in Water");
        }
    }

    void OnTriggerExit(Collider ColObj)
    {
        if (ColObj.gameObject.tag == "WaterTop" && StillInWater)
        {
            StillInWater = false;
            Debug.Log("Oncomplete Ground");
        }
    }

    /// <summary>
    /// The splash plays only when the shark enters the surface falling faster than 0.9 units per
    /// second.
    /// </summary>
    void OnTriggerEnter(Collider ColObj)
    {
        if (ColObj.gameObject.tag == "WaterTop" && GetComponent<Rigidbody>().velocity.y < -0.9f)
            AudioSource.PlayClipAtPoint(Resources.Load("SHARK BACK INTO WATER") as AudioClip, GameObject.FindWithTag("MainCamera").transform.position);
    }

    /// <summary>
    /// Leaving the ground clears onGround, which stops the health drain in Update.
    /// </summary>
    void OnCollisionExit(Collision _grnd)
    {
        if (_grnd.gameObject.tag == "Ground")
            onGround = false;
    }
    
    /// <summary>
    /// Shows the help objects and freezes the game; a tap on HelpOk resumes it.
    /// </summary>
    void WaitForHelp()
    {
        if(HelpObj)
        {
        HelpObj.gameObject.SetActive(true);
        }
        Time.timeScale = 0f;
    }
    
    /// <summary>
    /// The tween moves the patch to its own x over 1 s, so it stays put, and names RemoveTask as
    /// the completion call; ignoretimescale lets it run while the game is paused.
    /// </summary>
    void PauseforTask()
    {
            TaskPatch.enabled = true;
            TaskText.text = "TASK : Kill " + GameManager.TargetRef + " people";
            Debug.Log ("Pause for Task");
            
            iTween.MoveTo (TaskPatch.gameObject, iTween.Hash ("x", TaskPatch.transform.position.x, "time", 1, "delay", 
                                                        0, "easetype", iTween.EaseType.linear, "OnComplete", "RemoveTask", "OnCompleteTarget", 
                                                        gameObject,"ignoretimescale", true));
    }

    /// <summary>
    /// Runs 2.1 s after a scoring hit and puts the popup back at the viewport point (0.5, 0.4).
    /// </summary>
    void ResetSCorePop()
    {
        ScorePop.text = string.Empty;
        ScorePop.transform.position = new Vector2(0.5f, 0.4f);
    }
    
   /// <summary>
   /// Sizes a texture from design pixels: 122 wide on a 1920-wide screen gives 1920 × 122 / 1280 =
   /// 183 pixels. The inset starts at 0,0, so the texture grows up and right from its transform
   /// position.
   /// </summary>
   public void GuiTextureSizer (GUITexture guitextureName , float textureWidth , float textureHeight) {
        guitextureName.pixelInset = new Rect (0, 0, Screen.width * (textureWidth / buildTexPageWidth), Screen.height * (textureHeight / buildTexPageHeight)); 
    }
    /// <summary>
    /// Scales the texture's own pixel size the same way and leaves the inset unchanged when no
    /// texture is assigned.
    /// </summary>
    private void GuiTextureSizer (GUITexture GUITextureName)
    {
        if(GUITextureName.GetComponent<GUITexture>().texture != null)
        GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureName.texture.width / GUIPageWidth), Screen.height * (GUITextureName.texture.height / GUIPageHeight));
    }

    /// <summary>
    /// Hides the banner, resumes time and records in sb_taskSeen that the task was shown.
    /// </summary>
    private void RemoveTask()
    {
    	Debug.Log("RemoveTask");
        TaskPatch.gameObject.SetActive(false);
        Time.timeScale = 1f;
        TaskText.text = string.Empty;
        sb_taskSeen = true;
    }
}
