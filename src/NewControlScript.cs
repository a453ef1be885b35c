/*
 * Drives a player-controlled animal in Unity. Start picks animation clip names and tuning values
 * by matching the GameObject's name, loads the saved coin total and keeps one of two joystick
 * sources, destroying the other. Update reads force and angle from that joystick each frame, turns
 * the transform, pushes the Rigidbody forward or backward under speed limits, and picks the walk,
 * run, turn or idle clip and its looping sound. OnCollisionEnter scores hits through MasterScript,
 * collects and saves coins, and applies bullet damage; at zero health it calls Dead, which swaps
 * in the replacement object. Three flags are shared: jump sets isJumping and collisions clear it,
 * the attack methods set and clear buttonAStatus, and alive gates Update.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class NewControlScript : MonoBehaviour
{
	public float forwardSpeed = 3f;

	public float turnSpeed = 2f;

	private string idleAnimation;

	private string walkAnimation;

	private string runAnimation;

	/// <summary>
	/// Upper end of the run clip's playback speed, reached in Update once the speed ratio reaches
	/// 1.
	/// </summary>
	private float runAnimationSpeed;

	private string jumpAnimation;

	private float jumpAnimationSpeed;

	private string attackAnimation;

	private float attackAnimationSpeed;

	private float jumpForce;

	private string dieAnimation;

	public int maxForwardSpeed = 2;

	public float speed = 1f;

	public float explosionStrength = 10f;

	public AudioClip EnemyHitSound;

	public AudioClip runFastSound;

	public AudioClip walkSound;

	public AudioClip coinPickupSound;

	public Transform replacement;

	public float power;

	public float radius;

	public float upModifier;

	/// <summary>
	/// 1 while playing; cleared once by the bullet branch, which stops Update and keeps Dead from
	/// running twice.
	/// </summary>
	public int alive;

	public float outputForce;

	public float outputAngleRad;

	public float forwardMoveAmount;

	public float turnAmount;

	private int goldCoins;

	private MasterScript masterScriptScript;

	private ControlSettings controlSetting;

	private Transform dead;

	private Vector3 direction;

	private JoystickCircle joystickCircle;

	private JoystickCircleForWeb joystickCircleWeb;

	public int forWeb;

	/// <summary>
	/// 1 from a jump until the next collision, which clears it; while 1, jump is ignored and Update
	/// leaves the current animation alone.
	/// </summary>
	public int isJumping;

	private float startingPitch;

	/// <summary>
	/// Scales the walk clip's playback speed while reversing; multiplied by a negative
	/// forwardMoveAmount, it plays the clip backward.
	/// </summary>
	private float walkBackModifier;

	private AudioSource audio;

	private Transform myTransform;

	private GameObject myMasterScript;

	private GameObject myCamera;

	private GameObject myTarget;

	public int canThrowPerson;

	public float attackWait;

	public static int animalSelection;

	/// <summary>
	/// Set to 1 by playAnimationAttackStart and cleared by playAnimationAttackEnd; while 1, Update
	/// calls the attack start again every frame.
	/// </summary>
	private byte buttonAStatus;

	private byte buttonBStatus;

	public NewControlScript()
	{
	}

	public void Awake()
	{
		this.myTransform = base.transform;
	}

	public void saveGoldCoins(int coinsCount)
	{
		PlayerPrefs.SetInt("goldCoinsCount", coinsCount);
	}

	public int getGoldCoins()
	{
		return PlayerPrefs.GetInt("goldCoinsCount");
	}

	public void Start()
	{
		Singleton<Manager>.Instance.incrementGamePlayCount();
		this.startingPitch = 1f;
		this.myMasterScript = GameObject.Find("MasterScript");
		this.myCamera = GameObject.Find("Main Camera");
		this.myTarget = GameObject.Find("Target");
		this.masterScriptScript = this.myMasterScript.GetComponent<MasterScript>();
		this.controlSetting = Singleton<Manager>.Instance.controlSetting;
		// The saved total is replaced by 25000 when the Manager asks for a high starting count,
		// and that value goes to MasterScript both for display and through its saveGoldCoins.
		this.goldCoins = this.getGoldCoins();
		if (Singleton<Manager>.Instance.startHighCoinsCount == StartHighCoinCount.Yes)
		{
			this.goldCoins = 25000;
		}
		this.masterScriptScript.setGoldCoinCount(this.goldCoins);
		this.masterScriptScript.saveGoldCoins(this.goldCoins);
		UnityEngine.Debug.Log("++++++++++++++++++++++++++++++++++++++++++++");
		this.canThrowPerson = 1;
		this.alive = 1;
		UnityEngine.Debug.Log(base.name);
		// Only one of these six branches can match, but the rabbit and gorilla checks below start
		// a separate chain, so their values win over an earlier match. With no match every clip
		// name stays null. The crocodile and trex branches never set dieAnimation.
		if (base.name.Contains("ARWolf"))
		{
			this.idleAnimation = "wolf_idle";
			this.walkAnimation = "wolf_walk";
			this.runAnimation = "wolf_run";
			this.runAnimationSpeed = 2.1f;
			this.jumpAnimation = "wolf_jump";
			this.jumpAnimationSpeed = 0.5f;
			this.attackAnimation = "wolf_attack";
			this.attackAnimationSpeed = 1.5f;
			this.jumpForce = 1500f;
			this.dieAnimation = "wolf_death";
			this.walkBackModifier = 0.008f;
		}
		else if (base.name.Contains("ARLion"))
		{
			this.idleAnimation = "idle";
			this.walkAnimation = "walk";
			this.runAnimation = "run";
			this.runAnimationSpeed = 1.8f;
			this.jumpAnimation = "jump";
			this.jumpAnimationSpeed = 0.5f;
			this.attackAnimation = "clawsAttackCombo";
			this.attackAnimationSpeed = 2f;
			this.jumpForce = 1200f;
			this.dieAnimation = "death";
			this.walkBackModifier = 0.008f;
		}
		else if (base.name.Contains("ARStag"))
		{
			this.idleAnimation = "stag_idle";
			this.walkAnimation = "stag_walk";
			this.runAnimation = "stag_run";
			this.runAnimationSpeed = 1.8f;
			this.jumpAnimation = "stag_jump";
			this.jumpAnimationSpeed = 0.45f;
			this.attackAnimation = "stag_attack";
			this.attackAnimationSpeed = 2.5f;
			this.jumpForce = 1500f;
			this.dieAnimation = "stag_death";
			this.walkBackModifier = 0.008f;
		}
		else if (base.name.Contains("ARBear"))
		{
			this.idleAnimation = "bear_idle";
			this.walkAnimation = "bear_walk";
			this.runAnimation = "bear_run";
			this.runAnimationSpeed = 1.8f;
			this.jumpAnimation = "bear_jump";
			this.jumpAnimationSpeed = 0.35f;
			this.attackAnimation = "bear_attack";
			this.walkBackModifier = 0.008f;
			this.attackAnimationSpeed = 2.4f;
			this.jumpForce = 2000f;
			this.dieAnimation = "4LegsDeath";
		}
		else if (base.name.Contains("ARCrocodile"))
		{
			this.idleAnimation = "crocodile_idleStand";
			this.walkAnimation = "crocodile_walk";
			this.runAnimation = "crocodile_run";
			this.runAnimationSpeed = 1.8f;
			this.jumpAnimation = "crocodile_biteHigh";
			this.jumpAnimationSpeed = 0.45f;
			this.attackAnimation = "crocodile_biteLow";
			this.attackAnimationSpeed = 1f;
			this.jumpForce = 1500f;
			this.walkBackModifier = 0.008f;
		}
		else if (base.name.Contains("ARTrex"))
		{
			this.idleAnimation = "trex_idle";
			this.walkAnimation = "trex_walk";
			this.runAnimation = "trex_run";
			this.runAnimationSpeed = 1f;
			this.jumpAnimation = "trex_jump";
			this.jumpAnimationSpeed = 0.45f;
			this.attackAnimation = "trex_Attack_Tail";
			this.attackAnimationSpeed = 2.5f;
			this.jumpForce = 3500f;
			this.walkBackModifier = 0.004f;
		}
		if (base.name.Contains("ARRabbit"))
		{
			this.idleAnimation = "rabbit_idle";
			this.walkAnimation = "rabbit_walk";
			this.runAnimation = "rabbit_run";
			this.runAnimationSpeed = 1.2f;
			this.jumpAnimation = "rabbit_jump";
			this.jumpAnimationSpeed = 0.3f;
			this.attackAnimation = "rabbit_death";
			this.attackAnimationSpeed = 1.5f;
			this.jumpForce = 900f;
			this.dieAnimation = "rabbit_death";
			this.walkBackModifier = 0.015f;
		}
		else if (base.name.Contains("ARGorilla"))
		{
			this.idleAnimation = "gorilla_idle";
			this.walkAnimation = "gorilla_walk";
			this.runAnimation = "gorilla_run";
			this.runAnimationSpeed = 1.8f;
			this.jumpAnimation = "gorilla_jump";
			this.jumpAnimationSpeed = 0.35f;
			this.attackAnimation = "gorilla_attack";
			this.attackAnimationSpeed = 2.4f;
			this.jumpForce = 2000f;
			this.dieAnimation = "gorilla_death";
			this.walkBackModifier = 0.01f;
		}
		// Physics.gravity is global, so this changes the fall of every Rigidbody in the scene, not
		// only this one.
		UnityEngine.Physics.gravity = new Vector3(0f, -22f, 0f);
		this.isJumping = 0;
		// Only the joystick matching the setting is kept and the other GameObject is destroyed;
		// Update reads only the field that was assigned here, and the other stays null.
		if (this.controlSetting == ControlSettings.Web)
		{
			this.joystickCircleWeb = GameObject.Find("ARJoysticCircleForWeb").GetComponent<JoystickCircleForWeb>();
			if (this.joystickCircleWeb == null)
			{
				UnityEngine.Debug.Log("joystickCircleWeb is null");
			}
			else
			{
				UnityEngine.Debug.Log("joysticCircleWeb not null");
				UnityEngine.Debug.Log("joystickCircleWeb output:" + this.joystickCircleWeb.outputForce);
			}
			UnityEngine.Object.Destroy(GameObject.Find("JoystickCircle"));
		}
		else
		{
			this.joystickCircle = GameObject.Find("JoystickCircle").GetComponent<JoystickCircle>();
			UnityEngine.Object.Destroy(GameObject.Find("ARJoysticCircleForWeb"));
		}
	}

	/// <summary>
	/// The clip restarts only when it is not already playing, so Update calling this every frame
	/// while buttonAStatus is 1 repeats the attack each time it finishes rather than restarting it
	/// each frame.
	/// </summary>
	public void playAnimationAttackStart()
	{
		if (!base.GetComponent<Animation>().IsPlaying(this.attackAnimation))
		{
			base.GetComponent<Animation>().CrossFade(this.attackAnimation);
		}
		this.buttonAStatus = 1;
	}

	/// <summary>
	/// The isJumping guard allows one jump per landing. The upward force is applied in local space,
	/// and the run clip is queued to start once the jump clip completes.
	/// </summary>
	public void jump()
	{
		if (this.isJumping == 0)
		{
			this.isJumping = 1;
			base.GetComponent<Animation>().wrapMode = WrapMode.Loop;
			base.GetComponent<Animation>()[this.jumpAnimation].speed = this.jumpAnimationSpeed;
			base.GetComponent<Animation>().CrossFade(this.jumpAnimation);
			base.GetComponent<Rigidbody>().AddRelativeForce(0f, this.jumpForce, 0f);
			base.GetComponent<Animation>().CrossFadeQueued(this.runAnimation, 0f, QueueMode.CompleteOthers);
		}
	}

	public void playAnimationAttackEnd()
	{
		this.buttonAStatus = 0;
	}

	/// <summary>
	/// The replacement is created at the animal's pose, and its children are posed to match before
	/// this GameObject is destroyed. Unity's Destroy takes effect at the end of the frame, so the
	/// lines after it still run. power grows by the hitting body's speed, for example power 10 and
	/// bullet speed 4 give 10 + 40 = 50, and the explosion is centred on the animal's position.
	/// </summary>
	public void Dead(Collision collision)
	{
		this.dead = (Transform)UnityEngine.Object.Instantiate(this.replacement, base.transform.position, base.transform.rotation);
		NewControlScript.CopyTransformsRecurse(base.transform, this.dead);
		UnityEngine.Object.Destroy(base.gameObject);
		this.power += this.power * collision.gameObject.transform.GetComponent<Rigidbody>().velocity.magnitude;
		this.direction = base.GetComponent<Rigidbody>().transform.position - this.dead.position;
		this.dead.GetComponent<Rigidbody>().AddExplosionForce(this.power, base.transform.position, this.radius, this.upModifier);
		this.masterScriptScript.showTryAgainButton("1");
	}

	/// <summary>
	/// Copies world position, rotation and active state from src to dst. It then walks dst's
	/// children and pairs each with a direct child of src that has the same name. dst children with
	/// no match in src keep the pose they were instantiated with.
	/// </summary>
	public static void CopyTransformsRecurse(Transform src, Transform dst)
	{
		dst.position = src.position;
		dst.rotation = src.rotation;
		dst.gameObject.active = src.gameObject.active;
		foreach (Transform child in dst)
		{
			Transform srcChild = src.Find(child.name);
			if (srcChild != null)
			{
				NewControlScript.CopyTransformsRecurse(srcChild, child);
			}
		}
	}

	public void saveSerenityAchievement()
	{
		UnityEngine.Debug.Log("saveSerenityAchievement Start");
		PlayerPrefs.SetInt("SerenityAchievement", 1);
	}

	/// <summary>
	/// Every entry into water tagged SerenityWater writes the flag again, so repeated visits leave
	/// it at 1.
	/// </summary>
	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag.Equals("SerenityWater"))
		{
			this.saveSerenityAchievement();
		}
	}

	public void OnCollisionEnter(Collision collision)
	{
		// Any contact counts as landing, so touching anything re-enables jumping.
		this.isJumping = 0;
		if (!collision.gameObject.CompareTag("Untagged"))
		{
			GameObject other = collision.gameObject;
			base.GetComponent<Animation>().wrapMode = WrapMode.Once;
			base.GetComponent<Animation>()[this.attackAnimation].speed = this.attackAnimationSpeed;
			// These tagged bodies lose their Rigidbody constraints, or for BigFence only their
			// rotation lock, so the impact can knock them over.
			if (other.tag.Equals("crane") || other.tag.Equals("WaterTower") || other.tag.Equals("IceScreamTruck"))
			{
				other.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
			}
			else if (other.tag.Equals("BigFence"))
			{
				other.GetComponent<Rigidbody>().freezeRotation = false;
			}
			if (other.tag.Equals("HumanSweeper") || other.tag.Equals("HumanFarmer") || other.tag.Equals("FastRunner") || other.tag.Equals("HumanWorker") || other.tag.Equals("FemaleRunner") || other.tag.Equals("Police2") || other.tag.Equals("PoliceCrouch") || other.tag.Equals("Dancer"))
			{
				this.audio = base.GetComponent<AudioSource>();
				// With startingPitch at 1, the pitch falls between 0.5 and 2.5, so repeated hits
				// sound different.
				this.audio.pitch = this.startingPitch + UnityEngine.Random.Range(-0.5f, 1.5f);
				UnityEngine.Debug.Log("audio.pitch:" + this.audio.pitch);
				this.audio.PlayOneShot(this.EnemyHitSound);
				if (!base.GetComponent<Animation>().IsPlaying(this.attackAnimation))
				{
					base.GetComponent<Animation>().Play(this.attackAnimation);
					base.GetComponent<Animation>().CrossFadeQueued(this.idleAnimation, 0.3f, QueueMode.CompleteOthers);
				}
			}
			// The push follows the other body's own direction of motion, scaled by this animal's
			// speed from the last Update. For example, strength 10 and speed 5 give an
			// acceleration of 50. A body at rest has a zero normalized velocity, so it gets no
			// push.
			Vector3 force = other.GetComponent<Rigidbody>().velocity.normalized * this.explosionStrength * this.speed;
			other.GetComponent<Rigidbody>().AddForce(force, ForceMode.Acceleration);
			if (collision.gameObject.CompareTag("HumanSweeper"))
			{
				// Point values are passed to MasterScript as strings.
				this.masterScriptScript.humanSweeperHit("150");
			}
			else if (collision.gameObject.CompareTag("HumanFarmer"))
			{
				this.masterScriptScript.humanRunnerHit("200");
			}
			else if (collision.gameObject.CompareTag("FastRunner"))
			{
				this.masterScriptScript.humanFastRunnerHit("250");
			}
			else if (collision.gameObject.CompareTag("FemaleRunner"))
			{
				this.masterScriptScript.femaleFastRunnerHit("250");
			}
			else if (collision.gameObject.CompareTag("HumanWorker"))
			{
				this.masterScriptScript.humanWorkerHit("150");
			}
			else if (collision.gameObject.CompareTag("Dancer"))
			{
				this.masterScriptScript.humanDancerHit("300");
			}
			else if (collision.gameObject.CompareTag("GoldCoin"))
			{
				// Coins add 5, 10 or 50 for the tags GoldCoin, GoldCoin5 and GoldCoin25. The new
				// total is written to PlayerPrefs at every pickup, and the coin object is
				// destroyed.
				this.goldCoins += 5;
				base.GetComponent<AudioSource>().PlayOneShot(this.coinPickupSound);
				this.saveGoldCoins(this.goldCoins);
				this.masterScriptScript.setGoldCoinCount(this.goldCoins);
				this.masterScriptScript.goldCoinHit("5");
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			else if (collision.gameObject.CompareTag("GoldCoin5"))
			{
				this.goldCoins += 10;
				base.GetComponent<AudioSource>().PlayOneShot(this.coinPickupSound);
				this.saveGoldCoins(this.goldCoins);
				this.masterScriptScript.setGoldCoinCount(this.goldCoins);
				this.masterScriptScript.goldCoinHit("10");
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			else if (collision.gameObject.CompareTag("GoldCoin25"))
			{
				this.goldCoins += 50;
				base.GetComponent<AudioSource>().PlayOneShot(this.coinPickupSound);
				this.saveGoldCoins(this.goldCoins);
				this.masterScriptScript.setGoldCoinCount(this.goldCoins);
				this.masterScriptScript.goldCoinHit("50");
				UnityEngine.Object.Destroy(collision.gameObject);
			}
			else if (collision.gameObject.CompareTag("Bullet"))
			{
				// Each bullet costs 25 health. The alive check makes sure a later bullet landing
				// before the destroy takes effect does not call Dead again, and the state change
				// happens before the swap.
				this.masterScriptScript.decrementHealthPoints(25);
				if (this.alive == 1 && this.masterScriptScript.healthPoints <= 0)
				{
					this.alive = 0;
					this.masterScriptScript.setState(4);
					this.Dead(collision);
				}
			}
			else if (collision.gameObject.CompareTag("InvisiWall"))
			{
				// Touching InvisiWall marks the animal as jumping, which blocks jumps and freezes
				// the animation choice until the next collision clears the flag.
				this.isJumping = 1;
			}
		}
		else
		{
			this.isJumping = 0;
		}
	}

	/// <summary>
	/// Clears canThrowPerson for two seconds and then sets it back; it has to be started with
	/// StartCoroutine to pause between the two assignments.
	/// </summary>
	public IEnumerator throwPerson()
	{
		this.canThrowPerson = 0;
		yield return new WaitForSeconds(2f);
		this.canThrowPerson = 1;
		yield break;
	}

	public void Update()
	{
		if (this.alive == 1)
		{
			this.outputForce = 0f;
			this.outputAngleRad = 0f;
			if (this.controlSetting == ControlSettings.Web)
			{
				this.outputForce = this.joystickCircleWeb.outputForce;
				this.outputAngleRad = this.joystickCircleWeb.outputAngleRad;
				// Only the web setting reads the space key here; the touch joystick path has no
				// jump in Update.
				if (Input.GetKeyDown("space"))
				{
					this.jump();
				}
			}
			else
			{
				this.outputForce = this.joystickCircle.outputForce;
				this.outputAngleRad = this.joystickCircle.outputAngleRad;
			}
			this.forwardMoveAmount = 0f;
			this.turnAmount = this.outputAngleRad;
			if (this.buttonAStatus == 1)
			{
				this.playAnimationAttackStart();
			}
			// Angles near ±π (beyond 2.9) mean straight back: reverse at full speed with no turn.
			// Between 1.9 and 2.9 the animal reverses at two-thirds speed and still turns by the
			// raw angle. Otherwise forward thrust is scaled by |2 - |angle||, for example force 1,
			// angle 0.5 and forwardSpeed 3 give 1 * 1.5 * 3 = 4.5, with a turn of 0.5 * 1 * 2 = 1
			// degree.
			if (this.outputAngleRad > 2.9f || this.outputAngleRad < -2.9f)
			{
				this.turnAmount = 0f;
				this.forwardMoveAmount = -this.outputForce * this.forwardSpeed;
			}
			else if (this.outputAngleRad > 1.9f || this.outputAngleRad < -1.9f)
			{
				this.forwardMoveAmount = -this.outputForce * this.forwardSpeed / 1.5f;
			}
			else
			{
				this.forwardMoveAmount = this.outputForce * Mathf.Abs(Mathf.Abs(this.turnAmount) - 2f) * this.forwardSpeed;
				this.turnAmount = this.turnAmount * this.outputForce * this.turnSpeed;
			}
			this.myTransform.Rotate(0f, this.turnAmount, 0f);
			this.speed = base.GetComponent<Rigidbody>().velocity.magnitude;
			// Thrust is added only while speed is at most 22; the reversing branch above 40 adds a
			// zero force, so no thrust is added there either.
			if (this.forwardMoveAmount < 0f && this.speed > 40f)
			{
				base.GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, 0f);
			}
			else if (this.speed <= 22f)
			{
				base.GetComponent<Rigidbody>().AddRelativeForce(0f, 0f, this.forwardMoveAmount);
			}
			// The animation is chosen only while no attack is playing and the animal is not
			// jumping.
			if (!base.GetComponent<Animation>().IsPlaying(this.attackAnimation))
			{
				if (this.isJumping == 0)
				{
					base.GetComponent<Animation>().wrapMode = WrapMode.Loop;
					float value = 0f;
					if (this.forwardMoveAmount < 0f)
					{
						UnityEngine.Debug.Log("Walk Back");
						// The int cast truncates, and Lerp clamps its factor to [0,1]. For
						// example, forward -6 with maxForwardSpeed 2 gives 3, clamped to 2, so the
						// speed is 0.008 * -6 = -0.048 and the clip plays backward. When |forward|
						// is below 2 the factor is 0 and the speed is 0.5.
						value = Mathf.Clamp((int)Mathf.Abs(this.forwardMoveAmount / this.maxForwardSpeed), 0, this.maxForwardSpeed);
						base.GetComponent<Animation>()[this.walkAnimation].speed = Mathf.Lerp(0.5f, this.walkBackModifier * this.forwardMoveAmount, value);
						base.GetComponent<Animation>().CrossFade(this.walkAnimation);
						base.GetComponent<AudioSource>().clip = this.walkSound;
						if (!base.GetComponent<AudioSource>().isPlaying)
						{
							base.GetComponent<AudioSource>().Play();
						}
					}
					else if (this.speed > 1f && this.speed < 7f)
					{
						UnityEngine.Debug.Log("Walk Forward");
						base.GetComponent<Animation>()[this.walkAnimation].speed = 1f;
						if (!base.GetComponent<Animation>().IsPlaying(this.walkAnimation))
						{
							// Speeds 1 to 7 over a maxForwardSpeed of 2 give a factor of 0 below
							// speed 2, for a clip speed of 0.25, and 1 from there on; this value
							// is set only when the clip starts, and the line above resets it to 1
							// on later frames.
							value = Mathf.Clamp((int)Mathf.Abs(this.speed / this.maxForwardSpeed), 0, this.maxForwardSpeed);
							base.GetComponent<Animation>()[this.walkAnimation].speed = Mathf.Lerp(0.25f, 1f, value);
							base.GetComponent<Animation>().CrossFade(this.walkAnimation);
							base.GetComponent<AudioSource>().clip = this.walkSound;
						}
						if (!base.GetComponent<AudioSource>().isPlaying)
						{
							base.GetComponent<AudioSource>().Play();
						}
					}
					else if (this.speed >= 7f)
					{
						if (!base.GetComponent<Animation>().IsPlaying(this.runAnimation))
						{
							// At speed 7 or more with maxForwardSpeed 2 the factor is at least 1,
							// so the run clip plays at runAnimationSpeed.
							value = Mathf.Clamp((int)Mathf.Abs(this.speed / this.maxForwardSpeed), 0, this.maxForwardSpeed);
							base.GetComponent<Animation>()[this.runAnimation].speed = Mathf.Lerp(0.9f, this.runAnimationSpeed, value);
							base.GetComponent<Animation>().CrossFade(this.runAnimation);
							base.GetComponent<AudioSource>().clip = this.runFastSound;
						}
						if (!base.GetComponent<AudioSource>().isPlaying)
						{
							base.GetComponent<AudioSource>().Play();
						}
					}
					else if (this.turnAmount > 0.5f || this.turnAmount < -0.5f)
					{
						if (!base.GetComponent<Animation>().IsPlaying(this.walkAnimation))
						{
							// This branch means the speed is at most 1 while turning in place.
							// With turnSpeed 2 the factor is at most 0.5, so the clip speed runs
							// from 1.5 at rest down to 1.25. For example, speed 0.5 gives 1.375.
							value = Mathf.Clamp(Mathf.Abs(this.speed / this.turnSpeed), 0f, this.turnSpeed);
							base.GetComponent<Animation>()[this.walkAnimation].speed = Mathf.Lerp(1.5f, 1f, value);
							base.GetComponent<Animation>().CrossFade(this.walkAnimation);
						}
					}
					else if (!base.GetComponent<Animation>().IsPlaying(this.idleAnimation))
					{
						base.GetComponent<Animation>().CrossFade(this.idleAnimation);
					}
				}
			}
		}
	}

	public void OnEndGame()
	{
		// joystickCircle is null under the web setting, so only the touch joystick is disabled;
		// disabling this component stops Update.
		if (this.joystickCircle != null)
		{
			this.joystickCircle.Disable();
		}
		base.enabled = false;
	}
}
