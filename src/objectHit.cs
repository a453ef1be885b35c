/*
 * Awards points when the player rams a scene object hard enough, once per object, and sometimes
 * spawns a gold coin at it. The points and a method name chosen by tag go to the MasterScript
 * object through SendMessage, with the amount as a string. Police figures also trigger a respawn
 * and a police count increase, then lose this component. The component is kept disabled except
 * while its renderer is in view.
 */
using UnityEngine;

public class objectHit : MonoBehaviour {
	
	private int gotHit;
	private GameObject myMasterScript;
	private Transform myTransform;
	private GameObject goldCoin;
	private int rangeNum;

	public void Awake() {
		
		print("objectHit Awake");
		
		// Start disables it again, and OnBecameVisible switches it on.
		enabled = false;
		
		myTransform = transform;
	}
	
	public void OnCollisionEnter (Collision collision){
		
		
		// Every collision plays the impact sound unless it is already playing, even after the
		// object has scored.
		if ( ! GetComponent<AudioSource>().isPlaying ){
			GetComponent<AudioSource>().Play();
		}

		
		
		if (gotHit == 0 && collision.gameObject.CompareTag("Player")){
			
			// If MasterScript wasn't found in Start, this player hit only looks it up and scores
			// nothing; gotHit stays 0, so a later hit can still score.
			if (myMasterScript == null){
				myMasterScript = GameObject.Find("MasterScript");
			}
			else if (collision.rigidbody.velocity.magnitude > 8){
				
				// Random.Range excludes 100 here. A roll of 1 gives a GoldCoin25 enlarged by 3, 2
				// to 5 a GoldCoin5 enlarged by 2, 6 to 18 an unchanged copy, and 19 to 99 no coin.
				rangeNum = UnityEngine.Random.Range(1,100);
		        
		        if (rangeNum <= 18)
		        {
		        	
		        	Vector3 goldPos;
		        	
		        	if( GetComponent<Renderer>() == null){
		        		goldPos = myTransform.position;
		        	}
		        	else{
		        		goldPos = GetComponent<Renderer>().bounds.center;
		        	}
					
					
		        	Transform clone = (Transform)Instantiate(goldCoin.transform, goldPos ,goldCoin.transform.rotation);
		        	
		        	clone.GetComponent<Rigidbody>().constraints = 0;
					// The clone moves only in X and Z and turns only about Y.
					clone.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
					
					if (rangeNum <= 1)
					{
						clone.transform.localScale += new Vector3(3F,3F,3F);
						clone.tag = "GoldCoin25";
					}
					else if (rangeNum <= 5)
					{
						clone.transform.localScale += new Vector3(2F,2F,2F);
						clone.tag = "GoldCoin5";
					}
		        }
		        
				
				// This is set even when no tag below matches, so an object with another tag is
				// used up by its first fast hit.
				gotHit = 1;
				
				if(CompareTag("Crate")) {
					myMasterScript.SendMessage("boxHit", "2");
				}
				if(CompareTag("ConcreteBarrier")) {
					myMasterScript.SendMessage("concreteBarrierHit", "3");
				}
				if(CompareTag("Truck")) {
					myMasterScript.SendMessage("pickupTruckHit", "40");
				}
				if(CompareTag("CopCar")) {
					// Some amounts differ from autoHit's for the same tag: CopCar is 30 here but
					// 50 there.
					myMasterScript.SendMessage("copCarHit", "30");
				}
				if(CompareTag("BigTruck")) {
					myMasterScript.SendMessage("bigTruckHit", "70");
				}
				if(CompareTag("Camper")) {
					myMasterScript.SendMessage("camperHit", "60");
				}
				if(CompareTag("OrangeCone")) {
					myMasterScript.SendMessage("orangeConeHit", "1");
				}
				if(CompareTag("OrangePylon")) {
					myMasterScript.SendMessage("orangePylonHit", "1");
				}
				if(CompareTag("crane")) {
					myMasterScript.SendMessage("craneHit", "50");
				}
				if(CompareTag("Barrel")) {
					myMasterScript.SendMessage("barrelHit", "3");
				}
				if(CompareTag("JunkCar")) {
					myMasterScript.SendMessage("junkCarHit", "20");
				}
				if(CompareTag("BigCrate")) {
					myMasterScript.SendMessage("bigCrateHit", "5");
				}
				if(CompareTag("BasketBallHoop")) {
					myMasterScript.SendMessage("basketBallHoopHit", "5");
				}
				if(CompareTag("Trashcan")) {
					myMasterScript.SendMessage("trashCanHit", "2");
				}
				if(CompareTag("Container1")) {
					myMasterScript.SendMessage("container1Hit", "7");
				}
				if(CompareTag("Tire")) {
					myMasterScript.SendMessage("tireHit", "3");
				}
				if(CompareTag("Pallet")) {
					myMasterScript.SendMessage("palletHit", "2");
				}
				if(CompareTag("ConcreteSeat")) {
					myMasterScript.SendMessage("concreteSeatHit", "4");
				}
				if(CompareTag("Fence")) {
					myMasterScript.SendMessage("fenceHit", "1");
				}
				if(CompareTag("ConcretePiece")) {
					myMasterScript.SendMessage("concretePieceHit", "3");
				}
				if(CompareTag("BigFence")) {
					myMasterScript.SendMessage("bigFenceHit", "2");
				}
				if(CompareTag("BigTree")) {
					myMasterScript.SendMessage("bigTreeHit", "10");
				}
				if(CompareTag("Chair")) {
					myMasterScript.SendMessage("chairHit", "5");
				}
				if(CompareTag("Piano")) {
					myMasterScript.SendMessage("pianoHit", "200");
				}
				if(CompareTag("PianoChair")) {
					myMasterScript.SendMessage("pianoChairHit", "10");
				}
				if(CompareTag("Table")) {
					myMasterScript.SendMessage("tableHit", "20");
				}
				if(CompareTag("Vase1")) {
					myMasterScript.SendMessage("vase1Hit", "100");
				}
				if(CompareTag("Vase2")) {
					myMasterScript.SendMessage("vase2Hit", "100");
				}
				if(CompareTag("Tower")) {
					myMasterScript.SendMessage("towerHit", "50");
				}
				if(CompareTag("WaterTower")) {
					myMasterScript.SendMessage("waterTowerHit", "75");
				}
				if(CompareTag("Caravan")) {
					myMasterScript.SendMessage("caravanHit", "75");
				}
				
				if(CompareTag("Police2") && collision.transform.tag.Equals("Player")) {
					myMasterScript.SendMessage("policeHit", "100");
					myMasterScript.SendMessage("respawnPolice", "1");
					// Sent with no argument, unlike the calls above.
					myMasterScript.SendMessage("incrementPoliceCount");
					// Removing this component ends all further sound and scoring from the figure;
					// Destroy takes effect after the current frame.
					Destroy(GetComponent<objectHit>());
				}
				if(CompareTag("PoliceCrouch") && collision.transform.tag.Equals("Player")) {
					myMasterScript.SendMessage("policeHit", "80");
					Destroy(GetComponent<objectHit>());
				}
			}
			else{
				// A slower player hit, at a speed of 8 or less, only sends hitHarder and leaves
				// gotHit at 0.
				myMasterScript.SendMessage("hitHarder", "1");
			}
		}	
	}

	public void OnBecameVisible()
	{
		enabled = true;
	}

	public void OnBecameInvisible()
	{
		enabled = false;
	}
	
	public void Start () {
		
		myMasterScript = GameObject.Find("MasterScript");
		// Coins are copies of the scene object named ARGoldCoin, which must exist before the first
		// coin roll.
		goldCoin = GameObject.Find("ARGoldCoin");
		
		gotHit = 0;
		
		enabled = false;
	}

	
}
