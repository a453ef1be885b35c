using UnityEngine;
using System.Collections;

public class ARGuiText : MonoBehaviour {
	
	public Color color;
	
	public float screenWMultiplyer;
	
	private bool fading;
	
	public void Start() {
		
		
		color = Color.black;
		
		float originalWidth = 960F;
		
		
		// A 1920 wide screen gives a multiplier of 2 and a font of 90.
		screenWMultiplyer = Screen.width/originalWidth;
		
	}


	
	public void Update () {
		
		
		// One fade at a time: a message shown while it runs is faded by the same one.
		if (!fading) {
			StartCoroutine(Fade());
		}
		
		
	}

	public IEnumerator Fade() {

		fading = true;
		// fade the alpha out until it reaches zero
		while (GetComponent<GUIText>().material.color.a > 0) {
			Color tmp = GetComponent<GUIText>().material.color;
			// One coroutine fades by 0.015 per second, about 67 seconds from full to clear.
			tmp.a -= 0.3F * Time.deltaTime * 0.05F;
			GetComponent<GUIText>().material.color = tmp;
			
			
			yield return null;
		}
		fading = false;
	}

	public void showText(string inText) {
		
		Color tempColor = GetComponent<GUIText>().material.color;
		// Resets alpha to full so the running fade starts over.
		tempColor.a = 1;
		GetComponent<GUIText>().material.color = tempColor;
		
		GetComponent<GUIText>().text = inText;

		GetComponent<GUIText>().fontSize = (int) (45 * screenWMultiplyer);
		

	}
}
