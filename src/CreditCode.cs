/*
 * Shows a credits screen of scaled GUI labels and goes back to the "ARMenu" scene from a touch on
 * the home button texture or, under web controls, a Back button. Start scales the home button
 * against a 960x640 reference, moves it to the top-right corner and caches the control setting.
 * OnGUI works out its layout again on each GUI pass from the current screen size and the
 * multipliers set in Start. Update needs Start to have run first, because it reads homeButton.
 */
using UnityEngine;

public class CreditCode: MonoBehaviour {
  public GUISkin menuSkin;
  //Keep track of various positions on screen
  public Vector2 centerMiddle;
  public Vector2 centerLeft;
  public Vector2 centerRight;
  public Vector2 bottomLeft;
  public Vector2 bottomMiddle;
  public Vector2 bottomRight;
  //Button dimensions;
  public float buttonWidth;
  public float buttonHeight;
  public float borderPadding;
  public float button2Width;
  public float button2Height;
  public float border2Padding;
  //style
  public Font font;
  public GUIStyle myButtonStyle;
  public GUIStyle myButtonStyle2;
  public float screenWMultiplyer;
  public float screenHMultiplyer;
  GameObject homeButton;
  ControlSettings controlSetting;
  // Use this for initialization
  public void Start () {
    float screenW = 960;
    float screenH = 640;
    // Float division gives the ratio of the actual screen to the reference size; a 1920x1280
    // screen gives 2 for both multipliers.
    screenWMultiplyer = Screen.width / screenW;
    screenHMultiplyer = Screen.height / screenH;
    //Calculate homeButton size
    homeButton = GameObject.Find ("HomeButton");
    Rect tmpRect = homeButton.GetComponent<GUITexture> ().pixelInset;
    // Width and height are both scaled by the width multiplier, so the inset keeps its aspect
    // ratio even when the screen's proportions differ from 960x640.
    tmpRect.width = homeButton.GetComponent<GUITexture> ().pixelInset.width * screenWMultiplyer ;
    tmpRect.height = homeButton.GetComponent<GUITexture> ().pixelInset.height * screenWMultiplyer;
    homeButton.GetComponent<GUITexture> ().pixelInset = tmpRect;
    float homeButtonWidth = homeButton.GetComponent<GUITexture> ().pixelInset.width;
    float homeButtonWidthFraction = homeButtonWidth/Screen.width;
    Debug.Log ("homeButtonWidth:" + homeButtonWidth );
    Debug.Log ("homeButtonWidthFraction:" + homeButtonWidthFraction );
    float homeButtonHeight = homeButton.GetComponent<GUITexture> ().pixelInset.height;
    float homeButtonHeightFraction = homeButtonHeight/Screen.height;
    Debug.Log ("homeButtonHeight:" + homeButtonHeight );
    Debug.Log ("homeButtonHeightFraction:" + homeButtonHeightFraction );
    //Move homeButton to proper location
    Vector3 tmpVector3 = homeButton.transform.position;
    // One minus each fraction pulls the anchor in from the top-right corner by the button's own
    // size; a 96-pixel-wide button on a 960-pixel screen gives x = 0.9.
    tmpVector3.x = 1f - homeButtonWidthFraction;
    tmpVector3.y = 1f - homeButtonHeightFraction;
    Debug.Log ("tmpVector3.x:" + tmpVector3.x);
    Debug.Log ("tmpVector3.y:" + tmpVector3.y);
    homeButton.transform.position = tmpVector3;
    // Manager.Instance must already exist when Start runs.
    controlSetting = Manager.Instance.controlSetting;
  }
  
  public void OnGUI () {
    //Setup the GUI skin for the whole user interface
    GUI.skin = menuSkin;
    //Find the screen points to layout the buttons.
    centerLeft = new Vector2 (0, Screen.height / 2);
    centerMiddle = new Vector2 (Screen.width / 2, Screen.height / 2);
    centerRight = new Vector2 (Screen.width, Screen.height / 2);
    bottomLeft = new Vector2 (0, Screen.height);
    bottomMiddle = new Vector2 (Screen.width / 2, Screen.height);
    bottomRight = new Vector2 (Screen.width, Screen.height);
    //Calculate border and button sizes.
    buttonWidth = Screen.width / 4;
    buttonHeight = 60 * screenHMultiplyer;
    borderPadding = 100 * screenWMultiplyer;
    button2Width = 140 * screenWMultiplyer;
    button2Height = 40 * screenHMultiplyer;
    border2Padding = 50 * screenWMultiplyer;
    // The cast drops the fraction, so a multiplier of 1.52 gives font size 48.
    GUI.skin.button.fontSize = (int)( 32 * screenWMultiplyer);
    GUI.skin.label.fontSize = (int)( 32 * screenWMultiplyer);

    // Label positions stay fixed in pixels and only the row height scales, so rows can overlap on
    // large screens.
    GUI.Label (new Rect (20, 50, Screen.width, buttonHeight), "Design and Development: Alex Morgan");
    GUI.Label (new Rect (20, 100, Screen.width, buttonHeight), "Testing: Jamie Rivera");
    GUI.Label (new Rect (20, 150, Screen.width, buttonHeight), "Testing: Sam Taylor");
    GUI.Label (new Rect (20, 200, Screen.width, buttonHeight), "Testing: Robin Hale");
    GUI.Label (new Rect (20, 250, Screen.width, buttonHeight), "Ice Cream Truck Sound: soundmaker101");
    // The && short-circuits, so the Back button is drawn only with the web controls.
    if (controlSetting == ControlSettings.Web && GUI.Button (new Rect (centerRight.x - 20 - button2Width, 20 + button2Height, button2Width, button2Height),
                             "Back")) {
      // The scene name must match a scene in the build.
      Application.LoadLevel ("ARMenu");
    }
  }
  public void Update () {
		// Only a single touch counts, so a touch made with two or more fingers is ignored.
		if (Input.touchCount == 1) {
			Touch touch = Input.touches[0];
			//When finger touches the screen...
			if (touch.phase == TouchPhase.Began) {
        Vector2 p = touch.position;
				//checks if it has is touch within buttons rectangle
        if (homeButton.GetComponent<GUITexture>().GetScreenRect().Contains(p)) {
          Application.LoadLevel ("ARMenu");
				}
			}
		}
	}
}
