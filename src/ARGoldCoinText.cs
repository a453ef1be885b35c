/*
 * Puts a string into the attached GUIText and sizes its font by screen width over 960: a
 * 1920-pixel-wide screen gives 45 × 2 = 90.
 */
using UnityEngine;

public class ARGoldCoinText : MonoBehaviour {
	
	public Color color;
	
	public float screenWMultiplyer;
	
	
	public void Start() {
		
		
		color = Color.black;
		
		float originalWidth = 960F;
		
		
		screenWMultiplyer = Screen.width/originalWidth;
		
	}
	
	
	public void showText(string inText) {
		
		print("showText");
		
		GetComponent<GUIText>().text = inText;

		

		GetComponent<GUIText>().fontSize = (int) (45 * screenWMultiplyer);
		

	}
}
