using UnityEngine;

/// <summary>
/// Only logs the tag of whatever it collides with; it changes no state.
/// </summary>
public class SphereColider : MonoBehaviour {

	public void OnCollisionEnter(Collision collision) 
	{
		print("Sphere collision with: " + collision.gameObject.tag);
	}

	// Use this for initialization
	public void Start () {
	
	}
	
	// Update is called once per frame
	public void Update () {
	
	}
}
