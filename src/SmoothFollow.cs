/*
 * Third-person follow camera. Start picks the Player-tagged object as target and sets height,
 * distance, raycast length and near-clip values from that object's name. Each LateUpdate raycasts
 * forward for Untagged colliders and eases the near clip plane toward a custom value or back
 * toward 0.01. It then places the camera distance units behind the target along the target's
 * damped yaw, at a damped height, looking at target2. When masterScript reports state 4, target
 * becomes the Police2 object and the camera only turns to look at the Player.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu ("Camera-Control/Smooth Follow")]
public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public Transform target2;
	public MasterScript masterScript;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float heightDamping = 2.0f;
	public float rotationDamping = 3.0f;
	public int state;



	/// <summary>
	/// Working values recomputed on every follow frame, so Inspector edits to them are overwritten.
	/// </summary>
	public float wantedRotationAngle;
	public float wantedHeight;
	public float currentRotationAngle;
	public float currentHeight;
	public Quaternion currentRotation;



	private float originalDistance;
	private Transform myTransform;

	private int zoomIn;
	private int zoomOut;
	private int needToZoomOut;
	private float clippingNear;
	private float fieldOfView;
	/// <summary>
	/// Length of the forward raycast in LateUpdate; set per player name in Start, or 4.0 when no
	/// Player exists.
	/// </summary>
	private float hitLength;
	/// <summary>
	/// Near clip distance used while zoomed in; clippingNear eases toward it, then back toward
	/// 0.01.
	/// </summary>
	private float clippingNearCustom;

	private int doingIntroZoom;
	private float currentFieldOfView;

	private RaycastHit[] hits;
	private int i;
	private RaycastHit hit;
	private int setCamera;

	public void Awake()
	{
		myTransform = transform;
	}


	void configureGorillaSettings()
	{
		height = 4.0f;
		distance = 6.0f;
		hitLength = 5.3f;
		clippingNearCustom = 3.65f;
	}


	/// <summary>
	/// Reached by name through SendMessage from CameraSphere when an Untagged collider enters its
	/// trigger.
	/// </summary>
	public void setCloseCameraRange()
	{
		zoomIn = 1;
	}

	public void setNormalCameraRange()
	{
		zoomOut = 1;
	}


	public void Start()
	{
		doingIntroZoom = 0;
		GetComponent<Camera>().fieldOfView = 60.0f;

		setCamera = 0;

		// Needs an object named MasterScript carrying a MasterScript component, because the result
		// is used without a null check.
		masterScript = GameObject.Find("MasterScript").GetComponent<MasterScript>();
		state = masterScript.getState();


		if (GameObject.FindGameObjectWithTag("Player") != null)
		{
			target = GameObject.FindGameObjectWithTag("Player").transform;

			// The first matching name substring picks the tuning; a name matching none keeps the
			// Inspector height and distance.
			if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARWolf"))
			{
				print ("++++++++++++++++++++++++Wolf chosen");
				height = 3.0f;
				distance = 4.5f;
				hitLength = 3.0f;
				clippingNearCustom = 3.3f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARLion"))
			{
				print ("++++++++++++++++++++++++Lion chosen");
				height = 2.5f;
				distance = 2.5f;
				hitLength = 3.0f;
				clippingNearCustom = 3.3f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARStag"))
			{
				print ("++++++++++++++++++++++++Stag chosen");
				height = 3.0f;
				distance = 5.4f;
				hitLength = 4.5f;
				clippingNearCustom = 4.3f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARBear"))
			{
				height = 3.0f;
				distance = 4.5f;
				hitLength = 5.3f;
				clippingNearCustom = 3.65f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARCrocodile"))
			{
				height = 3.0f;
				distance = 5.0f;
				hitLength = 5.3f;
				clippingNearCustom = 3.0f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARTrex"))
			{
				height = 8.5f;
				distance = 15.0f;
				hitLength = 5.3f;
				clippingNearCustom = 3.0f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARRabbit"))
			{
				height = 2.0f;
				distance = 3.2f;
				hitLength = 4.1f;
				clippingNearCustom = 2.9f;
			}
			else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARGorilla"))
			{
				configureGorillaSettings();
			}
		}
		else
		{
			// With no Player yet, only the raycast length is set; LateUpdate fills target and the
			// per-name values once a Player appears.
			hitLength = 4.0f;
		}

		originalDistance = distance;

		if (GameObject.Find("PlayerSphere") != null)
		{
			target2 = GameObject.Find("PlayerSphere").transform;
		}
	}


	public void LateUpdate()
	{
		// RaycastAll returns every collider within hitLength along the camera's forward direction,
		// not just the nearest.
		hits = Physics.RaycastAll (myTransform.position, myTransform.forward, hitLength);

		// Cleared each frame so zoom-in lasts only while an Untagged collider is still ahead,
		// while needToZoomOut stays set so the clip plane is eased back afterwards.
		zoomIn = 0;

		for (i = 0 ; i < hits.Length; i++)
		{
			hit = hits[i];
			
			if (hit.collider.CompareTag ("Untagged"))
			{
				zoomIn = 1;
				needToZoomOut = 1;
			}
		}


		state = masterScript.getState();
		// In state 4 the camera position is not updated; only the aim changes.
		if (state == 4)
		{
			if (GameObject.FindGameObjectWithTag("Police2") != null)
			{
				target = GameObject.FindGameObjectWithTag("Police2").transform;
				target2 = GameObject.FindGameObjectWithTag("Player").transform;
				myTransform.LookAt(target2);
			}
		}
		else
		{
			// Repeats Start's lookup for a Player that appears later; an object named PlayerSphere
			// must also exist, since its transform is read without a check.
			if (target == null)
			{
				if (GameObject.FindGameObjectWithTag("Player") != null)
				{
					target = GameObject.FindGameObjectWithTag("Player").transform;
					target2 = GameObject.Find("PlayerSphere").transform;

					if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARWolf"))
					{
						height = 3.0f;
						distance = 4.5f;
						hitLength = 3.0f;
						clippingNearCustom = 3.3f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARLion"))
					{
						height = 2.5f;
						distance = 4.5f;
						hitLength = 3.0f;
						clippingNearCustom = 3.3f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARStag"))
					{
						height = 3.0f;
						distance = 5.4f;
						hitLength = 4.5f;
						clippingNearCustom = 4.3f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARBear"))
					{
						height = 3.0f;
						distance = 4.5f;
						hitLength = 5.3f;
						clippingNearCustom = 3.65f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARCrocodile"))
					{
						height = 3.0f;
						distance = 5.0f;
						hitLength = 5.3f;
						clippingNearCustom = 3.0f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARTrex"))
					{
						height = 10.5f;
						distance = 15.0f;
						hitLength = 5.3f;
						clippingNearCustom = 3.0f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARRabbit"))
					{
						height = 2.0f;
						distance = 3.2f;
						hitLength = 4.1f;
						clippingNearCustom = 2.9f;
					}
					else if (GameObject.FindGameObjectWithTag("Player").name.Contains("ARGorilla"))
					{
						configureGorillaSettings();
					}
				}
			}
			

			if (target == null)
			{
				print ("not target");
				return;
			}


			// Each frame closes half the remaining gap: from 0 toward 3.3, clippingNear goes 1.65,
			// 2.475, 2.89, 3.09, 3.197, then 3.248, where it passes 3.2 and stops.
			if (zoomIn == 1)
			{
				clippingNear = Mathf.Lerp(clippingNear, clippingNearCustom, 0.5f);
				if (clippingNear >= clippingNearCustom - 0.1f)
				{
					zoomIn = 0;
				}
				GetComponent<Camera>().nearClipPlane = clippingNear;
			}
			else if (needToZoomOut == 1)
			{
				// Halves the distance to 0.01 each frame; zooming in wins whenever both flags are
				// set.
				clippingNear = Mathf.Lerp(clippingNear, 0.01f, 0.5f);
				if (clippingNear <= 0.01f)
				{
					needToZoomOut = 0;
				}
				GetComponent<Camera>().nearClipPlane = clippingNear;
			}
			
			
			// Only the target's yaw is followed; its pitch and roll are ignored.
			wantedRotationAngle = target.eulerAngles.y;
			wantedHeight = target.position.y + height;
			
			currentRotationAngle = myTransform.eulerAngles.y;
			// With heightDamping 2 and a 0.02 s frame, the camera closes 4% of the height gap per
			// frame.
			currentHeight = myTransform.position.y;
			
			// Damp the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
			
			// Damp the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			
			// Convert the angle into a rotation
			currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			myTransform.position = target.position;
			// The rotated forward vector is the flat direction of the damped yaw; with yaw 90 and
			// distance 4.5, the camera sits 4.5 units toward -x from the target.
			myTransform.position -= currentRotation * Vector3.forward * distance;
			
			// Set the height of the camera
			Vector3 newCamPosition = myTransform.position;
			// Only y is replaced, so height is damped while the x-z offset follows the target at
			// once.
			newCamPosition.y = currentHeight;
			myTransform.position = newCamPosition;
			
			// Always look at the target
			myTransform.LookAt (target2);
		}
	}
}
