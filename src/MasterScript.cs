/*
 * Runs one play session: it spawns the chosen animal and a police unit, keeps score and health,
 * draws the HUD, and handles the pause, resume, retry and menu controls. Start must run first. It
 * reads the chosen animal and control setting from the Manager singleton, scales four scene
 * GUITexture buttons to the screen, and spawns the player and police. Other objects then call the
 * many Hit methods, mostly with a string point value, and these raise score and send a message to
 * a text object. Update reads touches on the GUITexture buttons, and OnGUI draws IMGUI buttons for
 * the Web setting; both change the shared state field and Time.timeScale.
 */
using UnityEngine;

public class MasterScript : MonoBehaviour {

	//Animals
	public AnimalTypes animalSelection;
	
	//Control Schemes
	public ControlSettings controlSetting;
	
	/// <summary>
	/// Static, so other scripts reach the spawned player through the class; Start sets it from the
	/// Instantiate result, and respawnPolice reads its position.
	/// </summary>
	public static GameObject MAIN_PLAYER;
	public static GameObject POLICE;
	public static GameObject POLICE2;


		
	//Animals
	public GameObject lion;
	public GameObject wolf;
	public GameObject stag;
	public GameObject bear;
	public GameObject crocodile;
	public GameObject trex;
	public GameObject rabbit;
	public GameObject gorilla;
	
	//Police
	public GameObject police;
	public GameObject police2;
	
	/// <summary>
	/// Play state: Start sets 1, resuming sets 2, and pausing sets 3, which is the only value OnGUI
	/// tests.
	/// </summary>
	public int state;
	
	//Score
	public int score;
	/// <summary>
	/// Text last sent to the floating text object; goldCoinHit re-sends it unchanged when the coin
	/// amount has no message of its own.
	/// </summary>
	public string screenMessage = "";
	/// <summary>
	/// Score text drawn by OnGUI. The Hit methods rebuild it from score, and it is emptied before a
	/// scene change.
	/// </summary>
	public string screenScore = "";
	public Texture2D goldGuiCoinTexture;
	/// <summary>
	/// Only setGoldCoinCount writes this, so it stays empty and draws nothing until that is called.
	/// </summary>
	private string goldCoinCount = "";
	
	//Font
	public Font myLabel;
	
	//GUI skin (see Unity Inspector)
	public GUISkin MenuSkin;
	
	//Display try again menu button
	public int showTryAgainButtonFlag;
	
	public AudioClip manHitSound;
	public AudioClip manHit2Sound;
	public AudioClip metalHitSound;
	public AudioClip femaleHitSound;
	public AudioClip boxHitSound;
	public AudioClip barrelHitSound;
	
	/// <summary>
	/// Start sets this to 1; it changes only through incrementPoliceCount.
	/// </summary>
	public int policeNumber;
	
	private float screenWidth;
	private float screenHeight;
	
	//ScoreMessages
	public float screenWMultiplyer = 0;
	public float screenHMultiplyer = 0;
	
	private GameObject myGuiText;
	
	
	//GoldGui Coin
	private GameObject myGuiGoldCoinText;
	
	/// <summary>
	/// Screen centre in IMGUI pixels, the anchor for the retry-layout buttons.
	/// </summary>
	public Vector2 centerMiddle;
	
	//AR Mode
	private GameObject homeButton;
	private GameObject redoButton;
	private GameObject playButton;
	private GameObject pauseButton;
	/// <summary>
	/// Kept between frames, but Update only reads the first touch of the current frame.
	/// </summary>
	private Touch touch;
	
	//Menu Button Vars
	private float buttonWidth;
	private float buttonHeight;
	private float buttonPadding;
	
	/// <summary>
	/// Size and spacing of the pause-menu buttons, a set separate from the retry-layout buttons;
	/// Start gives both sets the same values.
	/// </summary>
	private float buttonWidth2;
	private float buttonHeight2;
	private float buttonPadding2;
	
	private Vector3 centerMiddle2;
	
	private Manager myManager;
	
	//Setup AR Gui Objects
	public void Awake () {
		// Awake runs before any Start, so the text object is found before other scripts can call
		// the Hit methods from their own Start.
		myGuiText = GameObject.Find("ARGuiText");
		myGuiGoldCoinText = GameObject.Find("ARCoinGuiText");
	}
	
	//GAME SCORE
	public int getGameScore () {
		return score;
	}
	
	/// <summary>
	/// Runs even while Time.timeScale is 0, which is why a touch can still resume the game while
	/// paused. It reacts only when exactly one finger is down, and only in the frame that finger
	/// lands. The buttons are tested in a fixed order (home, redo, play, pause) against their
	/// on-screen rectangles, and only the first hit is acted on.
	/// </summary>
	public void Update () {
			if (Input.touchCount == 1) {
				touch = Input.touches[0];
					if (touch.phase == TouchPhase.Began) {
						if (homeButton.GetComponent<GUITexture>().GetScreenRect().Contains(touch.position)) {
							// Time scale outlives the scene, so it is reset to 1 here; otherwise a
							// menu opened from pause would load frozen.
							Time.timeScale = 1;
							Application.LoadLevel("ARMenu");
							screenScore = "";
							// Removes this component from its object, so its Update and OnGUI stop
							// running before the scene change.
							Destroy (this.GetComponent<MasterScript>());
						} else if (redoButton.GetComponent<GUITexture>().GetScreenRect().Contains(touch.position)) {
							Time.timeScale = 1;
							Application.LoadLevel("ARLoading");
							screenScore = "";
						} else if (playButton.GetComponent<GUITexture>().GetScreenRect().Contains(touch.position)) {
							// GUITexture positions are in viewport space, so a negative x puts the
							// button left of the screen. Taking Mathf.Abs first means hiding an
							// already hidden button keeps it hidden instead of flipping it back.
							playButton.transform.position = new Vector3(-1 * Mathf.Abs(playButton.transform.position.x), playButton.transform.position.y
							                                            , playButton.transform.position.z);
							homeButton.transform.position = new Vector3(-1 * Mathf.Abs(homeButton.transform.position.x), homeButton.transform.position.y
							                                            , homeButton.transform.position.z);
							// Resume: state 2 ends the state == 3 branch in OnGUI, which would
							// otherwise move these buttons back on screen.
							state = 2;
							Time.timeScale = 1;
						} else if (pauseButton.GetComponent<GUITexture>().GetScreenRect().Contains(touch.position)) {
							// Pause shows the play and home buttons by making their x positive
							// again.
							playButton.transform.position = new Vector3(Mathf.Abs(playButton.transform.position.x), playButton.transform.position.y
							                                            , playButton.transform.position.z);
							homeButton.transform.position = new Vector3(Mathf.Abs(homeButton.transform.position.x), homeButton.transform.position.y
							                                            , homeButton.transform.position.z);
							state = 3;
							Time.timeScale = 0;
						}
					}
			}
	}//ENDOF UPDATE
	
	public void OnGUI()
   {
      // OnGUI can run several times per frame, so everything below, including the button moves and
      // the score save, repeats each time. The coin icon's rectangle scales only by the width
      // multiplier, so it stays square. Sizes are given for a 960x640 screen and scaled by the two
      // multipliers.
      GUI.Label(new Rect(100 * screenWMultiplyer,12,50 * screenWMultiplyer,50 * screenWMultiplyer), goldGuiCoinTexture);
      GUI.skin = MenuSkin;
	  // Font sizes are written into the shared skin, so a 1920-wide screen gets 64-point buttons
	  // and 104-point labels.
	  GUI.skin.button.fontSize =(int)( 32 * screenWMultiplyer);
	  GUI.skin.label.fontSize = (int)(52 * screenWMultiplyer);
      // Health is shown through the scrollbar thumb: value 0 and size healthPoints over a 0 to 100
      // range, so 40 health fills 40 percent of the bar from the left.
      GUI.HorizontalScrollbar(new Rect(Screen.width/2 + 200 * screenWMultiplyer, 10 * screenHMultiplyer, 200 * screenWMultiplyer, 30 * screenHMultiplyer),0,healthPoints,0,100);
      // Puts the count to the right of the icon at 0.18 of the texture width; a 256-pixel texture
      // gives (100 + 46.08) times the width multiplier.
      GUI.Label(new Rect((100 + goldGuiCoinTexture.width * 0.06f * 3) * screenWMultiplyer,
                    1 * screenHMultiplyer, 300 * screenWMultiplyer, 100 * screenWMultiplyer), goldCoinCount);
		if (showTryAgainButtonFlag == 1) {
			// Retry layout: the redo and home buttons are moved on screen each OnGUI call while
			// the flag is 1.
			redoButton.transform.position = new Vector3(Mathf.Abs(redoButton.transform.position.x), redoButton.transform.position.y
			                                            , redoButton.transform.position.z);
			homeButton.transform.position = new Vector3(Mathf.Abs(homeButton.transform.position.x), homeButton.transform.position.y, homeButton.transform.position.z);
			// The IMGUI buttons are drawn only for the Web control setting; the Mobile setting uses
			// the GUITexture buttons handled in Update.
			if ((controlSetting == ControlSettings.Web) &&
				GUI.Button(new Rect(centerMiddle.x - (buttonWidth / 2), centerMiddle.y, buttonWidth, buttonHeight), "Try Again")) {
				Application.LoadLevel("ARLoading");
				screenScore = "";
				Destroy (this.GetComponent<MasterScript>());
			}
			
			if ((controlSetting == ControlSettings.Web) &&
				GUI.Button(new Rect(centerMiddle.x - (buttonWidth / 2), centerMiddle.y - buttonHeight - buttonPadding, buttonWidth, buttonHeight), "Menu")) {
				Application.LoadLevel("ARMenu");
				screenScore = "";
				Destroy (this.GetComponent<MasterScript>());
			}
		} else {
			
			// The label starts at half the screen width, so the score appears in the right half.
			GUI.Label(new Rect(screenWidth/2, 0, screenWidth, screenHeight), screenScore);
			

			// The Web pause button is drawn only while not paused, so it cannot be pressed twice.
			if ((controlSetting == ControlSettings.Web) && state != 3) {
			if (GUI.Button(new Rect(10 * screenWMultiplyer,10 * screenWMultiplyer,80 * screenWMultiplyer,40 * screenHMultiplyer), "||")) {
				state = 3;
				Time.timeScale = 0;
			}
			}
			if (state == 3) {
				// Called on every OnGUI pass while paused; saveGameScore writes only when the
				// score beats the stored best, so repeat calls change nothing.
				saveGameScore();
				homeButton.transform.position = new Vector3(Mathf.Abs(homeButton.transform.position.x), homeButton.transform.position.y
				                                            , homeButton.transform.position.z);
				playButton.transform.position = new Vector3(Mathf.Abs(playButton.transform.position.x), playButton.transform.position.y
				                                            , playButton.transform.position.z);
				if (controlSetting == ControlSettings.Web) {
				if (GUI.Button(new Rect(centerMiddle2.x - (buttonWidth2 / 2), centerMiddle2.y,
					                        buttonWidth2, buttonHeight2), "Resume")) {
					// As the touch Resume does, the play and home buttons are hidden again.
					playButton.transform.position = new Vector3(-1 * Mathf.Abs(playButton.transform.position.x), playButton.transform.position.y
					                                            , playButton.transform.position.z);
					homeButton.transform.position = new Vector3(-1 * Mathf.Abs(homeButton.transform.position.x), homeButton.transform.position.y
					                                            , homeButton.transform.position.z);
					state = 2;
					Time.timeScale = 1;
				}
				// Menu goes above Resume by one button height plus padding, mirroring the retry
				// layout.
				if (GUI.Button(new Rect(centerMiddle2.x - (buttonWidth2 / 2),
						centerMiddle2.y - buttonHeight2 - buttonPadding2,
						buttonWidth2, buttonHeight2), "Menu")) {
					Time.timeScale = 1;
					Application.LoadLevel("ARMenu");
					screenScore = "";
					Destroy (this.GetComponent<MasterScript>());
				} 
				}
			} 
		}
	}//ENDOF ONGUI
	//This function calls all the save functions for scores and goldcoins on the game device
	public void saveGameScore () {
		int gotScore = getScore();
		if (score > gotScore) {
			saveScore(score);
		}
	}
	
	/// <summary>
	/// Stores the achievement as integer 1 under a fixed key; no method in this class reads it
	/// back.
	/// </summary>
	public void savePyroAchievement () {
		PlayerPrefs.SetInt("PyroAchievement", 1);
	}
	
	public void saveSerenityAchievement() {
		PlayerPrefs.SetInt ("SerenityAchievement", 1);
	}
	
	public void saveScore(int Score) {
		PlayerPrefs.SetInt("HighScore",Score);
	}
	
	public int getScore () {
		return PlayerPrefs.GetInt("HighScore");
	} 
	
	/// <summary>
	/// The flag arrives as text, so "1" becomes 1. Text that is not a whole number makes int.Parse
	/// throw and leaves the flag unchanged.
	/// </summary>
	public void showTryAgainButton(string yesno) {
		showTryAgainButtonFlag = int.Parse(yesno);
	}
	
	public void setGoldCoinCount (int coins) {
		// Concatenating with an empty string turns the count into its decimal text, for example 42
		// becomes "42".
		goldCoinCount = "" + coins;
	}
	
	/*Points given for breaking the players prey*/
	public void boxHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Crate +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void concretePieceHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Concrete Wall +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void barrelHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Barrel +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void camperHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Camper +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void concreteSeatHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Concret Seat +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void fenceHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Fence +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void orangeConeHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Orange Cone +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void craneHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Big Crane +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void trashCanHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "TrashCan +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void tireHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Tire +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void container1Hit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Container +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void bigCrateHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Big Crate +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void basketBallHoopHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "BasketBall Hoop +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void orangePylonHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Orange Pylon +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void bigTruckHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Big Truck +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void concreteBarrierHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Concrete Barrier +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void pickupTruckHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Pickup Truck +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void copCarHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Cop Car +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void hummerHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Hummer +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void excavatorHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Excavator +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void bullDozerHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Bulldozer +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore= "" + score;	
	}
	
	public void icecreamTruckHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Icecream Truck +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void junkCarHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Junk Car +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void humanSweeperHit(string points) {
		// The people and police handlers first play a clip through the AudioSource on this object,
		// so that component must exist or GetComponent returns null and the call throws before the
		// score is added.
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Sweeper +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void humanDancerHit(string points) {
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Dancer +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void humanRunnerHit(string points) {
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Male Runner +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void femaleFastRunnerHit(string points) {
		// Same steps as the male runner handlers, but it plays the female clip.
		GetComponent<AudioSource>().PlayOneShot(femaleHitSound);
		score = score + int.Parse("" + points);
		screenMessage = "Female Runner +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void humanFastRunnerHit(string points) {
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Fast Runner +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void humanWorkerHit(string points) {
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Worker +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void towerHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Tower +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void waterTowerHit(string points) {
		GetComponent<AudioSource>().PlayOneShot(manHit2Sound);
		score = score + int.Parse("" + points);
		screenMessage = "Water Tower +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void policeHit(string points) {
		// The police handler plays a different clip from the other people.
		GetComponent<AudioSource>().PlayOneShot(manHitSound);
		score = score + int.Parse("" + points);
		screenMessage = "SWAT MEMBER! +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void bigFenceHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Big Fence +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void bigTreeHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Big Tree +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void caravanHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Caravan +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void palletHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Pallet +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void pianoHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Piano +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void chairHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Chair +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void pianoChairHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Piano Chair +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void tableHit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Table +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void vase1Hit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Ancient Vase +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void vase2Hit(string points) {
		score = score + int.Parse("" + points);
		screenMessage = "Rare Vase +" + points;
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	public void goldCoinHit(string points) {
		// The whole amount is added to score whatever it is. Only 5, 10 and 50 get their own
		// message; any other amount re-sends whatever screenMessage held before.
		score = score + int.Parse("" + points);
		if (int.Parse("" + points) == 5) {
			screenMessage = "5 Gold Cois";
		} else if (int.Parse("" + points) == 10) {
			screenMessage = "10 Gold Coins";
		} else if (int.Parse("" + points) == 50) {
			screenMessage = "50 Gold Coins";
		}
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	/// <summary>
	/// Unlike the other handlers, this looks up a separate text object by name on each call and
	/// sends the message there. If no such object exists, Find returns null and the send throws
	/// after score was already raised.
	/// </summary>
	public void burnBonus(string points) {
		print ("burnBonus called");
		score = score + int.Parse("" + points);
		screenMessage = "Fire Bonus +" + points;
		GameObject.Find("bonusGuiText").SendMessage("showText", screenMessage);
		screenScore = "" + score;	
	}
	
	/// <summary>
	/// policeNumber starts at 1 in Start, so the first call makes it 2.
	/// </summary>
	public void incrementPoliceCount() {
		policeNumber++;
	}
	
	public int getPoliceCount() {
		return policeNumber;
	}
	
	public int getState() {
		return state;
	}
	
	public void setState(int stateNum) {
		state = stateNum;
	}
	
	/// <summary>
	/// No lower bound is applied, so health can go below zero. OnGUI passes the value straight on
	/// as the scrollbar size.
	/// </summary>
	public void decrementHealthPoints (int points) {
		healthPoints = healthPoints - points;
	}
	
	public int healthPoints;
	
	public int getHealthPoints () {
		return healthPoints;
	}
	
	/// <summary>
	/// The argument is not read, and score stays the same; only the prompt is shown and the score
	/// text is refreshed.
	/// </summary>
	public void hitHarder (string points) {
		
		screenMessage = "Hit Harder for Points!";
		myGuiText.SendMessage("showText", screenMessage);
		screenScore = "" + score;
	}
	
	/// <summary>
	/// Overwrites the stored total; getGoldCoins returns 0 until this has been called once.
	/// </summary>
	public void saveGoldCoins(int coinsCount) {
		PlayerPrefs.SetInt("goldCoinsCount",coinsCount);
	}
	
	public int getGoldCoins () {
		return PlayerPrefs.GetInt("goldCoinsCount");
	}
	
	/// <summary>
	/// Needs MAIN_PLAYER already spawned and objects tagged with both spawn tags, since FindWithTag
	/// returns null for a missing tag and the position read would throw. The spawn farther from the
	/// player is chosen; on equal distances the second is used. With distances of 12 and 8, the
	/// first spawn wins.
	/// </summary>
	public void respawnPolice(string inVar) {
			Vector3 policePosition1;
			Quaternion policeRotation1 = Quaternion.identity;
			float distance1 = (GameObject.FindWithTag("policeSpawn1").transform.position - MAIN_PLAYER.transform.position).magnitude;
			float distance2 = (GameObject.FindWithTag("policeSpawn2").transform.position - MAIN_PLAYER.transform.position).magnitude;
		
			if (distance1 > distance2) {
				policePosition1 = GameObject.FindWithTag("policeSpawn1").transform.position;
			} else {
				policePosition1 = GameObject.FindWithTag("policeSpawn2").transform.position;
			}
		
		
		
			Instantiate(police, policePosition1, policeRotation1); 
			// POLICE receives the police prefab field, not the object returned by Instantiate.
			POLICE = police;
	}
	
	/// <summary>
	/// The order matters: multipliers first, because the button sizes and the rescaling of the
	/// GUITextures use them; then the Manager settings; then the player spawn, because
	/// respawnPolice measures from MAIN_PLAYER.
	/// </summary>
	public void Start () {
		print ("MASTERSCRIPT START+++++++++++++++++");

		// Cast before dividing so the ratio is a fraction; a 1280x720 screen gives 1.333 and
		// 1.125.
		screenWMultiplyer = (float)Screen.width/960;
		screenHMultiplyer = (float)Screen.height/640;
		
		healthPoints = 100;
		
		centerMiddle = new Vector2(Screen.width/2,Screen.height/2);
		
		//MENU BUTTONS///
		buttonWidth = 200 * screenWMultiplyer;
		buttonHeight = 60 * screenHMultiplyer;
		buttonPadding = 50 * screenWMultiplyer;
		
		buttonWidth2 = 200 * screenWMultiplyer;
		buttonHeight2 = 60 * screenHMultiplyer;
		buttonPadding2 = 50 * screenWMultiplyer;
		
		centerMiddle2 = new Vector2(Screen.width/2,Screen.height/2);
		
		
		policeNumber = 1;
		
		//Create rescale redotButton
		redoButton = GameObject.Find("redoButton");
		// Each pixelInset is a struct copy, so every change is read, edited and written back.
		// Width and height both scale by the width multiplier, keeping the button's aspect ratio.
		// Then x and y are set to minus half the size, which centres the texture on its transform
		// position. A 64x64 inset at multiplier 2 becomes 128x128 with x and y at -64.
		Rect redoButtonInsets = redoButton.GetComponent<GUITexture>().pixelInset;
		redoButtonInsets.width = redoButton.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		redoButton.GetComponent<GUITexture>().pixelInset = redoButtonInsets;
		Rect redoButtonInsets2 = redoButton.GetComponent<GUITexture>().pixelInset;
		redoButtonInsets2.height = redoButton.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		redoButton.GetComponent<GUITexture>().pixelInset = redoButtonInsets2;
		Rect redoButtonPosition = redoButton.GetComponent<GUITexture>().pixelInset;
		redoButtonPosition.x = -redoButton.GetComponent<GUITexture>().pixelInset.width/2;
		redoButton.GetComponent<GUITexture>().pixelInset = redoButtonPosition;
		Rect redoButtonPosition2 = redoButton.GetComponent<GUITexture>().pixelInset;
		redoButtonPosition2.y = -redoButton.GetComponent<GUITexture>().pixelInset.height/2;
		redoButton.GetComponent<GUITexture>().pixelInset = redoButtonPosition2;
		
		//Create rescale homeButton
		homeButton = GameObject.Find("homeButton");
		Rect homeButtonInsets = homeButton.GetComponent<GUITexture>().pixelInset;
		homeButtonInsets.width = homeButton.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		homeButton.GetComponent<GUITexture>().pixelInset = homeButtonInsets;
		Rect homeButtonInsets2 = homeButton.GetComponent<GUITexture>().pixelInset;
		homeButtonInsets2.height = homeButton.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		homeButton.GetComponent<GUITexture>().pixelInset = homeButtonInsets2;
		Rect homeButtonPosition = homeButton.GetComponent<GUITexture>().pixelInset;
		homeButtonPosition.x = -homeButton.GetComponent<GUITexture>().pixelInset.width/2;
		homeButton.GetComponent<GUITexture>().pixelInset = homeButtonPosition;
		Rect homeButtonPosition2 = homeButton.GetComponent<GUITexture>().pixelInset;
		homeButtonPosition2.y = -homeButton.GetComponent<GUITexture>().pixelInset.height/2;
		homeButton.GetComponent<GUITexture>().pixelInset = homeButtonPosition2;
		
		//Create rescale playButton
		playButton = GameObject.Find("playButton");
		Rect playButtonInsets = playButton.GetComponent<GUITexture>().pixelInset;
		playButtonInsets.width = playButton.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		playButton.GetComponent<GUITexture>().pixelInset = playButtonInsets;
		Rect playButtonInsets2 = playButton.GetComponent<GUITexture>().pixelInset;
		playButtonInsets2.height = playButton.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		playButton.GetComponent<GUITexture>().pixelInset = playButtonInsets2;
		Rect playButtonPosition = playButton.GetComponent<GUITexture>().pixelInset;
		playButtonPosition.x = -playButton.GetComponent<GUITexture>().pixelInset.width/2;
		playButton.GetComponent<GUITexture>().pixelInset = playButtonPosition;
		Rect playButtonPosition2 = playButton.GetComponent<GUITexture>().pixelInset;
		playButtonPosition2.y = -playButton.GetComponent<GUITexture>().pixelInset.height/2;
		playButton.GetComponent<GUITexture>().pixelInset = playButtonPosition2;
		
		//Create rescale pauseButton
		pauseButton = GameObject.Find("pauseButton");
		Rect pauseButtonInsets = pauseButton.GetComponent<GUITexture>().pixelInset;
		pauseButtonInsets.width = pauseButton.GetComponent<GUITexture>().pixelInset.width * screenWMultiplyer;
		pauseButton.GetComponent<GUITexture>().pixelInset = pauseButtonInsets;
		Rect pauseButtonInsets2 = pauseButton.GetComponent<GUITexture>().pixelInset;
		pauseButtonInsets2.height = pauseButton.GetComponent<GUITexture>().pixelInset.height * screenWMultiplyer;
		pauseButton.GetComponent<GUITexture>().pixelInset = pauseButtonInsets2;
		Rect pauseButtonPosition = pauseButton.GetComponent<GUITexture>().pixelInset;
		pauseButtonPosition.x = -pauseButton.GetComponent<GUITexture>().pixelInset.width/2;
		pauseButton.GetComponent<GUITexture>().pixelInset = pauseButtonPosition;
		Rect pauseButtonPosition2 = pauseButton.GetComponent<GUITexture>().pixelInset;
		pauseButtonPosition2.y = -pauseButton.GetComponent<GUITexture>().pixelInset.height/2;
		pauseButton.GetComponent<GUITexture>().pixelInset = pauseButtonPosition2;
			
		
		// Cached at Start, so the score label keeps the starting size if the screen later changes.
		screenWidth = Screen.width;
		screenHeight = Screen.height;
		
		// Finds the text object again after Awake already did; Hit messages sent before this line
		// go to the object found in Awake.
		myGuiText = GameObject.Find("ARGuiText");
	
		// Both settings come from the persistent Manager singleton, which is filled in before this
		// scene loads.
		animalSelection = Singleton<Manager>.Instance.chosenAnimal;
		controlSetting = Singleton<Manager>.Instance.controlSetting;
		state = 1; //State = 1 for play state, game begins here
			
			// state was set to 1 on the line before, so this block runs on every Start.
			if (state == 1) {
			showTryAgainButtonFlag = 0;
			
			//If AR-View, Spawn player in location
				Vector3 playerPosition = GameObject.FindWithTag("PlayerSpawn").transform.position;	
			
				// If the selection matches none of the eight branches, MAIN_PLAYER keeps its
				// previous static value, which respawnPolice then measures from.
				Quaternion rotation = Quaternion.identity;
				if (animalSelection == AnimalTypes.Lion) {
					MAIN_PLAYER = Instantiate(lion, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Wolf) {
					MAIN_PLAYER = Instantiate(wolf, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Stag) {
					MAIN_PLAYER = Instantiate(stag, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Bear) {
					MAIN_PLAYER = Instantiate(bear, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Crocodile) {
					MAIN_PLAYER = Instantiate(crocodile, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.TRex) {
					MAIN_PLAYER = Instantiate(trex, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Rabbit) {
					MAIN_PLAYER = Instantiate(rabbit, playerPosition, rotation) as GameObject;
				} else if (animalSelection == AnimalTypes.Gorilla) {
					MAIN_PLAYER = Instantiate(gorilla, playerPosition, rotation) as GameObject;
				}
				
				// The first police unit spawns right after the player, at the spawn point farther
				// from it.
				respawnPolice("1");
				
				// Shows "0" from the start, before any hit has rebuilt the text.
				screenScore = "0";
			}//ENDOF IF(STATE==1) for AR MODE
	}//end Start
}//END OF CLASS
