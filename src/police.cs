/*
 * Drives a police figure toward the Player. It faces the player every frame and crouches into auto
 * fire within 18 units. Beyond that range it stands back up before running forward.
 */
using UnityEngine;




public class police : MonoBehaviour {

    
	private float amount;
	public Transform player;

	// Temp Variables
	private float speed;
	
	
	// Animation variables
	public string runAnimation;
	
	// Movement and Speed variables
	public int walkSpeed;
	
	private Transform spawnPosition;

    private Transform myTransform;
	
	
	// Use this for initialization
	private void Start () {
		
		print ("police start");

       
           
        // Set in Start, which Unity runs before the first Update that reads it.
        myTransform = transform;
	}

	
	// Update is called once per frame
	private void Update () {
		
		
		if (player == null) {
			if (GameObject.FindGameObjectWithTag("Player") != null) {
			player = GameObject.FindGameObjectWithTag("Player").transform;
			}
		}
		else {
			amount = (myTransform.position - player.position).magnitude;
			
			normal();
			
			// At exactly 18 neither branch runs; at 17.5 the figure crouches and at 18.5 it
			// follows.
			if(amount < 18) {
				// Get Down Low
				if (!(GetComponent<Animation>()).IsPlaying ("Crouch with auto fire")) {
					// The IsPlaying check keeps the crossfade from restarting every frame while
					// the figure is crouched.
					GetComponent<Animation>()["Crouch with auto fire"].speed = 0.2F;
					GetComponent<Animation>().CrossFade("Crouch with auto fire");
					
					
				}

			} else if (amount > 18) {
				
				followPlayer();
				
			}
			
		}
		
		
		
	}

	
	private void normal() {
		
		lookAt();

	}
	
	private void followPlayer() {
	
    	// An enabled crouch state is first played backward at speed 0.2, so the figure rises
    	// before running; movement starts only once that state is no longer enabled.
    	if ( GetComponent<Animation>()["Crouch with auto fire"].enabled ) {
    	    
            GetComponent<Animation>()["Crouch with auto fire"].speed = -0.2F;
            GetComponent<Animation>().PlayQueued("Crouch with auto fire");
            
        } else {
            
            
            if (!GetComponent<Animation>()[runAnimation].enabled) {
                GetComponent<Animation>().CrossFade(runAnimation);
            }
            // walkSpeed is in units per second, scaled by the frame time along the figure's own
            // forward direction.
            myTransform.Translate(Vector3.forward * walkSpeed * Time.deltaTime);

        }
        
    }
    
    
    
    private void lookAt() {
    		
    	Quaternion rotation = Quaternion.LookRotation(player.position - myTransform.position);
    		
    		// Dampen towards the target rotation
    	myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, 1.0f);
    
    
    }

    
}
