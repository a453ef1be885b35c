/*
 * Keeps game-wide settings and uses PlayerPrefs to store a gold coin count, a play count and
 * whether a rating request has been shown. The constructor calls setDefaults, which picks the
 * control scheme by platform and loads the play count and rating flag from storage.
 * incrementGamePlayCount and setDisplayedRatingRequest update their field and write it back.
 * showRatingRequest reads both fields to decide whether to prompt.
 */
using UnityEngine;

public class Manager : Singleton<Manager> {
	public AnimalTypes chosenAnimal;
	public ControlSettings controlSetting;
	public Level levelToLoad;
	public StartHighCoinCount startHighCoinsCount;
	public DisplayedRatingRequest displayedRatingRequest;
	private int gamePlayCount;
	
	private int showRatingGameCount = 5;

	private string appId = "itms-apps://itunes.apple.com/app/idYOUR_APP_ID";
	
	private string androidAppId = "market://details?id=YOUR_PACKAGE_ID";
	
	protected Manager() {
		setDefaults();
	}
	
	public void setDefaults() {
		startHighCoinsCount = StartHighCoinCount.No;
		// Only the macOS editor gets Web controls; every other platform, including other editors,
		// gets Mobile.
		if(UnityEngine.Application.platform == UnityEngine.RuntimePlatform.OSXEditor) {
			controlSetting = ControlSettings.Web;
		}
		else {
			controlSetting = ControlSettings.Mobile;
		}
		// PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts counting from 0.
		gamePlayCount = getPersistedGamePlayCount();
		Debug.Log("gamePlayCount:"+gamePlayCount);
		
		displayedRatingRequest = getPersistDisplayedRatingRequest();
		Debug.Log("displayedRatingRequst:"+displayedRatingRequest);
	}

	
	public string getAppId() {
		return appId;
	}
	
	public string getAndroidAppId() {
		return androidAppId;
	}
	
	public int getGoldCoins() {
		return PlayerPrefs.GetInt("goldCoinsCount");
	}
	
	public void persistGoldCoins(int coinsCount) {
		PlayerPrefs.SetInt("goldCoinsCount", coinsCount);
	}
	
	public void incrementGamePlayCount() {
		gamePlayCount++;
		persistGamePlayCount(gamePlayCount);
	}
	
	public int getGamePlayCount() {
		return gamePlayCount;
	}
	
	/// <summary>
	/// This changes only the in-memory count and does not persist it, unlike
	/// incrementGamePlayCount.
	/// </summary>
	public void setGamePlayCount(int inCount) {
		gamePlayCount = inCount;
	}
	
	private void persistGamePlayCount(int inCount) {
		PlayerPrefs.SetInt("GamePlayCount",inCount);
	}
	
	private int getPersistedGamePlayCount() {
		return PlayerPrefs.GetInt("GamePlayCount");
	}

	public void setDisplayedRatingRequest(DisplayedRatingRequest inDisplayedRatingRequest) {
		displayedRatingRequest = inDisplayedRatingRequest;
		persistDisplayedRatingRequest(displayedRatingRequest);
	}
	
	private void persistDisplayedRatingRequest(DisplayedRatingRequest inDisplayedRatingRequest) {
		if(inDisplayedRatingRequest==DisplayedRatingRequest.No) {
			PlayerPrefs.SetString("DisplayedRatingRequest","No");
		}
		else
		{
			PlayerPrefs.SetString("DisplayedRatingRequest","Yes");
		}
		Debug.Log("inDisplayedRatingRequest.ToString():"+inDisplayedRatingRequest.ToString());
	}
	
	/// <summary>
	/// Any stored value other than exactly "Yes", including a missing key, reads as No.
	/// </summary>
	private DisplayedRatingRequest getPersistDisplayedRatingRequest() {
		string displayedRatingRequestString = PlayerPrefs.GetString("DisplayedRatingRequest");
		if(displayedRatingRequestString.Equals("Yes")) {
			return DisplayedRatingRequest.Yes;
		}
		return DisplayedRatingRequest.No;
	}
	
	/// <summary>
	/// With showRatingGameCount at 5, the first qualifying count is 6, and only while no request
	/// has been shown.
	/// </summary>
	public bool showRatingRequest() {
		if(displayedRatingRequest == DisplayedRatingRequest.No && getGamePlayCount() > showRatingGameCount) {
			return true;
		}
		return false;
	}
}
