/*
 * Runs one mission series: Start reads the saved mission index from PlayerPrefs under
 * "CurrentMission_5", activates only that mission object, fills in its objective text and slides
 * the objective panel in. ClickBegin fades the camera, and iTween then calls Reload, which picks
 * one of four spawn positions and cameras by index band and starts the countdown. Update counts
 * timeDuration down while MissionStatus is 0 and IsPaused is false, and ends the round when no
 * object tagged "Fish" remains or the status is 2, sliding GameOver_Panel in. Retry and restart
 * rebuild the mission from its prefab. MissionStatus is public and static, and this class writes
 * only 0 and 2.
 */
using UnityEngine;
using UnityEngine.UI;

using ChartboostSDK;


public class MissionObjective5 : MonoBehaviour {

		public AudioClip Wavesound;
		public AudioClip Backgroundsound;
	
		//Arrays
		public string[] MissionObjectiveText;
		/// <summary>
		/// Round state read by Update: 0 while running, 2 after the timer runs out, and 1 selects
		/// the completed layout on the end panel.
		/// </summary>
		public static int MissionStatus;

		public GameObject canvas_objective;
		public GameObject Itween_objective;
		public GameObject Position1;
		public GameObject Position2;
		public GameObject Position3;
		public GameObject Position4;
		public GameObject FPSCamera1;
		public GameObject FPSCamera2;
		public GameObject FPSCamera3;
		public GameObject FPSCamera4;
		
		public GameObject GameOver_Panel;
		/// <summary>
		/// Count of active objects tagged "Fish", taken again on every frame; zero ends the round.
		/// </summary>
		int FishTotal;

		public GameObject[] Missions;
		public GameObject[] MissionsPrefebs;
		public GameObject MissionParent;
		public GameObject GamePause_Panel;

		/// <summary>
		/// Latest copy of a mission prefab, tagged "Retry" so the next restart or retry can find
		/// and destroy it.
		/// </summary>
		private GameObject MyClone;

		public GameObject Slider_Panel;

		//Buttons
		public UnityEngine.UI.Button btnNext; 
		public UnityEngine.UI.Button btnRetry; 
		public UnityEngine.UI.Image PanelFalied;
		public UnityEngine.UI.Image PanelComplete;


		public Text MoneyEarnText;
		int  CurrentMission;
		int UserMoney;

		UnityEngine.UI.Text txt_Objective;
		GameObject intro;
		GameObject Killer;
		/// <summary>
		/// Seconds left in the round. Reload sets 60 for indexes 0 to 19. The 100 written by the
		/// retry, restart and next handlers is replaced by Reload before the countdown runs again.
		/// </summary>
		public static float timeDuration = 60.0f; 
		private float startTime;
		/// <summary>
		/// Gates the countdown in Update. It is true from Start until Reload, and again after
		/// pause, restart, retry or next.
		/// </summary>
		bool IsPaused;
		
		public GameObject Timer_Panel;
		public UnityEngine.UI.Text TimerText;
		public UnityEngine.UI.Text MoneyTotalText;


		private string offerwallCallbackString = "-";
		private string isDirectToMarketReadyString = "-";
		private string isStickeeShowingString = "-";
		private string isStickeeShowingOffersString = "-";
		private string eventStringInterstitial = "-";
		private string eventStringStickeez = "-";
		private string eventStringDTM = "-";  
		public string appVersion = "1.0";
		public string appId = "YOUR_ADCOLONY_APP_ID";
		public string zoneString = "YOUR_ADCOLONY_ZONE_ID";
		
		private float fadeRate = .5f;	//Seconds to fade
		




		/// <summary>
		/// Set as the AdColony video callback in Start; it only logs.
		/// </summary>
		void OnVideoFinished (bool ad_was_shown) {
			Debug.Log("On Video Finished");
		}
		/// <summary>
		/// Runs before AdColony.Configure in Start, so any inspector values in appId and zoneString
		/// are overwritten.
		/// </summary>
		public void ConfigureZoneString()
		{
			appId= "YOUR_ADCOLONY_APP_ID";	
			zoneString= "YOUR_ADCOLONY_ZONE_ID";
		}



		/// <summary>
		/// Ad setup comes first. MissionStatus 0 with IsPaused true then keeps Update from counting
		/// down before Begin is clicked. The inspector contents of MissionObjectiveText are
		/// replaced by a new 20-entry array.
		/// </summary>
		void Start () {

			ConfigureZoneString();
			Chartboost.cacheInterstitial(CBLocation.Default);
			AdColony.Configure(appVersion, appId,zoneString);
			AdColony.OnVideoFinished = OnVideoFinished;
			MissionStatus = 0;
			IsPaused = true;
			
			//**MissionObjective Title
			MissionObjectiveText = new string[20];

			// GameObject.Find returns only active objects, so the intro camera and the killer must
			// be active when the scene starts.
			intro = GameObject.Find("CameraIntro").gameObject; 
			Killer = GameObject.Find("ContractKiller").gameObject;

			Position1.SetActive(false);
			Position2.SetActive(false);
			Position3.SetActive(false);

			Timer_Panel.SetActive(false);
			Slider_Panel.SetActive(false);
 
 
			//Mission Title
			MissionObjectiveText[0] = "Kill 1 Basking Shark in 1 Minutes.";
			MissionObjectiveText[1] = "Kill 1  Basking Shark in 1 Minutes.";
			MissionObjectiveText[2] = "Kill  1 Bottlenose Dolphin in 1 Minutes.";
			MissionObjectiveText[3] = "Kill 2 Bottlenose Dolphin in 1 Minutes.";
			MissionObjectiveText[4] = "Kill 3 Bottlenose Dolphin in 1 Minutes.";
			MissionObjectiveText[5] = "Kill 1  Basking Shark in 1 Minutes.";
			MissionObjectiveText[6] = "Kill 2  Basking Shark in 1 Minutes.";
			MissionObjectiveText[7] = "Kill 1 Cuvier Beaked Whale in 1 Minutes.";
			MissionObjectiveText[8] = "Kill 1 Cuvier Beaked Whale in 1 Minutes.";
			MissionObjectiveText[9] = "Kill 2 Cuvier Beaked Whale in 1 Minutes.";
			MissionObjectiveText[10] = "Kill 1 Long Finned Whale in 1 Minutes.";
			MissionObjectiveText[11] = "Kill 2 Long Finned Whale  in 1 Minutes.";
			MissionObjectiveText[12] = "Kill 2 Long Finned Whale & 1 Shark  in 1 Minutes.";
			MissionObjectiveText[13] = "Kill  2  Basking Shark in 1 Minutes.";
			MissionObjectiveText[14] = "Kill  3  Basking Shark in 1 Minutes.";
			MissionObjectiveText[15] = "Kill 1 Risso Dolphin in 1 Minutes.";
			MissionObjectiveText[16] = "Kill 3 Risso Dolphin  in 1 Minutes.";
			MissionObjectiveText[17] = "Kill 2 Cuvier Beaked Whale in 1 Minutes.";
			MissionObjectiveText[18] = "Kill  3  Basking Shark in 1 Minutes.";
			MissionObjectiveText[19] = "Kill  3  Risso Dolphin & 1 Basking Shark in 1 Minutes.";


			//Current Mission
			CurrentMission = PlayerPrefs.GetInt("CurrentMission_5");
			UserMoney = PlayerPrefs.GetInt ("UserPoints");

			// Zero or a negative balance is shown as "00".
			if (UserMoney > 0) {
				MoneyTotalText.text = UserMoney.ToString();

			} else {
				MoneyTotalText.text = "00";
			}
			

			//Select Current Mission
			for (int i = 0; i < Missions.Length; i++){ 
				// Only the mission at the stored index stays active. An index past the end of
				// Missions leaves all of them inactive.
				if(CurrentMission == i){
					Missions[i].SetActive(true);
				}else{
					Missions[i].SetActive(false);
				}
			}
			

			//Display Mission Objective
			UnityEngine.UI.Text[] texts = canvas_objective.GetComponentsInChildren<UnityEngine.UI.Text>();
			// The first Text found under canvas_objective, in hierarchy order, holds the objective
			// line.
			texts[0].text = MissionObjectiveText[CurrentMission];
			// The objective panel waits 11 seconds, then slides to y 0 over 2 seconds.
			iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 11.0f));



		}
		//
		public void ClickBegin()
		{
			
			// Slides the objective panel off to y 1200. The fade's onComplete then calls Reload on
			// this object by name, so Reload must keep that name.
			iTween.MoveTo(Itween_objective, iTween.Hash("y",  1200f , "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.0f));
			//Restart Scene
			iTween.CameraFadeAdd();
			iTween.CameraFadeTo(iTween.Hash("amount", .5f, "delay", 0.0f, "onComplete", "Reload", "onCompleteTarget", gameObject));


		}
		
		/// <summary>
		/// The index bands pick the spawn point and camera: 0 to 4 use set 1, 5 to 9 set 2, 10 to
		/// 14 set 3, and 15 to 19 set 4. For example, index 7 fails the first test and enters the
		/// second branch. An index of 20 or more matches no branch, so timeDuration and the
		/// positions keep their previous state.
		/// </summary>
		void Reload ()
		{
			//Cleanup
			iTween.CameraFadeDestroy();
			intro.SetActive(false);
			Killer.SetActive(false);

			Timer_Panel.SetActive(true);

			//Spawn Where ? 1,2,3,4
	  		if(CurrentMission < 5)
			{
				timeDuration = 60f;
				Position1.SetActive(true);
				Position2.SetActive(false);
				Position3.SetActive(false);
				Position4.SetActive(false);

				FPSCamera1.SetActive(true);
				FPSCamera2.SetActive(false);
				FPSCamera3.SetActive(false);
				FPSCamera4.SetActive(false);

			}
			else if(CurrentMission > 4 && CurrentMission < 10)
			{
				timeDuration = 60f;
				Position1.SetActive(false);
				Position2.SetActive(true);
				Position3.SetActive(false);
				Position4.SetActive(false);

				FPSCamera1.SetActive(false);
				FPSCamera2.SetActive(true);
				FPSCamera3.SetActive(false);
				FPSCamera4.SetActive(false);

			}
			else if(CurrentMission > 9 && CurrentMission < 15)
			{
				timeDuration = 60f;
				Position1.SetActive(false);
				Position2.SetActive(false);
				Position3.SetActive(true);
				Position4.SetActive(false);

				FPSCamera1.SetActive(false);
				FPSCamera2.SetActive(false);
				FPSCamera3.SetActive(true);
				FPSCamera4.SetActive(false);

			}
			else if(CurrentMission > 14 && CurrentMission < 20)
			{
				timeDuration = 60f;
				Position1.SetActive(false);
				Position2.SetActive(false);
				Position3.SetActive(false);
				Position4.SetActive(true);

				FPSCamera1.SetActive(false);
				FPSCamera2.SetActive(false);
				FPSCamera3.SetActive(false);
				FPSCamera4.SetActive(true);

			}

			// Read again because the balance in PlayerPrefs may have changed since Start.
			UserMoney = PlayerPrefs.GetInt ("UserPoints");
			if (UserMoney > 0) {
				MoneyTotalText.text = UserMoney.ToString();
				
			} else {
				MoneyTotalText.text = "00";
			}


			// Clearing the status and the pause flag together lets Update start counting down on
			// the next frame.
			MissionStatus = 0;
			IsPaused = false;

			// Switches the object's AudioSource from whatever was playing to the wave sound.
			audio.Stop();
			audio.clip = Wavesound;
			audio.Play();

		}


	/// <summary>
	/// Stops only the countdown. The fish-count check in Update is not gated by IsPaused and keeps
	/// running.
	/// </summary>
	public void ClickPause()
	{
			Chartboost.showInterstitial(CBLocation.Default);
			iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 0f , "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.1f));
			Timer_Panel.SetActive(false);
			IsPaused = true;
	}

	public void ClickResume()
	{

			// Undoes ClickPause: the panel slides back up to y 1200 and the countdown resumes.
			iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 1200f , "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.1f));
			Timer_Panel.SetActive(true);
			IsPaused = false;

	}

	/// <summary>
	/// Returns to the objective screen instead of resuming, so the player must click Begin again to
	/// reach Reload.
	/// </summary>
	public void ClickReStart()
	{
			
			iTween.MoveTo(GamePause_Panel, iTween.Hash("y", 1200f , "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.1f));
			Timer_Panel.SetActive(false);
			IsPaused = true;

			CurrentMission = PlayerPrefs.GetInt("CurrentMission_5");
			
			// Earlier retry copies are hidden and destroyed. FindGameObjectsWithTag only sees
			// active objects, so each copy goes at the retry after the one that made it.
			GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
			if( retryCopies != null )
			{
				foreach( GameObject copy in retryCopies )
				{
					
					copy.SetActive(false);
					Destroy(copy);
		
				}
			}
			
			//Clone The pofab as a parent
			MyClone = Instantiate (MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
			MyClone.transform.parent = MissionParent.transform;
			MyClone.tag = "Retry";
			MyClone.SetActive(true);

			// Hides the scene's own mission so that only the fresh copy is live.
			Missions[CurrentMission].SetActive(false);
			
			//Display Mission Objective
			UnityEngine.UI.Text[] texts = canvas_objective.GetComponentsInChildren<UnityEngine.UI.Text>();
			texts[0].text = MissionObjectiveText[CurrentMission];
			iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  1.0f));
			

			MissionStatus = 0;
			timeDuration = 100f;

	}

	public void ClickNext()
	{
			
		// An AdColony video is shown when one is ready in the zone. Otherwise a Chartboost
		// interstitial is cached and shown.
		if ( AdColony.IsVideoAvailable(zoneString) )
		{ 
			AdColony.ShowVideoAd(zoneString);
		}
		else
		{
			//Chartboost
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);
		}


			// This method does not write the index. The objective shown is whatever
			// "CurrentMission_5" holds when the button is clicked.
			CurrentMission = PlayerPrefs.GetInt("CurrentMission_5");

			
			//Display Mission Objective
			UnityEngine.UI.Text[] texts = canvas_objective.GetComponentsInChildren<UnityEngine.UI.Text>();
			texts[0].text = MissionObjectiveText[CurrentMission];
			
			// The end panel slides up and away while the next objective slides in after a 1 second
			// delay.
			iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 1200f , "time", 0.75f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  1.0f));
			
			
			
			//Reset Timer
			MissionStatus = 0;
			timeDuration = 100f;
			IsPaused = true;
	}


	/// <summary>
	/// Does the same as ClickReStart, except that it shows an ad first and hides GameOver_Panel
	/// rather than the pause panel.
	/// </summary>
	public void ClickRetry()
	{
						
		if ( AdColony.IsVideoAvailable(zoneString) )
		{ 
			AdColony.ShowVideoAd(zoneString);
		}
		else
		{
			//Chartboost
			Chartboost.cacheInterstitial(CBLocation.Default);
			Chartboost.showInterstitial(CBLocation.Default);
		}

			// As in ClickReStart, the countdown stays stopped until Begin is clicked.
			IsPaused = true;

			CurrentMission = PlayerPrefs.GetInt("CurrentMission_5");
			
			GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
			if( retryCopies != null )
			{
				foreach( GameObject copy in retryCopies )
				{
					
					copy.SetActive(false);
					Destroy(copy);
				}
			}
			
			//Clone The pofab as a parent
			MyClone = Instantiate (MissionsPrefebs[CurrentMission], Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
			MyClone.transform.parent = MissionParent.transform;
			MyClone.tag = "Retry";
			MyClone.SetActive(true);
			
			Missions[CurrentMission].SetActive(false);
			
			//Display Mission Objective
			UnityEngine.UI.Text[] texts = canvas_objective.GetComponentsInChildren<UnityEngine.UI.Text>();
			texts[0].text = MissionObjectiveText[CurrentMission];
			
			iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 1200f, "time", 0.75f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Itween_objective, iTween.Hash("y", 0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  1.0f));
			
			
			//Reset Timer
			MissionStatus = 0;
			timeDuration = 100f;

	}


	/// <summary>
	/// Loads the scene at build index 0, stopping this scene's audio first.
	/// </summary>
	public void ClickMainMenu()
	{
			audio.Stop();
			Application.LoadLevel (0);
	}

	
	/// <summary>
	/// Escape is polled with GetKey, so holding it loads scene 1 on the first frame it is down.
	/// </summary>
	void Update ()
	{

		//Back
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.LoadLevel(1);
		}


		if(MissionStatus == 0 && IsPaused == false)
		{
			if (timeDuration > 0)
			{
				timeDuration -= Time.deltaTime;
				// The remaining time is truncated before formatting; 59.7 seconds shows as
				// "00:59".
				TimerText.text = TimerFormat.FormatTime((int)timeDuration); 
				
			}
			
			// A drop below 1 marks the round failed. For example, 1.005 minus a 0.016 frame leaves
			// 0.989, which shows "00:00" and sets MissionStatus to 2.
			if (timeDuration < 1)
			{				
				MissionStatus = 2;	
				
			}
		}


		// When no fish remain, this branch runs instead of the failure branch below, even if
		// MissionStatus is already 2.
		FishTotal = GameObject.FindGameObjectsWithTag("Fish").Length;
		if(FishTotal == 0)
		{
			
			Position1.SetActive(false);
			Position2.SetActive(false);
			Position3.SetActive(false);
			Position4.SetActive(false);
			
			intro.SetActive(true);
			Killer.SetActive(true);
			
			FPSCamera1.SetActive(false);
			FPSCamera2.SetActive(false);
			FPSCamera3.SetActive(false);
			FPSCamera4.SetActive(false);
			
			// The same index is read again and its mission reactivated, returning the scene to its
			// pre-Begin layout.
			CurrentMission = PlayerPrefs.GetInt("CurrentMission_5");

			UnityEngine.UI.Text[] texts = canvas_objective.GetComponentsInChildren<UnityEngine.UI.Text>();
			texts[0].text = MissionObjectiveText[CurrentMission];
			
			for (int i = 0; i < Missions.Length; i++){ 
				if(CurrentMission == i){
					Missions[i].SetActive(true);
				}else{
					Missions[i].SetActive(false);
				}
			}



			//Mission Complete!
			if(GameOver_Panel.transform.position.y > 0)
			{			
				// A y above 0 means the end panel is not in place yet, on every frame of its slide-in,
				// so the music switches only while another clip is set.
				if (audio.clip != Backgroundsound)
				{
					audio.clip = Backgroundsound;
					audio.Play();
				}
				
				iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.1f));


				// Status 1 shows the completed layout with "100" as earned text; this class does
				// not add that amount to "UserPoints". With status 0, neither layout is applied.
				if(MissionStatus == 1)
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
		}

		else if(MissionStatus == 2)
		{
			
			//Mission Falied!
			if(GameOver_Panel.transform.position.y > 0)
			{			
				// Reached only while fish remain and the time has run out. The slide and the music
				// change are limited to frames where the panel is still above y 0, but the failed
				// layout below is reapplied on every frame.
				iTween.MoveTo(GameOver_Panel, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.1f));

				if (audio.clip != Backgroundsound)
				{
					audio.Stop();
					audio.clip = Backgroundsound;
					audio.Play();
				}
			}
				MoneyEarnText.text = "00";
				btnNext.gameObject.SetActive(false);
				btnRetry.gameObject.SetActive(true);
				PanelFalied.gameObject.SetActive(true);
				PanelComplete.gameObject.SetActive(false);
				Timer_Panel.SetActive(false);
				Slider_Panel.SetActive(false);
			
		
			// Hides the spawn points and player cameras and brings the intro camera back, as in
			// the no-fish branch.
			Position1.SetActive(false);
			Position2.SetActive(false);
			Position3.SetActive(false);
			Position4.SetActive(false);
			
			intro.SetActive(true);
			Killer.SetActive(true);
			
			FPSCamera1.SetActive(false);
			FPSCamera2.SetActive(false);
			FPSCamera3.SetActive(false);
			FPSCamera4.SetActive(false);
			
		}

	}//---
}
