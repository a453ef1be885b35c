/*
 * Keeps a crouching figure turned toward the Player while it is on screen. The component starts
 * disabled and is switched on and off as its renderer enters and leaves view. On each enabled
 * frame it finds the player if needed and faces it.
 */
using UnityEngine;




public class crouchShoot : MonoBehaviour {

    
	
	public Transform player;
	
	// Temp variables
	
	Vector3 direction;
	Vector3 runPoint;
	Vector3 walkPoint;
	float speed;
	
	// Animation variables
	public string standAnimation;
	
	// Movement and Speed variables
	public int walkSpeed;
	
	private Transform spawnPosition;

    private Transform myTransform;
	
	private void OnBecameVisible()
	{
		print ("visible");
		enabled = true;
	}
	 
	private void OnBecameInvisible()
	{
		enabled = false;
	}
	
	private void Start () {
		
		print ("crouchShoot start");
		
		

	}

    private void Awake() {
        
        // Disabled until visible; nothing calls standUp.
        enabled = false;
        myTransform = transform;
    }
	
	// Update is called once per frame
	private void Update () {
		
		// Until an object tagged Player exists, this frame only searches for it and does not turn.
		if (player == null) {
            print ("player null");
			if (GameObject.FindGameObjectWithTag("Player") != null) {
			player = GameObject.FindGameObjectWithTag("Player").transform;
			}
		}
		else {
			normal();
			
		}
		
	}
	
	
	private void normal() {
		
		lookAt();
		

	}
	
	private void standUp() {

		
    	// If the crouch clip is active, it is queued to play backward at speed 0.2 so the figure
    	// rises; otherwise the stand clip fades in and the figure walks forward walkSpeed units
    	// per second.
    	if ( GetComponent<Animation>()["Crouch with auto fire"].enabled ) {
    	    
            GetComponent<Animation>()["Crouch with auto fire"].speed = -0.2F;
            GetComponent<Animation>().PlayQueued("Crouch with auto fire");
            
        } else {
            
            GetComponent<Animation>().CrossFade(standAnimation);
            myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);

        }
        
    }
    
    
    
    private void lookAt() {
    		
    	// Slerp with a factor of 1 returns the target, so the turn is instant.
    	Quaternion rotation = Quaternion.LookRotation(player.position - myTransform.position);
    		
    		// Dampen towards the target rotation
    	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, 1.0f);
    
    
    }

}
