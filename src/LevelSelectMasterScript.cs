/*
 * Scales three GUITexture buttons from a 960x640 reference layout to the current screen, then
 * starts a scene when one is touched or when a drawn GUI button is clicked. Start must run before
 * Update and OnGUI, because it fills in the button fields and the scale factors that both read.
 * The level buttons store the chosen level on the shared Manager singleton and then load
 * ARLoading. The Home button loads ARMenu instead. OnGUI also draws labelled buttons placed from
 * the level textures' positions and sizes.
 */
using UnityEngine;

public class LevelSelectMasterScript : MonoBehaviour
{
	private GameObject homeButton;
	private GameObject level1Button;
	private GameObject level2Button;
	private float screenWMultiplyer;
	private float screenHMultiplyer;
	private Vector2 centerMiddle;
	private Vector2 centerLeft;
	private Vector2 centerRight;
	private Vector2 bottomLeft;
	private Vector2 bottomMiddle;
	private Vector2 bottomRight;
	private float buttonWidth;
	private float buttonHeight;
	private float borderPadding;
	private float button2Width;
	private float button2Height;
	private float border2Padding;

	public GUISkin menuSkin;
	
	public LevelSelectMasterScript ()
	{

	}

	public void Start ()
	{
		//define the ratios to calculate the buttons correct.
		float scrnWidth = 960;
		float scrnHeight = 640;
		// Screen.width is an int divided by a float, so this gives a fractional ratio; for
		// example, 1920 wide gives 2.0 and 1280 wide gives about 1.333.
		screenWMultiplyer = Screen.width / scrnWidth;
		screenHMultiplyer = Screen.height / scrnHeight;
		
		//find main menu buttons for scaling and positioning.
		homeButton= GameObject.Find("HomeButton");
		//set the width for pressing the button.
		Rect tmpRect = homeButton.GetComponent<GUITexture>().pixelInset;
		tmpRect.width = homeButton.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		// Height is also scaled by the width ratio, so the texture keeps its aspect ratio rather
		// than stretching to the screen's shape.
		tmpRect.height = homeButton.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		//reassign
		homeButton.GetComponent<GUITexture>().pixelInset = tmpRect;
		
		//calculate the size of the button in screen fraction.
		float homeButtonWidth = homeButton.GetComponent<GUITexture>().pixelInset.width;
		float homeButtonWidthFraction = homeButtonWidth / Screen.width;
		Debug.Log("homeButtonWidth:" + homeButtonWidth);
		Debug.Log("homeButtonWidthFraction:" + homeButtonWidthFraction);
		
		//calculate the size of the button in screen fraction.
		float homeButtonHeight = homeButton.GetComponent<GUITexture>().pixelInset.height;
		float homeButtonHeightFraction = homeButtonHeight / Screen.height;
		Debug.Log("homeButtonHeight:" + homeButtonHeight);
		Debug.Log("homeButtonHeightFraction:" + homeButtonHeightFraction);
		
		Vector3 tmpVector3 = homeButton.transform.position;
		// Viewport units run from 0 to 1, so this puts the anchor one button width from the right
		// edge; for example, a 120 px button on a 1200 px screen gives 0.1, so x becomes 0.9.
		tmpVector3.x = 1f - homeButtonWidthFraction;
		tmpVector3.y = 1f - homeButtonHeightFraction;
		Debug.Log("tmpVector3.x:" + tmpVector3.x);
		Debug.Log("tmpVector3.y:" + tmpVector3.y);
		
		homeButton.transform.position = tmpVector3;
		
		//find level1button
		level1Button= GameObject.Find("Level1");
		//set the width for pressing the button.
		Rect level1Rect = level1Button.GetComponent<GUITexture>().pixelInset;
		level1Rect.width = level1Button.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		level1Rect.height = level1Button.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		// The scaled size must be stored first, because the next two lines read the inset back to
		// centre the texture on its scaled width and height, not its original size.
		level1Button.GetComponent<GUITexture>().pixelInset = level1Rect;
		// Negative half-size offsets centre the texture on its transform position.
		level1Rect.x = -level1Button.GetComponent<GUITexture>().pixelInset.width / 2;
		level1Rect.y = -level1Button.GetComponent<GUITexture>().pixelInset.height / 2;
		
		//reassign
		level1Button.GetComponent<GUITexture>().pixelInset = level1Rect;
		
		
		//find level2button
		level2Button= GameObject.Find("Level2");
		//set the width for pressing the button.
		Rect level2Rect = level2Button.GetComponent<GUITexture>().pixelInset;
		level2Rect.width = level2Button.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		level2Rect.height = level2Button.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		level2Button.GetComponent<GUITexture>().pixelInset = level2Rect;
		level2Rect.x = -level2Button.GetComponent<GUITexture>().pixelInset.width / 2;
		level2Rect.y = -level2Button.GetComponent<GUITexture>().pixelInset.height / 2;
		
		//reassign
		level2Button.GetComponent<GUITexture>().pixelInset = level2Rect;
		
	}
	
	public void Update ()
	{
		// Only single-touch input is handled, so a second finger on screen stops any button from
		// reacting.
		if(Input.touchCount == 1)
		{	
			Touch firstTouch = Input.touches[0];
			
			// Acting only on Began fires once per tap instead of on every frame the finger is held
			// down.
			if (firstTouch.phase == TouchPhase.Began)
			{
				// The buttons are tested in order, so where rectangles overlap, Home wins over
				// Level1 and Level1 wins over Level2.
				if(homeButton.GetComponent<GUITexture>().GetScreenRect().Contains(firstTouch.position))
				{
					print("chosen Button: Home");
					Application.LoadLevel("ARMenu");
				}
				else if(level1Button.GetComponent<GUITexture>().GetScreenRect().Contains(firstTouch.position))
				{
					print("chosen Button: level1");

					// LoadLevel reads this value in the ARLoading scene to pick the actual scene.
					Singleton<Manager>.Instance.levelToLoad = Level.City;

					Application.LoadLevel ("ARLoading");
				}
				else if(level2Button.GetComponent<GUITexture>().GetScreenRect().Contains(firstTouch.position))
				{
					print("chosen Button: level2");

					Singleton<Manager>.Instance.levelToLoad = Level.Mountains;
					
					Application.LoadLevel ("ARLoading");
				}
			}
		}
	}
	
	public void OnGUI()
	{
		//set skin
		GUI.skin = menuSkin;
		
		//calculates the font size of the skin.
		GUI.skin.button.fontSize = (int)(32 * screenWMultiplyer);

		
		//sizes
		buttonWidth = level1Button.GetComponent<GUITexture>().pixelInset.width;
		//positions
		centerLeft = new Vector2(0, Screen.height/2);
		centerMiddle = new Vector2(Screen.width/2, Screen.height/2);
		centerRight = new Vector2(Screen.width, Screen.height/2);
		bottomLeft = new Vector2(0, Screen.height);
		bottomMiddle = new Vector2(Screen.width/2, Screen.height);
		bottomRight = new Vector2(Screen.width, Screen.height);

		// Heights scale with the height ratio while padding and widths use the width ratio.
		buttonHeight = 	40 * screenHMultiplyer;
		borderPadding = 100 * screenWMultiplyer;

		button2Width = 250 * screenWMultiplyer;
		button2Height = 40 * screenHMultiplyer;
		border2Padding = 100 * screenWMultiplyer;


		// x converts the texture's viewport x to pixels and subtracts half the width to centre the
		// button; for example, 0.25 on a 960 screen with a 200 width gives 240 - 100 = 140.
		if(GUI.Button(new Rect(level1Button.transform.position.x * Screen.width - buttonWidth / 2, level1Button.transform.position.y * Screen.height + level1Button.GetComponent<GUITexture>().pixelInset.width / 3 , buttonWidth, buttonHeight), "Broken City"))
		{
			Singleton<Manager>.Instance.levelToLoad = Level.City;
			Application.LoadLevel ("ARLoading");
		}

		if(GUI.Button(new Rect(level2Button.transform.position.x * Screen.width - buttonWidth / 2, level2Button.transform.position.y * Screen.height + level1Button.GetComponent<GUITexture>().pixelInset.width / 3 , buttonWidth, buttonHeight), "Mountains"))
		{
			Singleton<Manager>.Instance.levelToLoad = Level.Mountains;
			Application.LoadLevel ("ARLoading");
		}

	}
}
