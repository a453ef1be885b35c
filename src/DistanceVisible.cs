/*
 * Shows only those direct children that are within visibleDistance of the object tagged Player. It
 * checks every distanceCheck seconds rather than every frame. All children start hidden and are
 * hidden again on each frame with no player found.
 */
using UnityEngine;


public class DistanceVisible : MonoBehaviour {

	public GameObject player;
	public int distanceCheck = 1;
	public int visibleDistance = 5;

	private float tempTime;
	private float objectDistance;
	
	public ChildEnableDisable childScriptEnableDisable;
	
	public void Start() {
		
		player = GameObject.FindGameObjectWithTag("Player");
		
		foreach (Transform t in transform) 
		{ 
			
			t.transform.gameObject.SetActive(false);
			
		} 
		
	}
	
	
	public void Update() {
		
		
		if (player == null) {
			
			player = GameObject.FindGameObjectWithTag("Player");
			
			foreach (Transform t in transform) 
			{ 
				
				
				t.transform.gameObject.SetActive(false);
				
				
			} 
			
		}
		
		
		// With no player yet the children stay hidden until one is found.
		if (player != null && tempTime <= Time.time) {
			
			foreach (Transform t in transform) 
			{ 
				
				
				
				// With no child, the previous child's distance is reused for this one.
				if (player != null && t != null) {
				objectDistance = Vector3.Distance(player.transform.position, t.transform.position);
				}
				
				// With visibleDistance 5, a child 4.2 away is shown and one 6 away is hidden; a
				// child already in the right state is left alone.
				if(objectDistance <= visibleDistance && t.transform.gameObject.active == false) {

					
					t.transform.gameObject.SetActive(true);
				}
				else if(objectDistance > visibleDistance && t.transform.gameObject.active == true) {
					
					
					t.transform.gameObject.SetActive(false);
					
				}
				
				
			} 
		
				// tempTime starts at 0, so the first check runs at once; with distanceCheck 1, a
				// check at 12.3 s schedules the next one at 13.3 s.
				tempTime = distanceCheck + Time.time;
		
		}
		
	}
}
