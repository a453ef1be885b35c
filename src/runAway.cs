using UnityEngine;
using System.Collections;

/// <summary>
/// Like fastRunAway, but it turns gradually, steers around obstacles ahead and pauses 5 seconds
/// after leaving view.
/// </summary>
public class runAway : MonoBehaviour {


	private float amount;//this variable hold the amount of distance between the player and this script game object
	public Transform player;//this variable holds the player
	private Quaternion rotation;
	private Transform myTransform;//this is our transform
	private Vector3 startPos;
	float speed;
	int state;//in this variable we store our state (0 at start, 1 for idleing, 2 for running away)
	public AudioClip EnemyChaseSound;
	private float turnSpeed;
	public string runAnimation;//play this animation when our monster is running away
	public string idleAnimation;//play this animation when our monster is sleeping(idleing)
	public int walkSpeed;//this speed will be used when our monster is running away
	//this two functions play and call the play and pause Update function, so that we dont need to call the Update function when we are no where near the player.
	void OnBecameVisible()
	{
		// Cancels a pending pause, so a creature seen again within 5 seconds keeps running.
		StopCoroutine("DisableLogic");
		enabled = true;
	}
	void OnBecameInvisible()
	{
		if(enabled)
		StartCoroutine("DisableLogic");
	}
	void Awake()
	{
		myTransform=transform;
	}
	//the ienumator to make the script pause after 5 seconds
	IEnumerator DisableLogic()
	{
		yield return new WaitForSeconds(5);
		enabled = false;
		print("DisableLogic 5 seconds later");
	}
	// Use this for initialization
	void Start () {
		state = 0;
		// Starts paused. OnBecameVisible is what turns Update on.
		enabled = false;
	}
	
	void  Update (){
		
		if(player==null)
		{
			if(GameObject.FindGameObjectWithTag("Player")!=null)
			{
				player=GameObject.FindGameObjectWithTag("Player").transform;
			}
			return;
		}
		
		amount = (myTransform.position-player.position).magnitude;//we get the magnitude of the difference between this script GameObject and the player

		//our agro distance and range, sees the player within 30 units
		if(amount<30)
		{
			
			if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play();
			runAwayFromPlayer();
		}
		else if (amount >= 30 && state != 1){//if the distance between player and this script game object is more than 30, and we are not already eather idleing
			
			
			normal();
			
		}
		
		
	}
	
	void normal ()//set our animation and state to idleing
		
	{
		lookAt();
		GetComponent<Animation>().CrossFade(idleAnimation);
		state = 1;

	}
	
	void runAwayFromPlayer ()
	{

		// Within 10 units it turns fastest and ignores obstacles. From 10 to 30 units it checks
		// the path ahead.
		if(amount<10)
		{
			turnSpeed = 0.4f;
			rotation = Quaternion.LookRotation((myTransform.position-player.position));//our rotation is this script game objects position - the player's position
			// Checked so the cross fade is not restarted every frame while the run clip plays.
			if(!GetComponent<Animation>()[runAnimation].enabled)//if the animation are not running anymore, cross fade to it
			GetComponent<Animation>().CrossFade(runAnimation);//cross fade to the runAnimation
			// Each frame closes 40 percent of the remaining turn, so 54 of a 90 degree turn are
			// left.
			myTransform.rotation = Quaternion.Slerp(myTransform.rotation, new Quaternion(myTransform.rotation.x, rotation.y,myTransform.rotation.z,rotation.w),turnSpeed);
			myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);//translate this script game object along its forward axis with walkspeed
		}
		else
		{
			turnSpeed = 0.1f;
			if(!GetComponent<Animation>()[runAnimation].enabled)//if the animation are not running anymore, cross fade to it
			GetComponent<Animation>().CrossFade(runAnimation);//cross fade to the runAnimation
			
			startPos = new Vector3(myTransform.position.x,myTransform.position.y + 0.8f,myTransform.position.z);//if there are a collion layer in our forward axis, we look at a new position and try to move there instead
			
			

			Debug.DrawRay(startPos, myTransform.forward * 5, Color.red);
			// Any collider within 5 units straight ahead, measured from 0.8 units above the pivot,
			// counts as blocked.
			if(Physics.Raycast(startPos,myTransform.forward,5))//if we can detect a collion
			{
				rotation = Quaternion.LookRotation((myTransform.position-player.position));//our rotation is this script game objects position - the player's position
				// The extra 15 degrees of yaw bends the turn sideways to steer past the blocked
				// direction.
				var rotation2 = Quaternion.Euler(0, 15, 0);//fetch the new rotation
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, myTransform.rotation*rotation2*rotation,turnSpeed);
				myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);//translate this script game object along its forward axis with walkspeed
			}
			
			
			else
			{
				// With a clear path it turns slower than when blocked, 0.07 against 0.1.
				turnSpeed = 0.07f;
				rotation = Quaternion.LookRotation((myTransform.position-player.position));//our rotation is this script game objects position - the player's position
				myTransform.rotation = Quaternion.Slerp(myTransform.rotation, new Quaternion(myTransform.rotation.x, rotation.y,myTransform.rotation.z,rotation.w),turnSpeed);
				myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);//translate this script game object along its forward axis with walkspeed
			}

		}
		
		
		
		
		state = 2;//set the state to running away
	}

	//this function make the script face the player
	void lookAt(){

		var lookAtPosition = Quaternion.LookRotation(player.position - myTransform.position);
		// A fraction of 1 snaps straight to face the player.
		myTransform.rotation = Quaternion.Slerp(myTransform.rotation,lookAtPosition,1);
	}
}
