/*
 * Runs the animal selection menu: a sliding row of 3D animal models with lock markers, IMGUI
 * buttons, touch taps, and unlock state kept in PlayerPrefs. Start caches scene objects and screen
 * scale factors; each OnGUI call reloads the unlock flags, positions the models from
 * animalSelectionIndex, and draws the name buttons, labels and any modal dialog. Update handles
 * taps only while no dialog is open. The wantToPurchase string links taps and buttons to the
 * purchase dialog, and the gold coin balance lives in PlayerPrefs. Choosing an unlocked animal
 * stores it on the Manager singleton and loads the level select scene.
 */
using UnityEngine;

public class LevelMasterScript : MonoBehaviour
{
	
    /// <summary>
    /// Each purchased field mirrors a PlayerPrefs flag. 1 means unlocked, and 0 (also what a
    /// never-written key reads as) means locked. OnGUI refreshes them on every call before deciding
    /// between choosing an animal and opening the purchase dialog.
    /// </summary>
    public int purchasedLion;
    public int purchasedWolf;
    public int purchasedStag;
    public int purchasedBear;
    public int purchasedCrocodile;
    public int purchasedTrex;
    public int purchasedGorilla;
    public int purchasedRabbit;
	public int playerSavedScore;
	/// <summary>
	/// Ratios of the actual screen size to a 960x640 layout, set in Start. For example, a 1920x1080
	/// screen gives 2.0 wide and 1.6875 high. Font sizes, insets and paddings are scaled by them.
	/// </summary>
	public float screenWMultiplyer;
	public float screenHMultiplyer;
	public GUIStyle style;
	public GUISkin menuSkin;
	public GUISkin menuSkin2;
	public GameObject camera;
	/// <summary>
	/// Set to 0 in Start and to 1 when an animal is chosen, just before the level select scene
	/// loads.
	/// </summary>
	public int state;
	
	/// <summary>
	/// Reused by Update for the tap raycast.
	/// </summary>
	private RaycastHit hit;
	private Ray ray;
	private Touch touchpos;
	
	public GameObject lion;
	public GameObject wolf;
	public GameObject stag;
	public GameObject bear;
	public GameObject crocodile;
	public GameObject trex;
	public GameObject gorilla;
	public GameObject rabbit;
	public int showedAdd;
	
	private string screenScore;
	/// <summary>
	/// Index of the leftmost animal slot. The arrow and Next/Prev handlers keep it between 0 and 5,
	/// and it is saved to PlayerPrefs so the row keeps its position when this menu scene is loaded
	/// again.
	/// </summary>
	private int animalSelectionIndex;
	/// <summary>
	/// Screen anchors recomputed on each OnGUI call from the current screen size. Their y grows
	/// downward because they feed GUI rects.
	/// </summary>
	public Vector2 centerMiddle;
	public Vector2 centerLeft;
	public Vector2 centerRight;
	public Vector2 bottomLeft;
	public Vector2 bottomMiddle;
	public Vector2 bottomRight;
	public float buttonWidth;
	public float buttonHeight;
	public float borderPadding;
	public float button2Width;
	public float button2Height;
	public float border2Padding;
	public Font font;
	public GUIStyle myButtonStyle;
	public GUIStyle myButtonStyle2;
	
	/// <summary>
	/// Scene objects looked up by name in Start and used without null checks, so each named object
	/// must exist in the scene.
	/// </summary>
	GameObject leftArrow;
	GameObject rightArrow;
	GameObject animalRampageLogo;
	GameObject creditsLogo;
	GameObject storeLogo;
	GameObject gameCenterLogo;
	GameObject goldCoinLock500;
	GameObject goldCoinLock750;
	GameObject goldCoinLock1000;
	GameObject goldCoinLock2000;
	GameObject goldCoinLock3000;
	GameObject goldCoinLock6000;
	GameObject goldCoinLock8000;
	GameObject goldCoinLogo;
	
	/// <summary>
	/// Name of the locked animal whose purchase dialog is open, or empty when none is pending.
	/// Start empties it, taps and name buttons set it, and the dialog's buttons clear it.
	/// </summary>
	string wantToPurchase;
	
	/// <summary>
	/// Text of the rating dialog, which also marks its stage: first the question, then the prompt
	/// shown after Yes. OnGUI compares it with those exact strings to choose the right-hand button.
	/// </summary>
	string ratingMessage;
	
	/// <summary>
	/// Persists the row position. Start reads it back through getAnimalSelectionIndex, which
	/// returns 0 when nothing has been saved yet.
	/// </summary>
	public void saveAnimalSelectionIndex (int Index) {
		PlayerPrefs.SetInt("AnimalSelectionIndex", Index);
	}
	
	public int getAnimalSelectionIndex () {
		return PlayerPrefs.GetInt("AnimalSelectionIndex");
	}
	
	/// <summary>
	/// Stores the high score under its own key. This class only reads it, once in Start, to build
	/// the label text.
	/// </summary>
	public void saveScore (int Score) {
		PlayerPrefs.SetInt("HighScore", Score);
	}
	
	public int getScore () {
		return PlayerPrefs.GetInt("HighScore");
	}
	
    /// <summary>
    /// Writes only the unlock flag. The purchase dialog in OnGUI deducts the coins separately,
    /// right after calling this.
    /// </summary>
    public void purchaseLion()
    {
        PlayerPrefs.SetInt("PurchasedLion", 1);
    }
	
    /// <summary>
    /// Copies the stored flag into the field. A key never written reads as 0, meaning locked.
    /// </summary>
    public void getPurchaseLion()
    {
        purchasedLion = PlayerPrefs.GetInt("PurchasedLion");
    }
	
    public void purchaseStag()
    {
        PlayerPrefs.SetInt("PurchasedStag", 1);
    }
	
    public void getPurchaseStag()
    {
        purchasedStag = PlayerPrefs.GetInt("PurchasedStag");
    }
	
	
    public void purchaseBear()
    {
        PlayerPrefs.SetInt("PurchasedBear", 1);
    }
	
    public void getPurchaseBear()
    {
        purchasedBear = PlayerPrefs.GetInt("PurchasedBear");
    }
	
    public void purchaseCrocodile()
    {
        PlayerPrefs.SetInt("PurchasedCrocodile", 1);
    }
	
    public void getPurchaseCrocodile()
    {
        purchasedCrocodile = PlayerPrefs.GetInt("PurchasedCrocodile");
    }
	
    public void purchaseTrex()
    {
        PlayerPrefs.SetInt("PurchasedTrex", 1);
    }
	
    public void getPurchaseTrex()
    {
        purchasedTrex = PlayerPrefs.GetInt("PurchasedTrex");
    }
	
    public void purchaseGorilla()
    {
        PlayerPrefs.SetInt("PurchasedGorilla", 1);
    }
	
    public void getPurchaseGorilla()
    {
        purchasedGorilla = PlayerPrefs.GetInt("PurchasedGorilla");
    }
	
    public void purchaseRabbit()
    {
        PlayerPrefs.SetInt("PurchasedRabbit", 1);
    }
	
    public void getPurchaseRabbit()
    {
        purchasedRabbit = PlayerPrefs.GetInt("PurchasedRabbit");
    }
	
    /// <summary>
    /// Kept under a key separate from HighScore. Start makes sure the key exists.
    /// </summary>
    public int getPlayerScore()
    {
        return PlayerPrefs.GetInt("PlayerScore");
    }
	
    public void setPlayerScore(int score)
    {
        PlayerPrefs.SetInt("PlayerScore", score);
    }
	
    /// <summary>
    /// Coin balance shown beside the gold coin logo and compared against prices in the purchase
    /// dialog.
    /// </summary>
    public void saveGoldCoins(int coinsCount)
    {
        PlayerPrefs.SetInt("goldCoinsCount", coinsCount);
    }

    public int getGoldCoins()
    {
        return PlayerPrefs.GetInt("goldCoinsCount");
    }
	
    /// <summary>
    /// Unity can call OnGUI several times per frame for layout and repaint events. Everything here,
    /// including the PlayerPrefs reads and model positioning, reruns on each call.
    /// </summary>
    public void OnGUI()
    {
        GUI.skin = menuSkin;
        GUI.skin.button.fontSize = (int)(32 * screenWMultiplyer);
        // Refreshes the unlock flags, so a purchase confirmed in the dialog below unlocks the
        // animal and hides its lock on the next call without reloading the scene.
        getPurchaseLion();
        getPurchaseStag();
        getPurchaseBear();
        getPurchaseCrocodile();
        getPurchaseTrex();
        getPurchaseGorilla();
        getPurchaseRabbit();
		// The arrows are hidden at the ends of the 0 to 5 range, where a tap would not move the
		// row.
		if (animalSelectionIndex == 0) {
			leftArrow.GetComponent<Renderer>().enabled = false;
		} else {
			leftArrow.GetComponent<Renderer>().enabled = true;
		}
		if (animalSelectionIndex >= 5) {
			rightArrow.GetComponent<Renderer>().enabled = false;
		} else {
			rightArrow.GetComponent<Renderer>().enabled = true;
		}
		// The integer screen width is divided by 4.5, so a 960 pixel screen gives buttons about
		// 213 wide.
		buttonWidth = (float)(Screen.width / 4.5);
		centerLeft = new Vector2(0 , Screen.height / 2);
		centerMiddle = new Vector2(Screen.width / 2, Screen.height / 2);
		centerRight = new Vector2(Screen.width , Screen.height /  2);
		bottomLeft = new Vector2(0, Screen.height);
		bottomMiddle = new Vector2(Screen.width / 2, Screen.height);
		bottomRight = new Vector2(Screen.width, Screen.height);
		buttonHeight = 40 * screenHMultiplyer;
		borderPadding = 100 * screenWMultiplyer;
		button2Width = 250 * screenWMultiplyer;
		button2Height = 40 * screenHMultiplyer;
		border2Padding = 100 * screenWMultiplyer;
		
		// The first slot sits one padding plus half a button from the left edge, a little above
		// mid-height: at 960x640 with ratios of 1 that is screen point (206.7, 280).
		// ScreenToWorldPoint counts y from the bottom, unlike GUI rects. Models go 6 units past
		// the near plane and arrows 4, so the arrows sit nearer the camera.
		Vector3 animalPosition = Camera.main.ScreenToWorldPoint(new Vector3 (centerLeft.x + borderPadding + buttonWidth/2, centerLeft.y - (buttonHeight * screenHMultiplyer) , Camera.main.nearClipPlane + 6));
		Vector3 leftArrowPosition = Camera.main.ScreenToWorldPoint(new Vector3 (centerLeft.x + borderPadding/2, centerLeft.y + buttonHeight , Camera.main.nearClipPlane + 4));
		Vector3 rightArrowPosition = Camera.main.ScreenToWorldPoint(new Vector3 (centerRight.x - borderPadding/2, centerLeft.y + buttonHeight , Camera.main.nearClipPlane + 4));
		leftArrow.transform.position = new Vector3 (leftArrowPosition.x, leftArrowPosition.y, leftArrowPosition.z);
		rightArrow.transform.position = new Vector3 (rightArrowPosition.x, rightArrowPosition.y, rightArrowPosition.z);
		// Animals sit 3 world units apart in a fixed order: wolf, lion, stag, bear, crocodile,
		// rabbit, gorilla, T rex (offsets 0 to 21). Each index step slides the whole row 3 units
		// left, so at index 2 the stag lands on the first slot and at index 5 the rabbit does.
		wolf.transform.position = new Vector3 (animalPosition.x - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		lion.transform.position = new Vector3 (animalPosition.x + 3 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		// Each lock marker follows its animal in the same call, one unit higher and 1.5 lower in
		// z. Its x is 0.75 times the animal's world x, so an animal at x 4 gets its lock at x 3.
		goldCoinLock500.transform.position = new Vector3 (lion.transform.position.x * 0.75f, lion.transform.position.y + 1, lion.transform.position.z - 1.5f);
		stag.transform.position = new Vector3 (animalPosition.x + 6 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		goldCoinLock750.transform.position = new Vector3 (stag.transform.position.x * 0.75f, stag.transform.position.y + 1, stag.transform.position.z - 1.5f);
		bear.transform.position = new Vector3 (animalPosition.x + 9 - (animalSelectionIndex * 3), animalPosition.y , animalPosition.z);
		goldCoinLock1000.transform.position = new Vector3 (bear.transform.position.x * 0.75f, bear.transform.position.y + 1, bear.transform.position.z - 1.5f);
		crocodile.transform.position = new Vector3 (animalPosition.x + 12 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		goldCoinLock2000.transform.position = new Vector3 (crocodile.transform.position.x * 0.75f, crocodile.transform.position.y + 1, crocodile.transform.position.z - 1.5f);
		gorilla.transform.position = new Vector3 (animalPosition.x + 18 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		goldCoinLock6000.transform.position = new Vector3 (gorilla.transform.position.x * 0.75f, gorilla.transform.position.y + 1, gorilla.transform.position.z - 1.5f);
		trex.transform.position = new Vector3 (animalPosition.x + 21 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		goldCoinLock8000.transform.position = new Vector3 (trex.transform.position.x * 0.75f, trex.transform.position.y + 1, trex.transform.position.z - 1.5f);
		rabbit.transform.position = new Vector3 (animalPosition.x + 15 - (animalSelectionIndex * 3), animalPosition.y, animalPosition.z);
		goldCoinLock3000.transform.position = new Vector3 (rabbit.transform.position.x * 0.75f, rabbit.transform.position.y + 1, rabbit.transform.position.z - 1.5f);
		
		// A lock is deactivated once its flag reads 1 and is never reactivated here. The
		// activeSelf check skips locks that are already hidden.
		if (goldCoinLock750.activeSelf && (purchasedStag == 1)) {
			goldCoinLock750.active = false;
		}
		if (goldCoinLock500.activeSelf && (purchasedLion == 1)) {
			goldCoinLock500.active = false;
		}
		if (goldCoinLock1000.activeSelf && (purchasedBear == 1)) {
			goldCoinLock1000.active = false;
		}
		if (goldCoinLock2000.activeSelf && (purchasedCrocodile == 1)) {
			goldCoinLock2000.active = false;
		}
		if (goldCoinLock3000.activeSelf && (purchasedRabbit == 1)) {
			goldCoinLock3000.active = false;
		}
		if (goldCoinLock8000.activeSelf && (purchasedTrex == 1)) {
			goldCoinLock8000.active = false;
		}
		if (goldCoinLock6000.activeSelf && (purchasedGorilla == 1)) {
			goldCoinLock6000.active = false;
		}
		
		// The models' current screen positions put each name button under its model, so the
		// buttons slide with the row.
		Vector3 leftScreenPos = Camera.main.WorldToScreenPoint(wolf.transform.position);
		Vector3 middleScreenPos = Camera.main.WorldToScreenPoint(lion.transform.position);
		Vector3 rightScreenPos = Camera.main.WorldToScreenPoint(stag.transform.position);
		Vector3 bearScreenPos = Camera.main.WorldToScreenPoint(bear.transform.position);
		Vector3 crocodileScreenPos = Camera.main.WorldToScreenPoint(crocodile.transform.position);
		Vector3 trexScreenPos = Camera.main.WorldToScreenPoint(trex.transform.position);
		Vector3 gorillaScreenPos = Camera.main.WorldToScreenPoint(gorilla.transform.position);
		Vector3 rabbitScreenPos = Camera.main.WorldToScreenPoint(rabbit.transform.position);
		
        // In this else-if chain, once a button reports a click, the later buttons are not drawn
        // for that event. The wolf has no purchase check. For a locked animal, the button sets
        // wantToPurchase, and the purchase dialog further down appears in this same call.
        if (GUI.Button(new Rect(leftScreenPos.x - buttonWidth/2, centerLeft.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Wolf"))
        {
			chooseWolf ();
		} else if (GUI.Button(new Rect(middleScreenPos.x - buttonWidth/2 , centerMiddle.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Lion")) {
			if (purchasedLion == 0) {
				wantToPurchase = "lion";
			} else {
				chooseLion ();
			}
		}else if (GUI.Button(new Rect(rightScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Stag")) {
			if (purchasedStag == 0) {
				wantToPurchase = "stag";
			} else {
				chooseStag ();
			}
		}else if (GUI.Button(new Rect(bearScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Bear")) {
			if (purchasedBear == 0) {
				wantToPurchase = "bear";
			} else {
				chooseBear ();
			}
		} else if (GUI.Button(new Rect(crocodileScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Crocodile")) {
			if (purchasedCrocodile == 0) {
				wantToPurchase = "crocodile";
			} else {
				chooseCrocodile ();
			}
		}else if (GUI.Button(new Rect(trexScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "T Rex")) {
			if (purchasedTrex == 0) {
				wantToPurchase = "trex";
			} else {
				chooseTrex ();
			}
		}else if (GUI.Button(new Rect(gorillaScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Gorilla")) {
			if (purchasedGorilla == 0) {
				wantToPurchase = "gorilla";
			} else {
				chooseGorilla ();
			}
		} else if (GUI.Button(new Rect(rabbitScreenPos.x - buttonWidth/2, centerRight.y + (buttonHeight * screenHMultiplyer), buttonWidth, buttonHeight), "Rabbit")) {
			if (purchasedRabbit == 0) {
				wantToPurchase = "rabbit";
			} else {
				chooseRabbit ();
			}
		}
		// The on-screen Next, Prev and Store buttons appear only with the web controls. Otherwise
		// tapping the arrow objects in Update does the same job.
		if (Singleton<Manager>.Instance.controlSetting == ControlSettings.Web) {
			// Next increments only up to 4, so the index tops out at 5. Prev stops at 0. Both save
			// the index, as the arrow taps in Update do.
			if (GUI.Button(new Rect(centerLeft.x, centerMiddle.y + 50, buttonWidth, buttonHeight), "Next")) {
				if (animalSelectionIndex <= 4) {
					animalSelectionIndex ++;
					saveAnimalSelectionIndex (animalSelectionIndex);
				}
			} else if (GUI.Button(new Rect(centerRight.x - buttonWidth , centerMiddle.y + 50, buttonWidth, buttonHeight), "Prev")) {
				if (animalSelectionIndex > 0) {
					animalSelectionIndex --;
					saveAnimalSelectionIndex (animalSelectionIndex);
				}
			} else if (GUI.Button(new Rect(centerRight.x - buttonWidth , centerMiddle.y + 100, buttonWidth, buttonHeight), "Store")) {
				Application.LoadLevel("ARStore");
			}
		}
		// The second skin styles the score and coin labels.
		GUI.skin = menuSkin2;
        GUI.skin.button.fontSize = (int)(32 * screenWMultiplyer);
		GUI.skin.label.fontSize = (int)(32 * screenWMultiplyer);
		
        // At 960x640 with ratios of 1, the score label starts at x about 546.7 (960 − 213.3 − 100
        // − 100) and y 550 (640 − 80 − 10).
        GUI.Label(new Rect(centerRight.x - buttonWidth - borderPadding -100, bottomLeft.y - (button2Height * 2) - 10, button2Width, button2Height), screenScore);
		
		GUI.skin.label.fontSize = (int)(52 * screenWMultiplyer);
		// The logo's transform position is read as a fraction of the screen, as GUITexture
		// placement uses. The y is flipped with 1 − y because GUI rects count from the top.
		// Example: a logo at (0.1, 0.9) with an 80x80 inset on 960x640 puts the label at x 96 + 40
		// + 5 = 141 and y 64 − 40 = 24, just right of the logo.
		GUI.Label(new Rect((goldCoinLogo.transform.position.x * Screen.width) + (goldCoinLogo.GetComponent<GUITexture>().pixelInset.width/2) + 5, ((1 - goldCoinLogo.transform.position.y) * Screen.height) - (goldCoinLogo.GetComponent<GUITexture>().pixelInset.height/2), button2Width, 100), getGoldCoins().ToString());
		// The trailing +Screen.width/2 − Screen.width/2 cancels, leaving a window half the screen
		// in each direction. With integer division at 960x640 it is (240, 53, 480, 320), and both
		// dialogs use it.
		Rect window = new Rect (Screen.width/2 - (Screen.width/2)/2 + Screen.width/2 - Screen.width/2,Screen.height/3 - (Screen.height/2)/2, Screen.width/2,Screen.height/2);
		// Dialog buttons are a quarter of the window in each direction: at 960x640 they are
		// 120x80, with No at (300, 253) and the right-hand button at (540, 253).
		float buttonPadding = window.width/4;
		float buttonPadding2 = window.height/4;
		// The rating dialog takes priority. The purchase dialog below and the taps in Update wait
		// while Manager reports that it should be shown.
		if (Singleton<Manager>.Instance.showRatingRequest()) {
				GUI.Box(window, ratingMessage);
		      	// No ends the rating request through Manager, just as Ok does after opening the
		      	// page.
		      	if( GUI.Button(new Rect(window.x + buttonPadding/2, window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "No")) {
					Singleton<Manager>.Instance.setDisplayedRatingRequest (DisplayedRatingRequest.Yes);
	      		}
			// The && short-circuits, so only the right-hand button matching the current stage is
			// drawn. Yes only advances the text to the second stage.
			if (ratingMessage.Equals ("Do you like playing Animal Rampage?") && GUI.Button(new Rect(window.x + window.width - buttonPadding - (buttonPadding/2), window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "Yes")) {
				ratingMessage = "Awesome! Please show your support by rating Animal Rampage";
			} else if (ratingMessage.Equals ("Awesome! Please show your support by rating Animal Rampage") && GUI.Button(new Rect(window.x + window.width - buttonPadding - (buttonPadding/2), window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "Ok")) {
				// Opens the address Manager returns for the app, then records that the request has
				// been shown.
				Application.OpenURL(Singleton<Manager>.Instance.getAndroidAppId ());
				Singleton<Manager>.Instance.setDisplayedRatingRequest (DisplayedRatingRequest.Yes);
			} 
		}
		// The purchase dialog stays up across calls until one of its buttons clears wantToPurchase
		// or the scene changes.
		if (!Singleton<Manager>.Instance.showRatingRequest() && wantToPurchase != string.Empty) {
			print ("wantToPurchase");
			// Each animal name maps to its price; price stays 0 for any other name.
			int price = 0;
			if (wantToPurchase == "stag") {
				price = 750;
			} else if (wantToPurchase == "lion") {
				price = 500;
			} else if (wantToPurchase == "bear") {
				price = 1000;
			} else if (wantToPurchase == "crocodile") {
				price = 2000;
			} else if (wantToPurchase == "rabbit") {
				price = 3000;
			} else if (wantToPurchase == "trex") {
				price = 8000;
			} else if (wantToPurchase == "gorilla") {
				price = 6000;
			}
			// An equal balance is enough, so 1000 coins can buy the bear.
			if (getGoldCoins() >= price) {
				GUI.Box(window, "Are you sure you want to use your gold coins to get the " + wantToPurchase + "?");
		      	if( GUI.Button(new Rect(window.x + buttonPadding/2, window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "No")) {
					print ("No");
					wantToPurchase = string.Empty;
	      		}
				// Yes writes the unlock flag, then deducts the price from the balance read at that
				// moment: 1200 coins spent on the bear leaves 200. Clearing wantToPurchase closes
				// the dialog, and the next OnGUI call reads the new flag and hides the lock.
				if(GUI.Button(new Rect(window.x + window.width - buttonPadding - (buttonPadding/2), window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "Yes")) {
					print ("Yes");
					if (wantToPurchase == "stag") {
						purchaseStag ();
					} else if (wantToPurchase == "lion") {
						purchaseLion ();
					} else if (wantToPurchase == "bear") {
						purchaseBear ();
					} else if (wantToPurchase == "crocodile") {
						purchaseCrocodile ();
					} else if (wantToPurchase == "rabbit") {
						purchaseRabbit ();
					} else if (wantToPurchase == "trex") {
						purchaseTrex ();
					} else if (wantToPurchase == "gorilla") {
						purchaseGorilla ();
					}
					int newCoinValue = getGoldCoins() - price;
					saveGoldCoins(newCoinValue);
					wantToPurchase = string.Empty;
				}
			} else {
				// The shortfall is the price minus the balance: 600 coins against the stag's 750
				// shows "You need 150 more".
				int priceNotet = price - getGoldCoins();
				GUI.Box(window, "You need " + priceNotet + " more gold coins. Visit the gold coin store?");
		      	if( GUI.Button(new Rect(window.x + buttonPadding/2, window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "No")) {
					print ("No");
					wantToPurchase = string.Empty;
	      		}
				// Yes leaves for the store scene without clearing wantToPurchase.
				if(GUI.Button(new Rect(window.x + window.width - buttonPadding - (buttonPadding/2), window.y + (window.height - buttonPadding2 - (buttonPadding2/2)), buttonPadding, buttonPadding2), "Yes")) {
					print ("Yes");
					Application.LoadLevel("ARStore");
				}
			}
		}
    }
	
    /// <summary>
    /// Each choose method records the animal type on the Manager singleton for the scenes that
    /// follow, sets state to 1 and loads ARLevelSelect. OnGUI buttons and Update taps call them
    /// only for unlocked animals, or for the wolf.
    /// </summary>
    public void chooseLion()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Lion;
		print ("chosen Animal: Lion");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseWolf()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Wolf;
		print ("chosen Animal: Wolf");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseStag()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Stag;
		print ("chosen Animal: Stag");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseBear()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Bear;
		print ("chosen Animal: Bear");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseCrocodile()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Crocodile;
		print ("chosen Animal: Crocodile");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseTrex()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.TRex;
		print ("chosen Animal: Trex");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseGorilla()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Gorilla;
		print ("chosen Animal: Gorilla");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    public void chooseRabbit()
    {
		Singleton<Manager>.Instance.chosenAnimal = AnimalTypes.Rabbit;
		print ("chosen Animal: Rabbit");
		state = 1;
		Application.LoadLevel("ARLevelSelect");
    }
	
    /// <summary>
    /// The ratios are computed before the logo insets that are scaled by them. The animal objects
    /// found at the end are read by every OnGUI call.
    /// </summary>
    public void Start()
    {
		wantToPurchase = string.Empty;
		ratingMessage = "Do you like playing Animal Rampage?";
		// Reference resolution that the layout numbers in OnGUI are written for.
		float targetWidth = 960;
		float targetHeight = 640;
		screenWMultiplyer = Screen.width/targetWidth;
		screenHMultiplyer = Screen.height/targetHeight;
		leftArrow = GameObject.Find("LeftArrow");
		rightArrow = GameObject.Find("RightArrow");
		goldCoinLock500 = GameObject.Find("GoldCoinLock500");
		goldCoinLock750 = GameObject.Find("GoldCoinLock750");
		goldCoinLock1000 = GameObject.Find("GoldCoinLock1000");
		goldCoinLock2000 = GameObject.Find("GoldCoinLock2000");
		goldCoinLock3000 = GameObject.Find("GoldCoinLock3000");
		goldCoinLock6000 = GameObject.Find("GoldCoinLock6000");
		goldCoinLock8000 = GameObject.Find("GoldCoinLock8000");
		goldCoinLogo = GameObject.Find("GoldCoinLogo");
		// Each logo's pixel inset is scaled by the width ratio in both directions, keeping its
		// proportions, then offset by half its size so it is centred on its transform position. A
		// 100x100 inset at ratio 2 becomes 200x200 at (−100, −100).
		Rect inset = goldCoinLogo.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width * screenWMultiplyer;
		inset.height = inset.height * screenWMultiplyer;
		inset.x = -inset.width/2;
		inset.y = -inset.height/2;
		goldCoinLogo.GetComponent<GUITexture>().pixelInset = inset;
		creditsLogo = GameObject.Find("CreditsLogo");
		inset = creditsLogo.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width * screenWMultiplyer;
		inset.height = inset.height * screenWMultiplyer;
		inset.x = -inset.width/2;
		inset.y = -inset.height/2;
		creditsLogo.GetComponent<GUITexture>().pixelInset = inset;
		gameCenterLogo = GameObject.Find("GameCenterLogo");
		inset = gameCenterLogo.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width * screenWMultiplyer;
		inset.height = inset.height * screenWMultiplyer;
		inset.x = -inset.width/2;
		inset.y = -inset.height/2;
		gameCenterLogo.GetComponent<GUITexture>().pixelInset = inset;
		storeLogo = GameObject.Find("StoreLogo");
		inset = storeLogo.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width * screenWMultiplyer;
		inset.height = inset.height * screenWMultiplyer;
		inset.x = -inset.width/2;
		inset.y = -inset.height/2;
		storeLogo.GetComponent<GUITexture>().pixelInset = inset;
		animalRampageLogo = GameObject.Find("AnimalRampageLogo");
		inset = animalRampageLogo.GetComponent<GUITexture>().pixelInset;
		inset.width = inset.width * screenWMultiplyer;
		inset.height = inset.height * screenWMultiplyer;
		inset.x = -inset.width/2;
		inset.y = -inset.height/2;
		animalRampageLogo.GetComponent<GUITexture>().pixelInset = inset;
		// Restores the saved row position, which is 0 if none was saved.
		animalSelectionIndex = getAnimalSelectionIndex ();
		playerSavedScore = 0;
		screenScore = "High Score: " + getScore();
		// Writes the key explicitly when it reads 0. A stored nonzero score is left untouched.
		if (getPlayerScore () == 0) {
        	setPlayerScore(0);
		}
        // The fields are zeroed, then reloaded from the stored flags.
        purchasedLion = 0;
		purchasedStag = 0;
		purchasedBear = 0;
		purchasedCrocodile = 0;
		purchasedTrex = 0;
		purchasedGorilla = 0;
        getPurchaseLion();
		getPurchaseStag();
		getPurchaseBear();
		getPurchaseCrocodile();
		getPurchaseTrex();
		getPurchaseGorilla();
		showedAdd = 0;
		state = 0;
		// Looking the animals up by name replaces whatever was assigned to these public fields in
		// the inspector.
		lion = GameObject.Find("Lion");
		wolf = GameObject.Find("Wolf");
		stag = GameObject.Find("Stag");
		bear = GameObject.Find("Bear");
		crocodile = GameObject.Find("Crocodile");
		trex = GameObject.Find("Trex");
		gorilla = GameObject.Find("Gorilla");
		rabbit = GameObject.Find("Rabbit");
    }
	
    /// <summary>
    /// Taps are handled only while no dialog is on screen, so a tap behind a dialog cannot choose
    /// or buy.
    /// </summary>
    public void Update()
    {
		if (!Singleton<Manager>.Instance.showRatingRequest() && wantToPurchase == string.Empty) {
			// Only a single finger in its first frame of contact counts; other touch counts are
			// ignored.
			if (Input.touchCount == 1) {
				Touch touchPos = Input.touches[0];
				if (touchPos.phase == TouchPhase.Began) {
					print ("tap");
					// The logos are hit-tested in screen pixels through their GUITexture rects.
					// The raycast below still runs for the same tap.
					if (creditsLogo.GetComponent<GUITexture>().GetScreenRect().Contains(touchPos.position)) {
						print ("chosen Button: Credits");
						Application.LoadLevel("Credits");
					} else if (storeLogo.GetComponent<GUITexture>().GetScreenRect().Contains(touchPos.position)) {
						print ("chosen Button: Logo");
						Application.LoadLevel("ARStore");
					}
					
					ray = Camera.main.ScreenPointToRay(touchPos.position);
					// Colliders are matched by GameObject name, so each case string must equal the
					// object's name in the scene. A model and its lock marker lead to the same
					// result.
					if(Physics.Raycast(ray, out hit)) {
						print ("hit something");
						print("tap tag:" + hit.collider.name);
							switch (hit.collider.name) {
							// The wolf needs no unlock.
							case "Wolf":
								chooseWolf();
								break;
							case "Lion":
								if (purchasedLion == 1) {
									chooseLion();
								} else {
									wantToPurchase = "lion";
								}
								break;
							case "GoldCoinLock500":
								if (purchasedLion == 1) {
									chooseLion();
								} else {
									wantToPurchase = "lion";
								}
								break;
							case "Stag":
							if (purchasedStag == 1) {
								chooseStag();
							} else {
								wantToPurchase = "stag";
							}
							break;
							case "GoldCoinLock750":
								if (purchasedStag == 1) {
								chooseStag();
							} else {
								wantToPurchase = "stag";
							}
							break;
							case "Bear":
							if (purchasedBear == 1) {
								chooseBear();
							} else {
								wantToPurchase = "bear";
							}
							break;
							case "GoldCoinLock1000":
								if (purchasedBear == 1) {
								chooseBear();
							} else {
								wantToPurchase = "bear";
							}
							break;
							case "Crocodile":
							if (purchasedCrocodile == 1) {
								chooseCrocodile();
							} else {
								wantToPurchase = "crocodile";
							}
							break;
							case "GoldCoinLock2000":
								if (purchasedCrocodile == 1) {
								chooseCrocodile();
							} else {
								wantToPurchase = "crocodile";
							}
							break;
							case "Trex":
							if (purchasedTrex == 1) {
								chooseTrex();
							} else {
								wantToPurchase = "trex";
							}
							break;
							case "GoldCoinLock8000":
								if (purchasedTrex == 1) {
								chooseTrex();
							} else {
								wantToPurchase = "trex";
							}
							break;
							case "Rabbit":
							if (purchasedRabbit == 1) {
								chooseRabbit();
							} else {
								wantToPurchase = "rabbit";
							}
							break;
							case "GoldCoinLock3000":
								if (purchasedRabbit == 1) {
								chooseRabbit();
							} else {
								wantToPurchase = "rabbit";
							}
							break;
							case "Gorilla":
							if (purchasedGorilla == 1) {
								chooseGorilla();
							} else {
								wantToPurchase = "gorilla";
							}
							break;
							case "GoldCoinLock6000":
							if (purchasedGorilla == 1) {
								chooseGorilla();
							} else {
								wantToPurchase = "gorilla";
							}
							break;
							// Uses the same bounds as the Prev and Next buttons in OnGUI, keeping
							// the index between 0 and 5.
							case "LeftArrow":
								if (animalSelectionIndex > 0) {
									animalSelectionIndex --;
									saveAnimalSelectionIndex (animalSelectionIndex);
								}
							break;
							case "RightArrow":
								if (animalSelectionIndex  <= 4) {
									animalSelectionIndex ++;
									saveAnimalSelectionIndex (animalSelectionIndex);
								}
							break;
						}
					}
				}
			}
		}
    }
}
