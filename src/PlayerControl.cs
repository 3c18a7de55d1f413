using UnityEngine;

public class PlayerControl : MonoBehaviour
{
    public GUISkin debugSkin; // To easily change colors and fonts of on-screen debug text.
    private GameObject _GameManager; // Accessed for accessing the important game info (coins, deaths, joyStickActive etc.).
    public Vector3 movement; // Player's movement force.
    public float moveSpeed; // Speed of the player.
    public float jumpSpeed; // Jump speed of the character.
    private bool onGround; // Bool to indicate if the character is on ground.

    private Transform movPlat;   // For storing a reference to the moving platform.

    public Texture2D jumpBtnImg; // Image for the jump button.

    // Use this for initialization
    /// <summary>
    /// Set max angular velocity and access important objects.
    /// Also enable multi-touch device.
    /// </summary>
    void Start()
    {
        // Raised above the physics default so strong torque can spin the ball faster; a low cap
        // would limit how fast it rolls.
        rigidbody.maxAngularVelocity = 100;
        _GameManager = GameObject.FindWithTag("GameController");
        Input.multiTouchEnabled = true;
    }

    /// <summary>
    /// Set movement for the player. Takes character's position and puts a force on it to make it move and jump.
    /// </summary>
    void FixedUpdate()
    {
        // Zero keeps the screen from dimming while the device is only tilted and never touched. It
        // is reset on every physics step.
        Screen.sleepTimeout = 0f;
        // Use the appropriate direction depending on what camera the main camera is.
        if (GameObject.FindWithTag("MainCamera").camera.enabled)
        {
            // The camera's back axis is taken as forward. Its y is zeroed and it is renormalized,
            // so camera pitch never tilts the torque axis up or down.
            Vector3 forward = Camera.main.transform.TransformDirection(Vector3.back);
            forward.y = 0;
            forward = forward.normalized;
            Vector3 right = Camera.main.transform.TransformDirection(Vector3.right);
            right.y = 0;
            right = right.normalized;

            // Check if joysticks are * _NOT_ * active and use accelerometer for movement.
            if (!GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().joysticksActive)
            {
                // Torque about the camera axes rolls the ball on its own contact, so the ball
                // moves at right angles to each axis.
                rigidbody.AddTorque(GetAccForwForce(onGround, forward));
                rigidbody.AddTorque(GetAccRightForce(onGround, right));
                rigidbody.AddTorque(GetKBForwForce(onGround, forward));
                rigidbody.AddTorque(GetKBRightForce(onGround, right));

                // A sharp jolt of the device along z below -1.2 g counts as a jump gesture, and
                // only while the ball is grounded.
                if (Input.acceleration.z < -1.2 && onGround)
                {
                    // The velocity is cleared and the horizontal part is re-added as an impulse,
                    // so the jump height stays the same even when the ball is falling. Only the
                    // vertical speed is dropped.
                    Vector3 vel = rigidbody.velocity;
                    rigidbody.velocity = Vector3.zero;
                    rigidbody.AddForce(Vector3.up * jumpSpeed, ForceMode.Impulse);
                    rigidbody.AddForce(vel.x, 0, vel.z, ForceMode.Impulse);
                    // Cleared at once so a second trigger in the next step can't stack a second
                    // jump before the floor trigger exits.
                    onGround = false;
                }
            }
            // Othewise use them.
            else
            {
                rigidbody.AddTorque(GetJoyStickForwForce(onGround, forward));
                rigidbody.AddTorque(GetJoystickRightForce(onGround, right));

                // Again, check both player preferences and use accelerometer if joys are turned off.
                if (GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetJoyJump() == 0)
                {
                    // Every touch is tested, so a jump still fires while another finger holds the
                    // joystick.
                    foreach (Touch touch in Input.touches)
                    {
                        // The hit area is given in the 800x480 layout and scaled by FormatRect.
                        // Touch y counts from the bottom of the screen, but GUI y counts from the
                        // top.
                        Rect inputRect = new Rect(320, 25, 160, 85);
                        Rect modRect = FormatRect(inputRect);
                        if (touch.position.x > modRect.x)
                        {
                            if (touch.position.x < (modRect.x + modRect.width))
                            {
                                if (touch.position.y > modRect.y)
                                {
                                    if (touch.position.y < (modRect.y + modRect.height))
                                    {
                                        if (onGround)
                                        {
                                            Vector3 vel = rigidbody.velocity;
                                            rigidbody.velocity = Vector3.zero;
                                            rigidbody.AddForce(Vector3.up * jumpSpeed, ForceMode.Impulse);
                                            rigidbody.AddForce(vel.x, 0, vel.z, ForceMode.Impulse);
                                            onGround = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else if (Input.acceleration.z < -1.2 && onGround)
                {
                    Vector3 vel = rigidbody.velocity;
                    rigidbody.velocity = Vector3.zero;
                    rigidbody.AddForce(Vector3.up * jumpSpeed, ForceMode.Impulse);
                    rigidbody.AddForce(vel.x, 0, vel.z, ForceMode.Impulse);
                    onGround = false;
                }
            }
        }

        // Trick to referehce the rolling sound to the speed of the ball.
        float vol = rigidbody.velocity.magnitude / 20;
        if (onGround && !GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().gamePaused)
            gameObject.GetComponent<AudioSource>().volume = vol;
        else
            gameObject.GetComponent<AudioSource>().volume = 0; // To "silence" the player sound the way it's intended to.

    }

    // Functions for the standard keyboard input (DEBUG).
    private Vector3 GetKBForwForce(bool grounded, Vector3 forward)
    {
        // Every force helper halves the strength in the air, so the ball can be steered mid-jump
        // but less sharply.
        if (grounded)
        {
            return forward * Input.GetAxis("Horizontal") * moveSpeed;
        }
        else 
        {
            return forward * Input.GetAxis("Horizontal") * (moveSpeed * 0.5f);
        }
    }

    // Functions for the standard keyboard input (DEBUG).
    private Vector3 GetKBRightForce(bool grounded, Vector3 right)
    {
        if (grounded)
        {
            return right * Input.GetAxis("Vertical") * moveSpeed;
        }
        else 
        {
            return right * Input.GetAxis("Vertical") * (moveSpeed * 0.5f);
        }
    }

    /// <summary>
    /// Functions for accelerometer input.
    /// </summary>
    private Vector3 GetAccForwForce(bool grounded, Vector3 forward)
    {
        if (grounded)
        {
            return forward * -Input.acceleration.y * moveSpeed;
        }
        else 
        {
            return forward * -Input.acceleration.y * (moveSpeed * 0.5f);
        }
    }


    private Vector3 GetAccRightForce(bool grounded, Vector3 right)
    {
        if (grounded)
        {
            // Use the entire sensitivity for horizontal movement if device is in landscape-left orientation.
            if (GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetOrientation() == 1)
            {
                float horz;
                if (Input.acceleration.x <= -0.5)
                {
                    // Maps x from -1 to -0.5 onto 0 to 1. For example, x = -0.75 gives (0.25) * 2
                    // = 0.5.
                    horz = (Input.acceleration.x + 1) * 2f;
                }
                else
                {
                    horz = 1f;
                }
            	
                // The sign of z picks which way the device is facing, so the push direction flips
                // to match.
                if (Input.acceleration.z > 0)
                {
                    return right * horz * -moveSpeed;
                }
                else
                {
                    return right * horz * moveSpeed;
                }
            }
            else
            {
                // For other orientations, x within ±0.5 is doubled to reach full strength at the
                // edge. For example, x = 0.25 gives 0.5. Past ±0.5 it is clamped to ±1.
                if ((Input.acceleration.x <= 0.5f) && (Input.acceleration.x >= -0.5f))
                {
                    return right * (Input.acceleration.x * 2) * moveSpeed;
                }
                else
                {
                    if (Input.acceleration.x > 0)
                    {
                        return right * 1 * moveSpeed;
                    }
                    else
                    {
                        return right * -1 * moveSpeed;
                    }
                }
            }
        }
        else 
        {
            // Use the entire sensitivity for horizontal movement if device is in landscape-left orientation.
            if (GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetOrientation() == 1)
            {
                float horz;
                if (Input.acceleration.x <= -0.5)
                {
                    // The airborne version of the same curve, at half strength. x = -0.75 gives
                    // 0.25.
                    horz = (Input.acceleration.x + 1);
                }
                else
                {
                    horz = 0.5f;
                }
            	
                if (Input.acceleration.z > 0)
                {
                    return right * horz * -moveSpeed;
                }
                else
                {
                    return right * horz * moveSpeed;
                }
            }
            else
            {
                if ((Input.acceleration.x <= 0.5f) && (Input.acceleration.x >= -0.5f))
                {
                    return right * Input.acceleration.x * moveSpeed;
                }
                else
                {
                    if (Input.acceleration.x > 0)
                    {
                        return right * 0.5f * moveSpeed;
                    }
                    else
                    {
                        return right * -0.5f * moveSpeed;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Functions for Joystick input.
    /// </summary>
    private Vector3 GetJoyStickForwForce(bool grounded, Vector3 forward)
    {
        if (grounded)
        {
            // The joystick's x drives the forward axis and its y drives the right axis, the
            // opposite of how the method names read.
            return forward * JoystickX() * moveSpeed;
        }
        else 
        {
            return forward * JoystickX() * (moveSpeed * 0.5f);
        }
    }

    private float JoystickY()
    {
        return GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().GetLeftJoystickPosition().y;
    }


    private Vector3 GetJoystickRightForce(bool grounded, Vector3 right)
    {
        if (grounded)
        {
            return right * JoystickY() * moveSpeed;
        }
        else 
        {
            return right * JoystickY() * (moveSpeed * 0.5f);
        }
    }

    private float JoystickX()
    {
        return GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().GetLeftJoystickPosition().x;
    }

    /// <summary>
    /// Various collision checks. Check for collisions with obstacles, checkpoints and collectible items.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        // Hit an obstacle? Stop, move back to the active checkpoint and register a death.
        if (other.tag == "Destroy")
        {
            Transform tmp = _GameManager.GetComponent<MDGameManager>().GetActiveCheckpoint();
            transform.rigidbody.velocity = Vector3.zero; // Stop all motion.
            // Respawns 2 units above the checkpoint so the ball drops onto it instead of landing
            // inside its collider.
            transform.position = new Vector3(tmp.transform.position.x, tmp.transform.position.y + 2, tmp.transform.position.z);
            _GameManager.GetComponent<MDGameManager>().Death();
        }
        // Hit a coin? Destroy it and add a coin with the coin gained function.
        else if (other.tag == "Coin")
        {
            // The coin is destroyed before it is counted. Its trigger can't fire again, so one
            // coin is never counted twice.
            Destroy(other.gameObject);
            _GameManager.GetComponent<MDGameManager>().FoundCoin();
        }
        // Hit a speed booster? Boost for a short time. 
        else if (other.tag == "SpeedBooster")
        {
            movement = new Vector3(0, 0, 0);
            _GameManager.GetComponent<MDGameManager>().SpeedBooster();

        }
        // Hit a jump booster? Boost the jump. 
        else if (other.tag == "JumpBooster")
        {
            movement = new Vector3(0, 0, 0);
            _GameManager.GetComponent<MDGameManager>().JumpBooster();

        }
        else if (other.tag == "Teleporter")
        {
            movement = new Vector3(0, 0, 0);
            _GameManager.GetComponent<MDGameManager>().Teleporter();
            
        }
        else if (other.tag == "Floor")
        {
            // Enter and Stay both set onGround, and Exit clears it. With two overlapping floor
            // triggers, leaving one clears the flag while the ball is still on the other.
            if(!onGround)
            	onGround = true;    
        }
    }

    /// <summary>
    /// Method for unfreezing player after completing or ending a level.
    /// </summary>
    public void UnfreezePlayer()
    {
        rigidbody.constraints = RigidbodyConstraints.None;
    }

    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Floor")
        {
            if(!onGround)
            	onGround = true;          
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Floor")
        {
            if(onGround)
            	onGround = false;           
        }
    }

    /// <summary>
    /// Function for creating the jump button for joystick touch input.
    /// </summary>
    void OnGUI()
    {
        GUI.skin = debugSkin;
        // The shared skin asset is changed directly, so every user of debugSkin gets this button
        // image.
        debugSkin.button.normal.background = jumpBtnImg;
        debugSkin.button.active.background = jumpBtnImg;
        // The jump button is drawn only when the joystick is in use, jump-by-touch is on, the
        // level has started, and play is neither paused nor finished.
        if((GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().joysticksActive) && 
            (!GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().gamePaused) &&
            (GameObject.FindWithTag("MemoryManager").GetComponent<MemoryManager>().GetJoyJump() == 0) &&
            (GameObject.FindWithTag("StartCam").GetComponent<LevelStartScript>().playStarted) &&
            (!GameObject.FindWithTag("GameController").GetComponent<MDGameManager>().levelFinished))
        {
            // The button only draws the graphic. The jump itself comes from the matching
            // touch-rectangle check in FixedUpdate.
            if (GUI.Button(FormatRect(new Rect(360, 350, 100, 100)), string.Empty))
            {
            }
        }
    }
    
    /// <summary>
    /// Scales a rectangle laid out for an 800x480 screen to the real screen size. For example, x
    /// 320 on a 1600-wide screen becomes 640.
    /// </summary>
    private Rect FormatRect(Rect inputRect)
    {
        Rect idealRes = new Rect(0, 0, 800, 480);
        Rect screenRes = new Rect(0, 0, Screen.width, Screen.height);
        Rect outputRect = new Rect(0, 0, 0, 0);
        // Rect equality also compares origins, and both have origin zero, so only the sizes
        // decide.
        if (idealRes != screenRes)
        {
            if (inputRect.x != 0)
            {
                outputRect.x = (inputRect.x / idealRes.width) * screenRes.width;
            }
            else
            {
                outputRect.x = 0;
            }
            if (inputRect.y != 0)
            {
                outputRect.y = (inputRect.y / idealRes.height) * screenRes.height;
            }
            else
            {
                outputRect.y = 0;
            }
            outputRect.width = (inputRect.width / idealRes.width) * screenRes.width;
            outputRect.height = (inputRect.height / idealRes.height) * screenRes.height;
        }
        else
        {
            outputRect = inputRect;
        	return outputRect;
        }
        return outputRect;
    }
}
