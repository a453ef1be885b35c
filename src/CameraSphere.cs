/*
 * Relays trigger events to the object named Main Camera: an Untagged collider entering this
 * trigger sends setCloseCameraRange by SendMessage, and one leaving sends setNormalCameraRange.
 */
using UnityEngine;

public class CameraSphere : MonoBehaviour {

	GameObject myCamera;

	public void Awake()
	{
		myCamera = GameObject.Find("Main Camera");
	}
	
	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {
	
	}

	public void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Untagged"))
		{
			myCamera.SendMessage("setCloseCameraRange");
		}
	}

	public void OnTriggerExit(Collider other)
	{
		if (other.gameObject.CompareTag("Untagged"))
		{
			myCamera.SendMessage("setNormalCameraRange");
		}
	}
}
