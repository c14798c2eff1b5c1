/*
 * Moves a player to the right through a CharacterController, with its own jump velocity and
 * gravity. Start stores the flappy flag in PlayerPrefs, sets global gravity to -25, turns the
 * keyboard off on iPhone and raises the player by 25 and the camera by 50. Each Update, while
 * canMove holds, sums the forward movement, the jump velocity and gravity, scales the sum by
 * deltaTime and moves the controller. Forward speed comes from howFast, which speed1, speed2,
 * removeSpeed and flag set. Vertical speed comes from jump, makeJump and makeJumpBig.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

[System.Serializable]
[RequireComponent(typeof(CharacterController))]
public class PlatformController : MonoBehaviour
{
	public bool doubleJump;
	public bool flappy;
	public float jumpSpeed = 35;
	public int setSpeed = 10;
	public bool keyboardEnabled;
	public bool coptor;
	public float floatSpeed;
	public bool limitSpeed;
	private Transform thisTransform;
	private CharacterController character;
	/// <summary>
	/// Holds only the jump component in use; it loses speed to gravity while airborne and is zeroed
	/// on landing.
	/// </summary>
	private Vector3 velocity;
	public float fallspeed = -0.1F;
	public float setfallSpeed = -0.1F;
	public int facing = 1;
	public float howFast;
	public GameObject speedParticle;
	public Vector3 movement;
	public Animation animationGuy;
	public AudioSource jumpSound;
	public int moveH;
	public GameObject camera1;
	public GameObject fireButton;
	public bool isJumping;
	public GameObject speech;
	public GameObject cameraMain;
	public GameObject monster;
	public GameObject dragon;
	public GameObject boxCoptor;
	public GameObject endGuy;
	public Animation animationTarget;
	public Animation monsterAnim;
	public Animation dragonAnim;
	public GameObject costumePoof;
	public AudioSource beatLevelSound;
	public GameObject turtleHolder;
	public bool canMove = true;
	public GameObject controls;
	public Joystick padRight;
	public Joystick padLeft;
	public bool waterjump;
	public float backwardSpeed = 4;
	public float setjumpSpeed = 16;
	public float setwaterjumpSpeed = 16;
	public float inAirMultiplier = 0.25F;
	public bool canJump = true;
	public bool canSpin = true;
	public bool canPunch = true;
	public bool punch;
	public int zpos;
	public GameObject OMGface;
	public GameObject winkface;
	public AudioSource warpSound;
	public ParticleSystem spinParts;
	public bool isRunning;

	public virtual void Start()
	{
		thisTransform = GetComponent<Transform>();
		character = GetComponent<CharacterController>();
		// Stores 1 when flappy is set, 0 otherwise.
		if (!this.flappy)
			PlayerPrefs.SetInt("flappy", 0);
		if (this.flappy)
			PlayerPrefs.SetInt("flappy", 1);
		this.coptor = false;
		Physics.gravity = new Vector3(0, -25, 0);
		if (Application.platform == RuntimePlatform.IPhonePlayer)
			this.keyboardEnabled = false;
		this.fallspeed = this.setfallSpeed;
		this.spawn();
		this.animationTarget = this.monsterAnim;
	}

	/// <summary>
	/// Stops forward speed and hides the controls for one second of spin and high jump, then
	/// restores setSpeed; the spin particles stop 0.6 seconds later.
	/// </summary>
	public virtual System.Collections.IEnumerator flag()
	{
		this.howFast = 0;
		this.spinParts.Play();
		iTweenEvent.GetEvent(this.turtleHolder, "spin").Play();
		this.makeJumpBig();
		this.controls.SetActive(false);
		yield return new WaitForSeconds(1);
		this.howFast = this.setSpeed;
		this.controls.SetActive(true);
		yield return new WaitForSeconds(0.6f);
		this.spinParts.Stop();
	}

	public virtual void makeJumpBig()
	{
		// With the default jumpSpeed of 35 this gives 91.
		this.velocity.y = this.jumpSpeed * 2.6f;
	}

	public virtual void spawn()
	{
		Vector3 _playerPos = this.transform.position;
		_playerPos.y = this.transform.position.y + 25;
		this.transform.position = _playerPos;
		Vector3 _cameraPos = this.cameraMain.transform.position;
		_cameraPos.y = this.cameraMain.transform.position.y + 50;
		this.cameraMain.transform.position = _cameraPos;
	}

	public virtual void run()
	{
		// Sets this frame's forward step; without run or the right arrow, movement keeps last
		// frame's scaled value.
		this.movement = Vector3.right * this.howFast;
	}

	public virtual void Update()
	{
		if (this.canMove)
		{
			if (Input.GetKeyDown(KeyCode.Space) && this.keyboardEnabled)
				this.jump();
			if (Input.GetKey(KeyCode.RightArrow) && this.keyboardEnabled)
				this.movement = Vector3.right * this.howFast;
			if (!this.character.isGrounded)
			{
				// Airborne vertical speed drops by 25 × 3.5 = 87.5 per second, so a 35 jump rises
				// for about 0.4 seconds.
				this.velocity.y = this.velocity.y + Physics.gravity.y * Time.deltaTime * 3.5f;
			}
			this.movement += this.velocity;
			// Gravity is also added as a constant -25 per second, on top of the decaying jump
			// velocity.
			this.movement += Physics.gravity;
			// movement is not cleared between frames, so this scaled step carries into the next
			// frame's sum.
			this.movement *= Time.deltaTime;
			this.character.Move(this.movement);
			// Zeroing on the ground keeps the jump velocity from building up across frames.
			if (this.character.isGrounded)
				this.velocity = Vector3.zero;
		}
	}

	public virtual void makeJump()
	{
		this.velocity.y = this.jumpSpeed;
	}

	public virtual void stopJump()
	{
		// Cuts the rise to half jump speed, used for a shorter hop when the button is released; a
		// slower rise or a fall is left as it is.
		if (this.velocity.y > this.jumpSpeed * 0.5f)
			this.velocity.y = this.jumpSpeed * 0.5f;
	}

	public virtual void endMusic()
	{
		this.beatLevelSound.Play();
		// Looks the music object up by name and destroys it only if found, so the win sound plays
		// alone.
		GameObject _gameMusic = GameObject.Find("gameMusic");
		if (_gameMusic)
		{
			UnityEngine.Object.Destroy(_gameMusic);
		}
	}

	public virtual void removeSpeed()
	{
		this.howFast = 0;
	}

	public virtual void jump()
	{
		// The first jump needs the ground and sets isJumping; with doubleJump, one more jump in
		// the air clears isJumping, so a third press does nothing until grounded.
		if (this.character.isGrounded)
		{
			this.velocity.y = this.jumpSpeed;
			this.isJumping = true;
			this.jumpSound.Play();
		}
		else if (this.isJumping && this.doubleJump)
		{
			this.velocity.y = this.jumpSpeed;
			this.isJumping = false;
			this.jumpSound.Play();
		}
	}

	public virtual void moveRight()
	{
		this.moveH = 1;
	}

	public virtual void moveLeft()
	{
		this.moveH = -1;
	}

	public virtual void speed1()
	{
		this.howFast = 8;
	}

	public virtual void speed2()
	{
		this.howFast = 12;
	}

	public virtual void Main()
	{
	}
}
