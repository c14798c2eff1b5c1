using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

/// <summary>
/// Drives the monster's animation from its CharacterController velocity, turning it to face the
/// direction of motion and tilting it while swimming.
/// </summary>
[System.Serializable]
public class MonsterFace : MonoBehaviour
{
	public bool takeDamage;
	public int hor;
	public GameObject charMesh;
	public bool inwater;
	public Animation animationTarget;
	public float maxForwardSpeed = 6;
	public float maxBackwardSpeed = 3;
	public float maxSidestepSpeed = 4;
	public int facing;
	public CharacterController character;
	private Transform thisTransform;
	private bool jumping;
	private int minUpwardSpeed = 2;
	public bool attackanim;

	public virtual void Start()
	{
		thisTransform = GetComponent<Transform>();
		animationTarget.wrapMode = WrapMode.Loop;
		// "land" sits on layer 2, above the looping clips, so it overrides run and idle until it
		// finishes once.
		animationTarget["land"].wrapMode = WrapMode.Once;
		animationTarget["land"].layer = 2;
		animationTarget["land"].speed = 2;
		animationTarget["jump"].speed = 1;
		animationTarget["jump"].wrapMode = WrapMode.Once;
	}

	public virtual System.Collections.IEnumerator attack()
	{
		this.attackanim = true;
		yield return new WaitForSeconds(0.1f);
		this.attackanim = false;
	}

	public virtual void waterSpeed(int waterSpeed)
	{
		this.inwater = true;
	}

	public virtual void fallSpeed()
	{
		this.inwater = false;
	}

	public virtual void Update()
	{
		// Only tilt while in water and airborne; on land or grounded in water the pitch is zero.
		bool by = true;
		if (this.inwater == by)
		{
			if (!this.character.isGrounded)
				this.hor = (int)35;
			else if (this.character.isGrounded)
				this.hor = 0;
		}
		else
			this.hor = 0;
		// A dead zone of 0.2 either side of zero keeps the last facing when standing still, so
		// idle can pick "idle" or "idleleft".
		if (!(this.character.velocity.x <= 0.2F))
		{
			this.transform.eulerAngles = new Vector3(hor, 90, 0);
			this.facing = 0;
		}
		if (!(this.character.velocity.x >= -0.2F))
		{
			this.transform.eulerAngles = new Vector3(hor, 270, 0);
			this.facing = 1;
		}
		Vector3 _vel1 = this.character.velocity;
		Vector3 _vel2 = _vel1;
		_vel2.y = 0;
		float _movementSpeed = _vel2.magnitude;
		// Any vertical velocity while airborne starts a jump; the land crossfade then waits until
		// grounded again.
		float _jumpCheck = Vector3.Dot(this.thisTransform.up, _vel1);
		if (!this.character.isGrounded && _jumpCheck != 0 && !this.jumping)
		{
			this.jumping = true;
			this.animationTarget.CrossFade("jump");
		}
		else if (this.jumping)
		{
			if (this.character.isGrounded)
			{
				this.animationTarget.CrossFade("land");
				this.jumping = false;
			}
		}
		else if (!(_movementSpeed <= 0))
			this.animationTarget.CrossFade("run");
		else if (this.facing == 0)
			this.animationTarget.CrossFade("idle");
		else if (this.facing == 1)
			this.animationTarget.CrossFade("idleleft");
		// Runs after the movement clips so the attack crossfade is the last one issued in the
		// frame while attackanim is set.
		if (this.attackanim == by)
			this.animationTarget.CrossFade("attack");
	}

	/// <summary>
	/// While takeDamage is false the hit is ignored, giving one second of invulnerability with the
	/// mesh at alpha 0.3, then alpha returns to 1.
	/// </summary>
	public virtual System.Collections.IEnumerator ApplyDamage()
	{
		if (this.takeDamage)
		{
			float _getalpha;
			Color _alpha1 = this.charMesh.transform.GetComponent<Renderer>().material.color;
			float _alpha2 = _getalpha = 0.3f;
			float _setalpha;
			Color _alpha3 = _alpha1;
			_alpha3.a = _setalpha = _getalpha;
			Color _setalpha2;
			this.charMesh.transform.GetComponent<Renderer>().material.color = _setalpha2 = _alpha3;
			this.takeDamage = false;
			yield return new WaitForSeconds((float)1);
			this.takeDamage = true;
			int _getalpha3;
			int _alpha4 = _getalpha3 = 1;
			int _setalpha3;
			Color _alpha5 = this.charMesh.transform.GetComponent<Renderer>().material.color;
			Color _alpha6 = _alpha5;
			_alpha6.a = _setalpha3 = _getalpha3;
			Color _setalpha4;
			this.charMesh.transform.GetComponent<Renderer>().material.color = _setalpha4 = _alpha6;
		}
	}

	public virtual void Main()
	{
	}
}
