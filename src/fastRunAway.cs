using UnityEngine;

/// <summary>
/// Flees from the object tagged Player while it is closer than 30 units and idles otherwise. Update
/// runs only while a camera sees this object.
/// </summary>
public class fastRunAway : MonoBehaviour {


	private float amount;//this variable hold the amount of distance between the player and this script game object
	public Transform player;//this variable holds the player
		private Transform myTransform;//this is our transform
	float speed;
	int state;//in this variable we store our state (0 at start, 1 for idleing, 2 for running away)
	public AudioClip EnemyChaseSound;
	public string runAnimation;//play this animation when our monster is running away
	public string idleAnimation;//play this animation when our monster is sleeping(idleing)
	public int walkSpeed;//this speed will be used when our monster is running away
	//this two functions play and call the play and pause Update function, so that we dont need to call the Update function when we are no where near the player.
	void OnBecameVisible()
	{
		enabled = true;
	}
	void OnBecameInvisible()
	{
		enabled = false;
	}
	void Awake()
	{
		myTransform=transform;
	}
	
	// Use this for initialization
	void Start () {
		state = 0;
	}
	
	void  Update (){

		// Until a Player-tagged object exists, each frame only searches for it and does nothing
		// else.
		if(player==null)
		{
			if(GameObject.FindGameObjectWithTag("Player")!=null)
			{
				player=GameObject.FindGameObjectWithTag("Player").transform;
			}
			return;
		}
		
		amount = (transform.position-player.position).magnitude;//we get the magnitude of the difference between this script GameObject and the player
		
		if(amount<30)
		{
			
				// The chase sound restarts only after it has finished, not every frame.
				if(!GetComponent<AudioSource>().isPlaying)
				GetComponent<AudioSource>().Play();
			runAwayFromPlayer();
			
		}
		else if (amount >= 30 && state != 1){//if the distance between player and this script game object is more than 30, and we are not already eather idleing
			

			// Reached once per retreat, since state stays 1 until running sets it to 2 again.
			normal();

		}
		
		
	}
	
	void normal ()//set our animation and state to idleing

	{
		GetComponent<Animation>().CrossFade(idleAnimation);
		state = 1;

	}
	
	void runAwayFromPlayer ()//turn our script game object away from the player and move away from him
	{
		Quaternion rot = Quaternion.LookRotation((transform.position-player.position));//our rotation is this script game objects position - the player's position
		GetComponent<Animation>().CrossFade(runAnimation);//cross fade to the runAnimation
		// A Slerp fraction of 1 yields the target rotation, so the turn is instant.
		myTransform.rotation = Quaternion.Slerp(transform.rotation, new Quaternion(myTransform.rotation.x, rot.y,myTransform.rotation.z,rot.w),1);
		myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);//translate this script game object along its forward axis with walkspeed
		state = 2;//set the state to running away
	}
}
