/*
 * Scores a vehicle the first time the player hits it fast enough, sometimes dropping a gold coin,
 * and sets it on fire once it has been flung far enough. Collisions call MasterScript methods by
 * name through SendMessage, passing the points as a string. Update watches the body's height to
 * arm burning. Each burn adds to a stored pyro total that unlocks an achievement at 20.
 */
using UnityEngine;
using System;

public class autoHit : MonoBehaviour {
	
	public GameObject particleFire;
	private int gotHit;
	private Vector3 originalPos;
	private int startedBurning;
	private int canBurn;
	public AudioClip burnSound;
	private GameObject goldCoin;
	private int rangeNum;
	
	
	private GameObject myMasterScript;
	private Transform myTransform;

	
	/// <summary>
	/// Runs before Start, so myTransform is ready when Start reads its position.
	/// </summary>
	public void Awake() {
		
		myMasterScript = GameObject.Find("MasterScript");
		
		myTransform = transform;
	}
	
	public void incrementPyroCount(){
		
		int tempScore = getPyroCount() + 1;
        PlayerPrefs.SetInt("PyroCount", tempScore);
        
        // PlayerPrefs returns 0 for a missing key, so the twentieth burn reaches 20; every burn
        // after that reports the achievement again.
        if (tempScore >= 20){
        	
        	savePyroAchievement();
        	
        }	
	
	}
	
	public void savePyroAchievement(){
		
		PlayerPrefs.SetInt( "PyroAchievement" , 1 );
		Social.ReportProgress( "YOUR_ACHIEVEMENT_ID" , 100.0f , ( bool success ) => { } );
		
	}
	
	public int getPyroCount(){
		
		return PlayerPrefs.GetInt("PyroCount");
		
	}
	
	public void OnCollisionEnter (Collision collision){
		
		
		if ( ! GetComponent<AudioSource>().isPlaying ){
			GetComponent<AudioSource>().Play();
		}
		
		
		
		// Only a fast player hit sets gotHit, so slow hits keep sending hitHarder and the vehicle
		// can still be scored later.
		if (gotHit == 0 && collision.gameObject.CompareTag("Player")){
			
			if (collision.rigidbody.velocity.magnitude > 5){
					
		        // The int overload of Random.Range excludes its upper bound, so rangeNum runs from
		        // 1 to 99 and a coin drops for 18 of those 99 values.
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
					// The coin stays free to move in X and Z and can turn only about Y.
					clone.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationZ;
					
					// A roll of 1 gives a GoldCoin25 enlarged by 3, a roll of 2 to 5 gives a
					// GoldCoin5 enlarged by 2, and 6 to 18 gives an unchanged copy.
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
		        
		        
		        
		        
				
				gotHit = 1;
				
				if(CompareTag("Truck")) {
					myMasterScript.SendMessage("pickupTruckHit", "40");
				}
				if(CompareTag("CopCar")) {
					myMasterScript.SendMessage("copCarHit", "50");
				}
				if(CompareTag("BigTruck")) {
					myMasterScript.SendMessage("bigTruckHit", "80");
				}
				if(CompareTag("Camper")) {
					myMasterScript.SendMessage("camperHit", "70");
				}
				if(CompareTag("JunkCar")) {
					myMasterScript.SendMessage("junkCarHit", "20");
				}
				if(CompareTag("Hummer")) {
					myMasterScript.SendMessage("hummerHit", "85");
				}
				if(CompareTag("BullDozer")) {
					myMasterScript.SendMessage("bullDozerHit", "70");
				}
				if(CompareTag("Excavator")) {
					myMasterScript.SendMessage("excavatorHit", "95");
				}
				if(CompareTag("IcecreamTruck")) {
					GetComponent<AudioSource>().pitch = GetComponent<AudioSource>().pitch + 0.2F;
					myMasterScript.SendMessage("icecreamTruckHit", "60");
				}
				
			}
			else{
				myMasterScript.SendMessage("hitHarder", "1");
			}
			
			
		}
		else if (canBurn != 0 && startedBurning == 0){
			
			// This is reached only after the scoring hit or from a non-player collision. Burning
			// happens once, because burnMe sets startedBurning. A JunkCar still burns here but
			// earns no bonus.
			if (startedBurning == 0){
				if (CompareTag("BigTruck")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("Truck")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("Camper")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("CopCar")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("Hummer")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("BullDozer")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				if (CompareTag("Excavator")) {
					myMasterScript.SendMessage("burnBonus", "100");
				}
				
				if(CompareTag("IcecreamTruck")) {
					GetComponent<AudioSource>().Stop();
					myMasterScript.SendMessage("burnBonus", "100");
				}
				
				canBurn = 0;
				burnMe();
			}
				
		}
		else if (!collision.gameObject.CompareTag("HumanFarmer") && !collision.gameObject.CompareTag("Police2") && !collision.gameObject.CompareTag("PoliceCrouch")){
					// Any other collision, such as with the player after scoring, frees all
					// rigidbody constraints.
					GetComponent<Rigidbody>().constraints = 0;

		}
	}
	
	public void Update() {
		
		// With a start height of 0, a y above 5 or below -10 arms burning for the next collision.
		if (GetComponent<Rigidbody>().position.y - originalPos.y > 5 || GetComponent<Rigidbody>().position.y - originalPos.y < -10){
			
			
			canBurn = 1;
			
			
		}
	}
	
	public void burnMe(){
		
		GetComponent<AudioSource>().PlayOneShot(burnSound);
		
		startedBurning = 1;
		
		incrementPyroCount();
		
		particleFire.SetActive(true);
		
	}
	
	public void Start () {
		
		
		gotHit = 0;
		startedBurning = 0;
		canBurn = 0;
		originalPos = myTransform.position;
		
		
		
		// Coins are copies of the scene object named ARGoldCoin, found here once.
		goldCoin = GameObject.Find("ARGoldCoin");
		
	}
	
	
	
}
