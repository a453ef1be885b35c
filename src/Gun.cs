/*
 * Shoots at the Player whenever it is within shootDistance: the gun turns to face it, spawns a
 * Bullet, plays a sound and then waits before the next shot. Update starts one Fire coroutine at a
 * time, gated by shootAgain. When canShootFaster is 1, the wait shrinks as the police count from
 * MasterScript grows. With disableEnabled 1, the script starts disabled, turns on when its
 * renderer becomes visible, and turns off 45 seconds after it leaves view.
 */
using UnityEngine;
using System.Collections;


public class Gun : MonoBehaviour {

    public GameObject Bullet;
    public int shootAgain;
    public AudioClip EnemyHitSound;
    public Transform player;
    public float waitSeconds;
    public MasterScript masterScript;
    public int shootDistance;
    public int canShootFaster;
    public float shootWaitSeconds;
    public int disableEnabled;

    private Transform myTransform;

    
    
    //Don't shoot until visible
    public void OnBecameVisible()
    {

  
        if(disableEnabled==1) {

            // Cancels a pending delayed disable; StopCoroutine by name works here only because
            // DisableLogic is started by name.
            StopCoroutine("DisableLogic");
            enabled = true;

        }
        
    }

    //Disable after a delay when not visible
    public void OnBecameInvisible() {
        
        if(disableEnabled==1) {

            print("Will disable gun script");
            print ("Disabling gun script");
            // A coroutine can't start on an inactive or disabled component, so the delay is
            // scheduled only while the script is running.
            if (isActiveAndEnabled) {
                StartCoroutine("DisableLogic");
            }
        }
    }
        
    //Delay disable for 45 seconds
    public IEnumerator DisableLogic() {
        
        yield return new WaitForSeconds(45);
        
        enabled = false;
        print("DisableLogic 5 seconds later");

    }


    //		START ---------------->	    
    public void Start () {

        // Update recomputes waitSeconds before every Fire, so 1.5 is only a default; a shootAgain
        // of 1 lets the first enabled frame fire.
        waitSeconds = 1.5F;
        shootAgain =1;

        if(GameObject.Find("MasterScript") != null) {
            masterScript=GameObject.Find("MasterScript").GetComponent<MasterScript>();
        }

        if (GameObject.FindGameObjectWithTag("Player") != null) {
            player = GameObject.FindGameObjectWithTag("Player").transform;
        }

    }

    public void Awake() {
        print ("Awake Start Gun Script");
        if(disableEnabled==1) {
            print("Awake disable Gun Script");
            // A script disabled in Awake gets no Start or Update until OnBecameVisible enables it.
            enabled = false;
        }

        myTransform = transform;
    }



    //		FIRING ---------------->	    
    public IEnumerator Fire() {

		
        //Wait before firing again
        shootAgain = 0;

        // Without a player this shot is skipped, but the full wait still follows.
        if(player == null) {

            if (GameObject.FindGameObjectWithTag("Player") != null) {
                player = GameObject.FindGameObjectWithTag("Player").transform;
            }

        } else {

            //Calculate distance
            float thedistance = (myTransform.position - player.position).magnitude;

            // Beyond shootDistance nothing fires; inside it, Slerp clamps the 2.0 factor to 1, so
            // the gun faces the player at once.
            if(thedistance < shootDistance) {

                //Make guns rotate to face player
                Quaternion rotation = Quaternion.LookRotation(player.position - myTransform.position);
				
                // Dampen towards the target rotation
                myTransform.rotation = Quaternion.Slerp(myTransform.rotation, rotation, 2.0f);
				
                // Clone the Bullet
                Instantiate(this.Bullet, myTransform.position, myTransform.rotation);
				
                //Play sound
                GetComponent<AudioSource>().PlayOneShot(EnemyHitSound);

            }
				
        }
	
        yield return new WaitForSeconds(waitSeconds);
        
        shootAgain = 1;
        
    }
    
    
    //Shoot
    public void Update() {

        if(shootAgain==1) {

            int numberOfPolice = 1;

            if(masterScript == null) {
                if(GameObject.Find("MasterScript") != null) {
                    masterScript=GameObject.Find("MasterScript").GetComponent<MasterScript>();
                }
            } else {
                numberOfPolice = masterScript.getPoliceCount();
            }

            if(canShootFaster == 1) {
                // More police means shorter waits: shootWaitSeconds 3 with 3 police gives 1 second
                // between shots.
                waitSeconds = shootWaitSeconds * 1F / numberOfPolice;
            } else {
                waitSeconds = shootWaitSeconds;                
            }

            // Fire zeroes shootAgain before its first yield, so later frames skip this branch
            // until the wait ends.
            StartCoroutine(Fire());
        }

    }


	

}
