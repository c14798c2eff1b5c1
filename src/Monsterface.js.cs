/*
 * Drives a character's animation and facing from the velocity of its CharacterController, and
 * briefly fades the mesh when it is hit. Start sets the clips' wrap modes, layer and speeds, and
 * each Update then turns the body right or left, tilts it while airborne in water and cross-fades
 * one clip chosen from the motion. waterSpeed and fallSpeed switch the water flag, and attack
 * raises attackanim for 0.1 seconds so Update overlays the attack clip. ApplyDamage fades the mesh
 * while takeDamage blocks further hits.
 */
using UnityEngine;
using Boo.Lang;
using UnityScript.Lang;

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
		// Land plays once at double speed on layer 2, above the looping base-layer clips.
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
		// hor is the x tilt in degrees used when turning: 35 only while in water and off the
		// ground, otherwise 0.
		if (this.inwater)
		{
			if (!this.character.isGrounded)
				this.hor = 35;
			else if (this.character.isGrounded)
				this.hor = 0;
		}
		else
			this.hor = 0;
		// Speeds within ±0.2 change neither rotation nor facing, so a stopped character keeps its
		// last direction; facing 0 is yaw 90, facing 1 is yaw 270.
		if (this.character.velocity.x > 0.2F)
		{
			this.transform.eulerAngles = new Vector3(hor, 90, 0);
			this.facing = 0;
		}
		if (this.character.velocity.x < -0.2F)
		{
			this.transform.eulerAngles = new Vector3(hor, 270, 0);
			this.facing = 1;
		}
		Vector3 _velocity = this.character.velocity;
		Vector3 _flatVelocity = _velocity;
		_flatVelocity.y = 0;
		float _movementSpeed = _flatVelocity.magnitude;
		// Any nonzero speed along the local up axis while off the ground starts a jump.
		float _upwardSpeed = Vector3.Dot(this.thisTransform.up, _velocity);
		// Only one clip is picked each frame: jump once on leaving the ground, land once grounded
		// again, else run if there is any flat speed, else the idle clip matching facing. Example:
		// grounded with velocity (3,0,0) gives flat speed 3 and "run".
		if (!this.character.isGrounded && _upwardSpeed != 0 && !this.jumping)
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
		else if (_movementSpeed > 0)
			this.animationTarget.CrossFade("run");
		else if (this.facing == 0)
			this.animationTarget.CrossFade("idle");
		else if (this.facing == 1)
			this.animationTarget.CrossFade("idleleft");
		// Cross-faded after the clip chosen above, so attack wins while attackanim is set.
		if (this.attackanim)
			this.animationTarget.CrossFade("attack");
	}

	public virtual System.Collections.IEnumerator ApplyDamage()
	{
		// takeDamage gates hits: it is false for the one second the mesh sits at alpha 0.3, so
		// hits in that time do nothing.
		if (this.takeDamage)
		{
			Color _faded = this.charMesh.transform.GetComponent<Renderer>().material.color;
			_faded.a = 0.3f;
			this.charMesh.transform.GetComponent<Renderer>().material.color = _faded;
			this.takeDamage = false;
			yield return new WaitForSeconds(1);
			this.takeDamage = true;
			Color _solid = this.charMesh.transform.GetComponent<Renderer>().material.color;
			_solid.a = 1;
			this.charMesh.transform.GetComponent<Renderer>().material.color = _solid;
		}
	}

	public virtual void Main()
	{
	}
}
