using UnityEngine;

namespace AnimalRampage
{
	public class GooglePlayGUIManagerAnimalRampage : MonoBehaviour
	{

        private GameObject gameCenterLogo;

		void Awake()
		{
			// Platform must be activated in Awake so the Social calls in Start go to Google Play
			// Games.
			GooglePlayGames.PlayGamesPlatform.DebugLogEnabled = true;
			// Activate the Google Play Games platform
			GooglePlayGames.PlayGamesPlatform.Activate();
		}

		void Start()
		{
			print("+++++++++++++++++++++GooglePlayGUIManagerAnimalRampage");
            
            // Login
			Social.localUser.Authenticate( ( bool success ) => {

				// Posts the stored high score once signed in; a report without sign-in would fail.
				if (!success) {
					return;
				}
				int currentScore = getScore();

				// Post Scores
				Social.ReportScore( currentScore	, "YOUR_LEADERBOARD_ID" , ( bool reported ) => {
					
					print("+++++++++In report Score");
				} );
			} );

			


		}

        void saveScore(int Score)
        {
            PlayerPrefs.SetInt("HighScore", Score);
        }

        int getScore()
        {
            // Returns 0 when no high score has been saved.
            return PlayerPrefs.GetInt("HighScore");
        }



        void Update() {


            // Looks the logo up each frame until found, since it can appear after this object.
            if (gameCenterLogo == null)
            {
                gameCenterLogo = GameObject.Find("GameCenterLogo");
            }   

            // Check to make sure there is only one touch
            if (Input.touchCount == 1) {

                // Get the single touch
                Touch theTouch = Input.touches[0];

                // Check the phase of the touch
                if (theTouch.phase == TouchPhase.Began) {
                    print ("tap"); 
                    
                    // Fails if the logo was not found or has no GUITexture.
                    if(gameCenterLogo.GetComponent<GUITexture>().GetScreenRect().Contains(theTouch.position)) {
                        print ("Google Play Button"); 

                        Social.ShowLeaderboardUI();


                    }
                } // end if
            }  // end of if
        }
    }
}
