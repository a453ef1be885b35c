/*
 * Sends the player to the scene for the level stored on the Manager singleton; any other value
 * loads nothing.
 */
using UnityEngine;

public class LoadLevel : MonoBehaviour
{
	    public LoadLevel ()
		{

		}

		public void Start ()
		{
			if (Singleton<Manager>.Instance.levelToLoad == Level.City)
			{
				Application.LoadLevel ("ARRoads1");
			}
			else if (Singleton<Manager>.Instance.levelToLoad == Level.Mountains)
			{
				Application.LoadLevel ("ARForrest");
			}

		}
}
