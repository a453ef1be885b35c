/*
 * Switches its own game object on or off when either method is called.
 */
using UnityEngine;


public class ChildEnableDisable : MonoBehaviour {

	
	public void DoDisable() {

		gameObject.active = false;

 	}
    public void DoEnable() {
        
        gameObject.active = true;
    }

}
