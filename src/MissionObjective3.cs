/*
 * Runs a second set of timed missions with one player position and camera and its own saved index.
 * Start shows the saved mission's objective and object. ClickBegin fades the camera and calls
 * Reload, which hides Ground, sets the time limit and lowers Plane_ for later missions. Update
 * counts down the static timeDuration while MissionStatus is 0 and the run is unpaused, and marks
 * a fail under two seconds. It ends the mission once no active Fish- or crow-tagged object
 * remains. Restart and retry rebuild the mission from a Retry-tagged prefab copy, and next and
 * retry show an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class MissionObjective3 : MonoBehaviour {



	public string[] MissionObjectiveText;

	/// <summary>
	/// 0 while playing and 2 after a timeout. Update reads 1 as a pass, which this class never
	/// writes. The field is static and separate from MissionObjective2's field of the same name.
	/// </summary>
	public static int MissionStatus;


	public GameObject canvas_objective;
	public GameObject Itween_objective;

	public GameObject Position;

	/// <summary>
	/// Reload lowers Plane_ for missions above 4 and hides Ground for every mission.
	/// </summary>
	public GameObject Plane_;
	public GameObject Ground;

	public GameObject FPSCamera;

	public GameObject GameOver_Panel;

	public GameObject[] Missions;
	public GameObject[] MissionsPrefebs;

	public GameObject MissionParent;

	public GameObject GamePause_Panel;
	GameObject MyClone;

	public GameObject Slider_Panel;

	public Button btnNext;
	public Button btnRetry;

	public Image PanelFalied,PanelComplete;

	public Text MoneyEarnText;


	int FishTotal;
	/// <summary>
	/// Count of active crow-tagged objects. The mission ends only when this and FishTotal are both
	/// zero.
	/// </summary>
	int CrowTotal;
	int CurrentMission;
	int UserMoney;


	/// <summary>
	/// Seconds left. Reload sets it to 60 or 120, and restart, next and retry set it to 100 until
	/// Reload runs.
	/// </summary>
	public static float timeDuration = 60f;



	Text txt_Objective;
	GameObject intro;
	GameObject Killer;

	float startTime;

	bool IsPaused;

	public GameObject Timer_Panel;
	public Text TimerText;
	public Text MoneyTotalText;







	
	string offerwallCallbackString = "-";
	string isDirectToMarketReadyString = "-";
	string isStickeeShowingString = "-";
	string isStickeeShowingOffersString = "-";
	string eventStringInterstitial = "-";
	string eventStringStickeez = "-";
	string eventStringDTM = "-";
	
	
	public string appVersion = "1.0";
	public string appId = "YOUR_ADCOLONY_APP_ID"; //insert your appid here
	public string zoneString = "YOUR_ADCOLONY_ZONE_ID"; //insert your zoneid here
	
	
	
	
	
	private float fadeRate = 0.5f;
	
	
	
	void OnVideoFinished (bool ad_was_shown) {
		Debug.Log("On Video Finished");
	}


	public void ConfigureZoneString()
	{
		appId = "YOUR_ADCOLONY_APP_ID";
		zoneString = "YOUR_ADCOLONY_ZONE_ID";
	}


	void Start () 
	{
		ConfigureZoneString();
		
		ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
		
		
		
		AdColony.Configure(appVersion,appId,zoneString); 
		AdColony.OnVideoFinished = OnVideoFinished;
		
		
		MissionStatus = 0;


		IsPaused = true;

		// Slots 0 to 9 are filled below. Slots 10 to 19 stay null, so a saved index of 10 or more
		// shows no text.
		MissionObjectiveText = new string[20];

		intro = GameObject.Find ("CameraIntro").gameObject;
		Killer = GameObject.Find("ContractKiller").gameObject;
		Position.SetActive(false);

		Timer_Panel.SetActive (false);
		
		Slider_Panel.SetActive (false);



		MissionObjectiveText [0] = "Kill 1 Sea Bream Fish in 2 Minutes.";
		MissionObjectiveText [1] = "Kill 2 Sea Bream Fish in 2 Minutes.";
		MissionObjectiveText [2] = "Kill 3 Sea Bream Fish in 2 Minutes.";

		MissionObjectiveText [3] = "Kill 1 Duck by [Shoot on Head] in 2 Minutes.";
		MissionObjectiveText [4] = "Kill 2 Duck by [Shoot on Head] in 2 Minutes.";
		MissionObjectiveText [5] = "Kill 3 Duck by [Shoot on Head] in 1 Minutes.";

		MissionObjectiveText [6] = "Kill 1 Dolphin in 1 Minutes.";
		MissionObjectiveText [7] = "Kill 2  Dolphin in 1 Minutes.";


		MissionObjectiveText [8] = "Kill 1 Flying Crow by [Shoot on Chest] in 1 Minutes.";
		MissionObjectiveText [9] = "Kill 2 Flying Crow by [Shoot on chest] in 1 Minutes.";





		// Uses its own key, separate from the other mission set, and reads 0 when never saved.
		CurrentMission = PlayerPrefs.GetInt("CurrentMission_3");

		

		UserMoney = PlayerPrefs.GetInt ("UserPoints");

		if(UserMoney > 0)
		{
			MoneyTotalText.text = UserMoney.ToString();
		}
		else
		{
			MoneyTotalText.text = "00";
		}








		for (int i = 0; i < Missions.Length; i++) 
		{
			if(CurrentMission == i)
			{
				Missions[i].SetActive (true);
			} 
			else 
			{
				Missions[i].SetActive (false);
			}
		}


		Text[] ObjectiveText = canvas_objective.GetComponentsInChildren<Text>();
		ObjectiveText[0].text =  MissionObjectiveText[CurrentMission];


		// The panel arrives after seven seconds, while the audio below starts after three.
		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f,"easeType", "easeInOutExpo", "loopType", "none","delay",7f));






		audio.PlayDelayed(3);
		
		
	}
	
	
	
	
	/// <summary>
	/// Hides the objective panel and starts a camera fade with a one-second delay. Reload runs when
	/// the fade completes.
	/// </summary>
	public void ClickBegin()
	{
		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 1200f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));
		
		
		
		iTween.CameraFadeAdd();
		iTween.CameraFadeTo(iTween.Hash("amount",0.5,"delay",1,"onComplete","Reload","onCompleteTarget",gameObject));
		
	}
	
	
	/// <summary>
	/// Moves from the intro to play with the single position and camera, hides Ground, sets the
	/// time limit, refreshes money and unpauses.
	/// </summary>
	void Reload()
	{
		iTween.CameraFadeDestroy();
		intro.SetActive (false);
		Killer.SetActive (false);

		Position.SetActive (true);
		FPSCamera.SetActive (true);

		Timer_Panel.SetActive (true);

		Ground.SetActive (false);


		// Missions 5 and up get 60 s and move Plane_ to y -140, keeping its x and z. Missions 0 to
		// 4 get 120 s. For example, mission 6 gives 60 s and mission 3 gives 120 s.
		if (CurrentMission > 4) 
		{
			Plane_.transform.position = new Vector3(Plane_.transform.position.x,-140,Plane_.transform.position.z);
			timeDuration = 60;
		}
		else
		{
			timeDuration = 120;
		}

		UserMoney = PlayerPrefs.GetInt ("UserPoints");
		
		if(UserMoney > 0)
		{
			MoneyTotalText.text = UserMoney.ToString();
		}
		else
		{
			MoneyTotalText.text = "00";
		}

		
		
		MissionStatus = 0;


		IsPaused = false;
		audio.Stop();
		
		
	}
	
	
	/// <summary>
	/// Shows the interstitial first, then slides in the pause panel and stops the countdown.
	/// </summary>
	public void ClickPause()
	{
		
		ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		
		iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));
		Timer_Panel.SetActive (false);
		
		IsPaused = true;
	}
	
	
	public void ClickResume()
	{
		iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 1200f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));

		Timer_Panel.SetActive (true);
		
		IsPaused = false;
	}
	
	
	/// <summary>
	/// Restarts the saved mission from the pause menu with a fresh Retry-tagged prefab copy, then
	/// holds the run paused on the objective screen.
	/// </summary>
	public void ClickReStart()
	{
		
		
		iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 1200f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));
		Timer_Panel.SetActive (false);
		
		IsPaused = true;
		
		
		CurrentMission = PlayerPrefs.GetInt("CurrentMission_3");



		
		GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
		if (retryCopies != null) 
		{
			foreach (GameObject copy in retryCopies)
			{
				// Deactivating first drops the copy out of tag searches before Destroy takes
				// effect at the end of the frame.
				copy.SetActive(false);
				Destroy(copy);
			}
		}


	
		// The copy is placed at the scene mission object's position and parented under
		// MissionParent. The scene object is then hidden, so only the copy's contents remain.
		MyClone = Instantiate(MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as  GameObject;
		MyClone.transform.parent = MissionParent.transform;
		MyClone.tag = "Retry";
		MyClone.SetActive(true);



		Missions[CurrentMission].SetActive (false);


		Text[] ObjectiveText = canvas_objective.GetComponentsInChildren<Text>();
		ObjectiveText[0].text =  MissionObjectiveText[CurrentMission];


		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f,"easeType", "easeInOutExpo", "loopType", "none","delay",1f));

		MissionStatus = 0;
		
		// Reload replaces this with 60 or 120 once the run begins.
		timeDuration = 100;
		





	}
	
	/// <summary>
	/// Shows an ad, reloads the saved index and objective text, and returns to the paused objective
	/// screen. Update's end branch has already activated that mission's scene object.
	/// </summary>
	public void ClickNext()
	{



		if (AdColony.IsVideoAvailable(zoneString))
		{
			AdColony.ShowVideoAd(zoneString);
		}
		else
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}
		


		CurrentMission = PlayerPrefs.GetInt("CurrentMission_3");
		
		Text[] ObjectiveText = canvas_objective.GetComponentsInChildren<Text>();
		ObjectiveText[0].text =  MissionObjectiveText[CurrentMission];
		
		
		// Moves the panel to y 800. Any y above 0 lets Update's check slide it in again at the
		// next mission end.
		iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 800f, "time", .75f, "easeType", "easeInOutExpo", "loopType", "none","delay",0f));
		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f,"easeType", "easeInOutExpo", "loopType", "none","delay",1f));
		
		
		MissionStatus = 0;
		
		timeDuration = 100;
		
		IsPaused = true;







	}
	
	/// <summary>
	/// Retries after a fail. The ad is shown first, then the Retry-tagged copy is replaced and the
	/// game-over panel dismissed.
	/// </summary>
	public void ClickRetry()
	{

		if (AdColony.IsVideoAvailable(zoneString))
		{
			AdColony.ShowVideoAd(zoneString);
		}
		else
		{
			ChartboostSDK.Chartboost.cacheInterstitial(ChartboostSDK.CBLocation.Default);
			
			ChartboostSDK.Chartboost.showInterstitial(ChartboostSDK.CBLocation.Default);
		}


		CurrentMission = PlayerPrefs.GetInt("CurrentMission_3");
		
		
		

		GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
		if (retryCopies != null) 
		{
			foreach (GameObject copy in retryCopies)
			{
				copy.SetActive(false);
				Destroy(copy);
			}
		}
		
		
		MyClone = Instantiate(MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as  GameObject;
		MyClone.transform.parent = MissionParent.transform;
		MyClone.tag = "Retry";
		MyClone.SetActive(true);
		
		
		
		Missions[CurrentMission].SetActive (false);
		
		
		Text[] ObjectiveText = canvas_objective.GetComponentsInChildren<Text>();
		ObjectiveText[0].text =  MissionObjectiveText[CurrentMission];
		
		
		iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 800f, "time", .75f, "easeType", "easeInOutExpo", "loopType", "none","delay",0f));
		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f,"easeType", "easeInOutExpo", "loopType", "none","delay",1f));
		
		MissionStatus = 0;
		
		timeDuration = 100;
		
		IsPaused = true;









	}
	

	





	/// <summary>
	/// Stops this object's audio before loading scene index 0.
	/// </summary>
	public void ClickMainMenu()
	{
		audio.Stop();

		Application.LoadLevel(0);
	}


	/// <summary>
	/// Each frame, counts down while playing, then ends the mission when no Fish or crow remains or
	/// when time has run out.
	/// </summary>
	void Update () {


		// QuitButton
		if(Input.GetKey(KeyCode.Escape))
		{
			// Holding Escape loads scene index 1.
			Application.LoadLevel(1);
		}



		if (MissionStatus == 0 && IsPaused == false)
		{
			
			if (timeDuration > 0) {
				timeDuration -= Time.deltaTime;	
				
				
				// The cast drops the fraction before formatting, so 59.8 s becomes 59.
				TimerText.text = TimerFormat.FormatTime((int)timeDuration);
			}
			
			
			// The threshold here is two seconds. At 1.5 s left, the run fails on that frame and
			// the intro object is activated at once.
			if(timeDuration < 2)
			{
				
				MissionStatus = 2;
					intro.SetActive (true);
			}
			
			
		}	
		
		
		
		
		
		
		
		FishTotal = GameObject.FindGameObjectsWithTag("Fish").Length;
		// Both tags must reach zero before the mission ends. For example, one crow left with no
		// Fish keeps the run going.
		CrowTotal = GameObject.FindGameObjectsWithTag("crow").Length;

		// Resets to the intro view and the saved mission's object on every frame while both counts
		// stay at zero.
		if(FishTotal == 0 && CrowTotal == 0)
		{
			Position.SetActive(false);

			intro.SetActive (true);
			Killer.SetActive (true);

			FPSCamera.SetActive (false);
			
			
			CurrentMission = PlayerPrefs.GetInt("CurrentMission_3");
			Text[] ObjectiveText = canvas_objective.GetComponentsInChildren<Text>();
			ObjectiveText[0].text =  MissionObjectiveText[CurrentMission];
			
			for (int i = 0; i < Missions.Length; i++) 
			{
				if(CurrentMission == i)
				{
					Missions[i].SetActive (true);
				} 
				else 
				{
					Missions[i].SetActive (false);
				}
			}
			
			
			
			// A y above 0 means the panel has not been shown yet; once iTween brings it to 0, this
			// block stops running.
			if(GameOver_Panel.transform.position.y > 0)
			{
				audio.PlayDelayed(1);

				iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));
				
				
				
				if(MissionStatus  == 1)	// Pass
				{
					MoneyEarnText.text = "100";
					
					btnNext.gameObject.SetActive(true);
					btnRetry.gameObject.SetActive(false);
					
					PanelFalied.gameObject.SetActive(false);
					PanelComplete.gameObject.SetActive(true);
					
					Timer_Panel.SetActive (false);
					Slider_Panel.SetActive (false);
				}
				else if(MissionStatus == 2)  // Fail
				{
					MoneyEarnText.text = "00";
					
					btnNext.gameObject.SetActive(false);
					btnRetry.gameObject.SetActive(true);
					
					PanelFalied.gameObject.SetActive(true);
					PanelComplete.gameObject.SetActive(false);
					
					
					Timer_Panel.SetActive (false);
					Slider_Panel.SetActive (false);
				}
			}
			
			
		}
		else if(MissionStatus == 2)
		{
			// Time ran out while Fish or crow remain. The fail layout is forced every frame, and
			// the slide and sound start only while the panel is above y 0.
			if(GameOver_Panel.transform.position.y > 0)
			{
				iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none","delay",0.1f));
				audio.PlayDelayed(1);
			}
			MoneyEarnText.text = "00";
			
			btnNext.gameObject.SetActive(false);
			btnRetry.gameObject.SetActive(true);
			
			PanelFalied.gameObject.SetActive(true);
			PanelComplete.gameObject.SetActive(false);
			
			
			
			Timer_Panel.SetActive (false);
			Slider_Panel.SetActive (false);
			
			Position.SetActive(false);
			
			intro.SetActive (true);
			Killer.SetActive (true);
			
			FPSCamera.SetActive (false);
			
			
			
		}

		      
	}

}
