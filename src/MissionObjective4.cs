/*
 * Runs one level's mission flow: Start picks the saved mission, shows its objective and sets up
 * the ad SDKs; ClickBegin fades the camera and calls Reload, which switches to the first-person
 * camera and starts a 120 second countdown. Update counts down while MissionStatus is 0 and the
 * game is unpaused, and each frame counts objects tagged "Fish" and "crow" to decide when to show
 * the game over panel. The button handlers pause, resume, retry or advance by respawning the
 * mission prefab and sliding panels between y 0 (shown) and y 1200 (hidden). MissionStatus and
 * timeDuration are static, so every instance shares them.
 */
using UnityEngine;
using UnityEngine.UI; 		//  UI Text
using ChartboostSDK;

public class MissionObjective4  : MonoBehaviour {

		public string[] MissionObjectiveText;
		/// <summary>
		/// 0 while a mission runs, 2 once the timer runs out; Update also treats 1 as success,
		/// though nothing in this class assigns 1.
		/// </summary>
		public static int MissionStatus;

		public GameObject canvas_objective;
		public GameObject Itween_objective;
		public GameObject River1;
		public GameObject Position1;
		public GameObject FPSCamera1;
		public GameObject GameOver_Panel;
		public GameObject[] Missions;
		public GameObject[] MissionsPrefebs;
		public GameObject MissionParent;
	  	public GameObject GamePause_Panel;
		private GameObject MyClone; 
		public GameObject Slider_Panel;
		public Button btnNext;
		public Button btnRetry;
		public Image PanelFalied;
		public Image PanelComplete;
		public Text MoneyEarnText;
		private int CrowTotal;
		private int FishTotal;
		private int CurrentMission;
		private int UserMoney;
		private Text txt_Objective;
		private GameObject intro;
		private GameObject Killer;
        private float startTime;
        /// <summary>
        /// Seconds left on the mission clock; Reload sets it to 120 and the retry, restart and next
        /// handlers set it to 100.
        /// </summary>
        public static float timeDuration = 60f;
		/// <summary>
		/// Stops the countdown in Update; it stays true from Start until Reload, and while the
		/// pause panel is up.
		/// </summary>
		private bool IsPaused;
		public GameObject Timer_Panel;
		public Text TimerText;           // TimerPanel Text 
		public Text MoneyTotalText;


	/// <summary>
	/// Assigns the app and zone IDs that Start passes to AdColony.Configure and that ClickNext and
	/// ClickRetry use to look for a video.
	/// </summary>
	public void ConfigureZoneString()
	{
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneString = "YOUR_ADCOLONY_ZONE_ID";
	}






	void Start ()   			// This is called when your game begins
		{

		// Must run before AdColony.Configure below so that call gets these IDs.
		ConfigureZoneString();


		// This should be called ASAP in your application life, even before ad offers request
		Chartboost.cacheInterstitial(CBLocation.Default);


		AdColony.Configure( appVersion, appId, zoneString);


		//AdColony

		AdColony.OnVideoFinished = OnVideoFinished;
												
		// The mission starts paused with status 0, so no time counts down before the player
		// presses Begin.
		MissionStatus = 0;
		IsPaused = true;
		MissionObjectiveText = new string[20]; 

		intro = GameObject.Find("CameraIntro").gameObject;
		Killer = GameObject.Find("ContractKiller").gameObject;

		Position1.SetActive(false);
		Timer_Panel.SetActive(false);
		Slider_Panel.SetActive(false);

		MissionObjectiveText[0] =  "Kill 1 Blue Fish in 2 Minutes.";
		MissionObjectiveText[1] =  "Kill 2 Blue Fish in 2 Minutes.";
		MissionObjectiveText[2] =  "Kill 3 Blue Fish in 2 Minutes.";
		MissionObjectiveText[3] =  "Kill 4 Red & Blue Fish in 2 Minutes.";
		MissionObjectiveText[4] =  "Kill 3 Gold Fish in 2 Minutes.";
		MissionObjectiveText[5] =  "Kill 3 Gold Fish in 2 Minutes.";
		MissionObjectiveText[6] =  "Kill 4 Blue Angry Fish in 2 Minutes.";
		MissionObjectiveText[7] =  "Kill 1 Duck in 2 Minutes.";
		MissionObjectiveText[8] =  "Kill 2 Duck  in 2 Minutes.";
		MissionObjectiveText[9] =  "Kill 3 Fish & 1 duck in 2 Minutes.";

		MissionObjectiveText[10] =  "Kill 1 Crow by [Shoot On Cheast] in 2 Minutes.";
		MissionObjectiveText[11] =  "Kill 2 Crow by [Shoot On Cheast] in 2 Minutes.";

		// The saved index picks the active mission object and its objective text, so it must be
		// valid for both Missions and MissionObjectiveText.
		CurrentMission = PlayerPrefs.GetInt("CurrentMission_4");
		UserMoney = PlayerPrefs.GetInt("UserPoints");

		if (UserMoney > 0) {
			
			MoneyTotalText.text = UserMoney.ToString();
			
		} else {
			
			MoneyTotalText.text = "00";
			
		} 

		for(int i=0;i<Missions.Length;i++)
		{
			if(CurrentMission == i)
			{
				Missions[i].SetActive(true);
			}else
			{
				Missions[i].SetActive(false);
			}
		}

		// The first Text found under the objective canvas, in hierarchy order, gets the objective
		// string.
		Text[] lbl_objective = canvas_objective.GetComponentsInChildren<Text>();
		lbl_objective[0].text = MissionObjectiveText[CurrentMission];

		// Slides the objective panel to y 0 after 8 seconds, once the intro has had time to play.
		iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f,"time", 2f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",8f));
	
		audio.PlayDelayed(3);      // Delay audio 
  	
	}



	private void OnVideoFinished(bool ad_was_shown){
		Debug.Log("On Video Finished");
	}


	void Update()
	{
		if(Input.GetKey(KeyCode.Escape))
		{
			Application.LoadLevel(1);
		}

		

		if (MissionStatus == 0 && !IsPaused)
		    {
				
				// Example: at 1.4 seconds with a 0.5 second frame, the clock drops to 0.9, shows
				// (int)0.9 = 0, and the check below sets status 2.
				if (timeDuration > 0){

					timeDuration -= Time.deltaTime;
					
					// This formats the seconds into a minutes:seconds format.
					
					TimerText.text = TimerFormat.FormatTime((int)timeDuration);
					
				}

				if(timeDuration<1)
				{

						MissionStatus = 2;
				
				}



		    }



		// Mission targets are found by tag every frame; once both counts reach zero the mission is
		// treated as finished.
		FishTotal = GameObject.FindGameObjectsWithTag("Fish").Length;
		CrowTotal = GameObject.FindGameObjectsWithTag("crow").Length;

		if (FishTotal == 0 && CrowTotal == 0) {
			
			// Switches back to the intro camera and shows the objective for the saved mission
			// index.
			Position1.SetActive(false);
			intro.SetActive(true);
			Killer.SetActive(true);
			FPSCamera1.SetActive(false);

			CurrentMission = PlayerPrefs.GetInt("CurrentMission_4");
			
			Text[] lbl_objective = canvas_objective.GetComponentsInChildren<Text>();
			lbl_objective[0].text = MissionObjectiveText[CurrentMission];

			for(int i=0;i<Missions.Length;i++)
			{
				if(CurrentMission == i)
				{
					Missions[i].SetActive(true);
				}else
				{
					Missions[i].SetActive(false);
				}
			}

		
			// The panel rests at y 1200 while hidden, so this is true only until it reaches y 0,
			// which stops the slide and sound from being restarted after it has arrived.
			if(GameOver_Panel.transform.position.y > 0)
			{

				audio.PlayDelayed(1);
				iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 0f,"time", 1f,"easeType", "easeInOutExpo",
					"loopType", "none","delay",0.1f));

				if (MissionStatus == 1)
				{
					MoneyEarnText.text = "100";
					
					btnNext.gameObject.SetActive(true);
					btnRetry.gameObject.SetActive(false);
					
					PanelFalied.gameObject.SetActive(false);
					PanelComplete.gameObject.SetActive(true);
					
					Timer_Panel.SetActive(false);
					Slider_Panel.SetActive(false);
					
				}
				else if(MissionStatus == 2)
					
				{
					MoneyEarnText.text = "00";
					
					btnNext.gameObject.SetActive(false);
					btnRetry.gameObject.SetActive(true);
					
					PanelFalied.gameObject.SetActive(true);
					PanelComplete.gameObject.SetActive(false);
					
					Timer_Panel.SetActive(false);
					Slider_Panel.SetActive(false);
					
				}


			}
		


		}else if(MissionStatus == 2)
		{

			if(GameOver_Panel.transform.position.y > 0)
			{
				
			iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 0f,"time", 1f,"easeType", "easeInOutExpo",
				"loopType", "none","delay",0.1f));
			audio.PlayDelayed(1);
			
			}


			
			MoneyEarnText.text = "00";
			
			btnNext.gameObject.SetActive(false);
			btnRetry.gameObject.SetActive(true);
			
			PanelFalied.gameObject.SetActive(true);
			PanelComplete.gameObject.SetActive(false);
			
			Timer_Panel.SetActive(false);
			Slider_Panel.SetActive(false);

			Position1.SetActive(false);
			intro.SetActive(true);
			Killer.SetActive(true);
			FPSCamera1.SetActive(false);
		}


	}


	/// <summary>
	/// Slides the objective panel away and fades the camera; Reload runs when the fade ends.
	/// </summary>
	public void ClickBegin()
	{
		
		iTween.MoveTo(Itween_objective, iTween.Hash("y", 1200f,"time", 0.5f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0f));
	iTween.CameraFadeAdd();

	iTween.CameraFadeTo(iTween.Hash("amount", 0.5f, "delay", 0f,
		                                "onComplete", "Reload",
		                                "onCompleteTarget", gameObject));

	}

	/// <summary>
	/// Called by name through iTween's onComplete; it removes the fade, starts the 120 second clock
	/// and unpauses.
	/// </summary>
	void Reload()
	{
		iTween.CameraFadeDestroy();
		intro.SetActive(false);
		Killer.SetActive(false);

		Timer_Panel.SetActive(true);
		
		timeDuration = 120f;

		Position1.SetActive(true);
		River1.SetActive(true);
		FPSCamera1.SetActive(true);
		UserMoney = PlayerPrefs.GetInt("UserPoints");
		
		if (UserMoney > 0) {
			
			MoneyTotalText.text = UserMoney.ToString();
			
		} else {
			
			MoneyTotalText.text = "00";
			
		} 
		
		
		MissionStatus = 0;
		IsPaused = false;
		
		
		audio.Stop();
	}

	/// <summary>
	/// Stops the countdown and hides the timer while the pause panel slides in.
	/// </summary>
	public void ClickPause()
	{
		Chartboost.showInterstitial(CBLocation.Default);

		iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 0f,"time", 1f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0.1f));

		Timer_Panel.SetActive(false);

		IsPaused = true;
	}


	public void ClickResume()
	{
		
		iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 1200f,"time", 1f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0.1f));
				
		Timer_Panel.SetActive(true);
		IsPaused = false;
	}

	/// <summary>
	/// Rebuilds the current mission from its prefab so killed targets come back, then shows the
	/// objective again with the clock paused.
	/// </summary>
	public void ClickReStart()
	{
		
		iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 1200f,"time", 1f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0.1f));

		Timer_Panel.SetActive(false);
		IsPaused = true;

		CurrentMission = PlayerPrefs.GetInt("CurrentMission_4");

			// Copies made by earlier retries carry the "Retry" tag; removing them first keeps only
			// one live copy of the mission.
			GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
			
			if (retryCopies != null)
			{
				foreach (GameObject copy in retryCopies)
				{
					copy.SetActive(false);
					Destroy(copy);
				}
			}

			// The new copy is placed at the scene mission's position under MissionParent, and the
			// scene object is hidden so only the copy's targets are counted.
			MyClone = Instantiate(MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
			MyClone.transform.parent = MissionParent.transform;
			// The tag lets the next retry or restart find and remove this copy.
			MyClone.tag = "Retry";
			MyClone.SetActive(true);
			Missions[CurrentMission].SetActive(false);


		Text[] lbl_objective = canvas_objective.GetComponentsInChildren<Text>();
		lbl_objective[0].text = MissionObjectiveText[CurrentMission];

		iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f,"time", 2f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",1f));
		
		MissionStatus = 0;

		// IsPaused stays true, so this value does not count down until Begin runs Reload, which
		// sets the clock to 120.
		timeDuration = 100f;

	}

	/// <summary>
	/// Shows an AdColony video if one is ready for the zone, otherwise a Chartboost interstitial,
	/// then shows the objective for the saved mission index.
	/// </summary>
	public void ClickNext()
	{
		if (AdColony.IsVideoAvailable (zoneString))
			AdColony.ShowVideoAd (zoneString);
		else {
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);

		}


		// Reads the saved index again, so whatever value is stored at this point chooses the
		// objective text.
		CurrentMission = PlayerPrefs.GetInt("CurrentMission_4");
		Text[] lbl_objective = canvas_objective.GetComponentsInChildren<Text>();
		lbl_objective[0].text = MissionObjectiveText[CurrentMission];

		iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 1200f,"time", 0.75f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0f));

		iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f,"time", 2f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",1f));
		
		MissionStatus = 0;
		timeDuration = 100f;
		// Keeps the clock stopped until the player presses Begin again.
		IsPaused = true;
	}

	/// <summary>
	/// Same ad choice as ClickNext, then respawns the mission from its prefab as ClickReStart does
	/// and hides the game over panel.
	/// </summary>
	public void ClickRetry()
	{

		if (AdColony.IsVideoAvailable (zoneString))
			AdColony.ShowVideoAd (zoneString);
		else {
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);

		}

		CurrentMission 	= PlayerPrefs.GetInt("CurrentMission_4");

			GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
			
			if (retryCopies != null)
			{
				foreach (GameObject copy in retryCopies)
				{
					copy.SetActive(false);
					Destroy(copy);
				}
			}
			

			MyClone = Instantiate(MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
			MyClone.transform.parent = MissionParent.transform;
			MyClone.tag = "Retry";
			MyClone.SetActive(true);
			Missions[CurrentMission].SetActive(false);

		Text[] lbl_objective = canvas_objective.GetComponentsInChildren<Text>();
		lbl_objective[0].text = MissionObjectiveText[CurrentMission];

		iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 1200f,"time", 0.75f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",0f));

		iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f,"time", 2f,"easeType", "easeInOutExpo",
			"loopType", "none","delay",1f));
		
		MissionStatus = 0;
		timeDuration = 100f;  
		IsPaused = true;    
		
	}
	
	public void ClickMainMenu()
	{
		
		audio.Stop();
		
		// Stops this scene's audio and loads the scene at build index 0.
		Application.LoadLevel(0);		
	}



	/// <summary>
	/// Passed to AdColony.Configure in Start together with appId and zoneString.
	/// </summary>
	public string appVersion = "1.0";
	public string appId = "YOUR_ADCOLONY_APP_ID"; // change this to your application id string
	public string zoneString = "YOUR_ADCOLONY_ZONE_ID"; // change this to be one of the zone id strings.

	

	string offerwallCallbackString = "-";
	string isDirectToMarketReadyString = "-";
	string isStickeeShowingString = "-";
	string isStickeeShowingOffersString = "-";
	
	string eventStringInterstitial = "-";
	string eventStringStickeez = "-";
	string eventStringDTM = "-";
	
	float fadeRate = 0.5f;


}
