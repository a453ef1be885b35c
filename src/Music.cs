/*
 * Plays the attached audio source once the object starts.
 */
using UnityEngine;

public class Music : MonoBehaviour
{
	
	public void Start()
	{
		
		
		GetComponent<AudioSource>().Play();
		
	}
}
