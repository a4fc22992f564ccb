/*
 * Runs one mission of the level. Start reads the saved mission index and money, activates only
 * that mission's object and slides in the objective text. ClickBegin fades the camera, and Reload,
 * called when the fade completes, switches to the first-person view and sets the countdown by
 * mission index. Update counts down while status is 0 and play is unpaused, marks failure near
 * zero, and shows the game-over panel as won or failed when no Fish-tagged objects remain or
 * status is 2. Retry and restart replace the mission with a fresh prefab copy, and Next and Retry
 * then show an ad.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class MissionObjective : MonoBehaviour {

		public GameObject HowTo_1;
		public GameObject HowTo_2;
		public string[] MissionObjectiveText;
		/// <summary>
		/// Shared status: 0 while playing and 2 when failed; Update treats 1 as completed. Being
		/// static, it is one value for every instance.
		/// </summary>
		public static int MissionStatus;
		public GameObject canvas_objective;
		public GameObject Itween_objective;
		public GameObject Position;
		public GameObject FPSCamera;
		public GameObject GameOver_Panel;
		public GameObject[] Missions;
		public GameObject[] MissionsPrefebs;
		public GameObject MissionParent;
		public GameObject GamePause_Panel;
		/// <summary>
		/// Latest prefab copy of the current mission, tagged Retry so the next restart can find and
		/// destroy it.
		/// </summary>
		private GameObject MyClone;
		public GameObject Slider_Panel;
		public Button btnNext;
		public Button btnRetry;
		public Image PanelFalied;
		public Image PanelComplete;
		public Text MoneyEarnText;
		/// <summary>
		/// Count of Fish-tagged objects, refreshed every frame; zero ends the mission.
		/// </summary>
		private int FishTotal;
		/// <summary>
		/// Index into MissionObjectiveText, Missions and MissionsPrefebs, so it must be below each
		/// array's length (20 for the texts).
		/// </summary>
		private int CurrentMission;
		private Text txt_Objective;
		private GameObject intro;
		private GameObject Killer;
		private float startTime;
		/// <summary>
		/// While true, Update leaves the countdown alone.
		/// </summary>
		private bool IsPaused;
		public GameObject Timer_Panel;
		public Text TimerText;
		public Text MoneyTotalText;
		/// <summary>
		/// Seconds left, shared statically; Reload sets it per mission and Update counts it down.
		/// </summary>
		public static float timeDuration = 60.0f;
		private int UserMoney;
		private string offerwallCallbackString = "-";
		private string isDirectToMarketReadyString = "-";
		private string isStickeeShowingString = "-";
		private string isStickeeShowingOffersString = "-";
		private string eventStringInterstitial = "-";
		private string eventStringStickeez = "-";
		private string eventStringDTM = "-";
		private float fadeRate = 0.5f;
		public string appVersion = "1.0";
		public string appId =  "YOUR_ADCOLONY_APP_ID"; 
		public string zoneString = "YOUR_ADCOLONY_ZONE_ID";

		/// <summary>
		/// Registered in Start as the video-finished callback; it only logs.
		/// </summary>
		private void OnVideoFinished(bool ad_was_shown)
		{
			Debug.Log ("On Video Finished");
		}

		/// <summary>
		/// Overwrites any inspector values for both ids before Start passes them to
		/// AdColony.Configure.
		/// </summary>
		public void ConfigureZoneString()
		{
				appId = "YOUR_ADCOLONY_APP_ID"; 
				zoneString = "YOUR_ADCOLONY_ZONE_ID";
		}
	void Start () {
		ConfigureZoneString ();

		Chartboost.cacheInterstitial(CBLocation.Default);

		AdColony.Configure(
			appVersion,             // Arbitrary app version
			appId,    // ID given when creating app on adcolony.com
			zoneString       // ID given when creating a zone on adcolony.com
		);
		// Register for video finished events (see function above)
		AdColony.OnVideoFinished = OnVideoFinished;

		HowTo_1.SetActive (false);
		HowTo_2.SetActive (false);
				MissionStatus = 0;
				// Starts paused so the countdown does not run during the intro; Reload clears
				// this.
				IsPaused = true;
				// Replaces the inspector array with 20 fixed entries, one per mission index.
				MissionObjectiveText = new string[20];
				// Both objects must exist in the scene: Find returns null for a missing one, and
				// reading .gameObject then throws.
				intro = GameObject.Find ("CameraIntro").gameObject;
				Killer = GameObject.Find ("ContractKiller").gameObject;
				Position.SetActive (false);
				Timer_Panel.SetActive (false);
				Slider_Panel.SetActive (false);
				MissionObjectiveText [0] = "Kill 1 Blue Fish in 4 Minutes.";
				MissionObjectiveText [1] = "Kill 2 Blue Fish in 4 Minutes.";
				MissionObjectiveText [2] = "Kill 1 Blacktell Fish in 4 Minutes.";
				MissionObjectiveText [3] = "Kill 2 Blue & Black Fish in 4 Minutes.";
				MissionObjectiveText [4] = "Kill 2 Blue Fish in 4 Minutes.";
				MissionObjectiveText [5] = "Kill 3 Blue Fish in 3 Minutes.";
				MissionObjectiveText [6] = "Kill 2 Blue Fish in 3 Minutes.";
				MissionObjectiveText [7] = "Kill 3 Blue Fish in 3 Minutes.";
				MissionObjectiveText [8] = "Kill 5 Blue Fish in 3 Minutes.";
				MissionObjectiveText [9] = "Kill 1 Cyan Fish in 3 Minutes.";
				MissionObjectiveText [10] = "Kill 2 Pink Fish in 2 Minutes.";
				MissionObjectiveText [11] = "Kill 3 Pink & Red Fish in 2 Minutes.";
				MissionObjectiveText [12] = "Kill 3 Violet Fish in 2 Minutes.";
				MissionObjectiveText [13] = "Kill 4 Yellow Fish in 2 Minutes.";
				MissionObjectiveText [14] = "Kill 1 Fish By (Shoot on Eye) in 2 Minutes.";
				MissionObjectiveText [15] = "Kill 2 Fish By (Shoot on Eye) in 2 Minutes.";
				MissionObjectiveText [16] = "Kill 5 Different Fish in 4 Minutes.";
				MissionObjectiveText [17] = "Kill 8 Different Fish in 4 Minutes.";
				MissionObjectiveText [18] = "Kill 8 Different Fish in 4 Minutes.";
				MissionObjectiveText [19] = "Kill 11 Different Fish in 4 Minutes.";
				// With no saved value this is 0, so a new player starts at mission 0.
				CurrentMission = PlayerPrefs.GetInt ("CurrentMission");
				UserMoney = PlayerPrefs.GetInt ("UserPoints");
				if (UserMoney > 0) {
						MoneyTotalText.text = UserMoney.ToString ();
				} else {
						MoneyTotalText.text = "00";
				}

				// Only the matching index stays active; if CurrentMission is not below
				// Missions.Length, every mission object is hidden.
				for (int i = 0; i < Missions.Length; i++) {
						if (CurrentMission == i) {
								Missions [i].SetActive (true);
						} else {
								Missions [i].SetActive (false);
						}
				}
				
				// Assumes the first Text under canvas_objective is the objective label.
				Text[] objective = canvas_objective.GetComponentsInChildren<Text>();

				objective[0].text = MissionObjectiveText[CurrentMission];
		// The objective slides to y 0 after 7 seconds, while the sound starts after 3.
		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 7.0f));
		audio.PlayDelayed(3f);
		}
		
		public void ClickBegin()
		{
				iTween.MoveTo (Itween_objective, iTween.Hash ("y", 1200.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
		iTween.CameraFadeAdd ();
		// When the half-opacity fade completes, iTween calls Reload on this object, which starts
		// play.
		iTween.CameraFadeTo (iTween.Hash ("amount", 0.5, "delay", 1, "onComplete", "Reload", "onCompleteTarget", gameObject));
		// The how-to panels appear only once: the key is set to 2 when they are shown, and every
		// later run destroys them.
		int IsHowToShow = PlayerPrefs.GetInt ("HowTo_1");
		if (IsHowToShow > 0) {
						Destroy(HowTo_1);
						Destroy(HowTo_2);
						} else {
			HowTo_1.SetActive (true);
			HowTo_2.SetActive (true);
			PlayerPrefs.SetInt ("HowTo_1", 2);
						// The two hints slide off in opposite directions after 10 and 8 seconds.
						iTween.MoveTo (HowTo_1, iTween.Hash ("y", 1000.0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 10f));
						iTween.MoveTo (HowTo_2, iTween.Hash ("y", -1000.0f, "time", 2.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 8f));
				}
				
				}
				/// <summary>
				/// Starts play after the begin fade: it removes the fade, swaps the intro objects
				/// for the first-person camera and timer, and sets the time limit.
				/// </summary>
				void Reload(){
						
				iTween.CameraFadeDestroy ();
		intro.SetActive (false);
		Killer.SetActive (false);
		Position.SetActive (true);
				FPSCamera.SetActive (true);
				Timer_Panel.SetActive (true);
				// Limit by mission band: 0–4 get 240 s, 5–9 get 180 s, 10–15 get 120 s, and 16 and
				// up get 240 s. For example, mission 7 gets 180 s. Negative indexes take the first
				// branch.
				if(CurrentMission < 5)
				timeDuration = 240.0f;
				else if(CurrentMission > 4 && CurrentMission < 10)
						timeDuration = 180.0f;
				else if(CurrentMission > 9 && CurrentMission < 16)
						timeDuration = 120.0f;
				else if(CurrentMission > 15)
						timeDuration = 240.0f;
				
				// Money is read again so the total shown matches the saved value at the moment
				// play starts.
				UserMoney = PlayerPrefs.GetInt ("UserPoints");
				if (UserMoney > 0) {
						MoneyTotalText.text = UserMoney.ToString ();
				} else {
						MoneyTotalText.text = "00";
				}
				// Resetting status and unpausing together lets Update begin the countdown on the
				// next frame.
				MissionStatus = 0;
				IsPaused = false;
		audio.Stop();
		}

		public void ClickPause()
		{
				// Slides the pause panel to y 0; setting IsPaused then stops the countdown.
				iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 0.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
				Timer_Panel.SetActive (false);
				IsPaused = true;
		}

		public void ClickResume()
		{
				iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 1200.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
				Timer_Panel.SetActive (true);
				IsPaused = false;
		}

		public void ClickReStart()
		{
				iTween.MoveTo (GamePause_Panel, iTween.Hash ("y", 1200.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
				Timer_Panel.SetActive (false);
				IsPaused = true;
				CurrentMission = PlayerPrefs.GetInt ("CurrentMission");
				// Destroys any earlier Retry-tagged copy, then places a fresh instance of the
				// mission prefab at the original mission object's position under MissionParent and
				// hides the original, so the mission restarts from prefab state.
				GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
				if (retryCopies != null) {
						foreach (GameObject copy in retryCopies){
								copy.SetActive(false);
								Destroy(copy);
						}
				}
				MyClone = Instantiate(MissionsPrefebs[CurrentMission],Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
				MyClone.transform.parent = MissionParent.transform;
				MyClone.tag = "Retry";
				MyClone.SetActive(true);
				Missions [CurrentMission].SetActive(false);
				Text[] objective = canvas_objective.GetComponentsInChildren<Text>();
				objective[0].text = MissionObjectiveText[CurrentMission];
				iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.0f));
				MissionStatus = 0;
				// Play stays paused with this large value until Reload, reached again through
				// ClickBegin, sets the real limit.
				timeDuration = 1000.0f;
		}

		public void ClickNext()
		{
				// Reads the index from PlayerPrefs again, so the objective shown is whatever index
				// is saved at that moment.
				CurrentMission = PlayerPrefs.GetInt ("CurrentMission");
				Text[] objective = canvas_objective.GetComponentsInChildren<Text>();
				objective[0].text = MissionObjectiveText[CurrentMission];

				iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 1200f, "time", 0.75f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.0f));

		iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.0f));
		MissionStatus = 0;
		timeDuration = 1000.0f;

		IsPaused = true;

		// Plays a video when one is ready for the zone; otherwise it caches and immediately shows
		// an interstitial.
		if (AdColony.IsVideoAvailable (zoneString)) {
			AdColony.ShowVideoAd (zoneString);
				} else {
						Chartboost.cacheInterstitial (CBLocation.Default);
						Chartboost.showInterstitial (CBLocation.Default);
				}
		}

		public void ClickRetry()
		{
				CurrentMission = PlayerPrefs.GetInt ("CurrentMission");
				// Same rebuild as ClickReStart, but this also hides the game-over panel.
				GameObject[] retryCopies = GameObject.FindGameObjectsWithTag("Retry");
				if (retryCopies != null) {
						foreach (GameObject copy in retryCopies){
								copy.SetActive(false);
								Destroy(copy);
						}
				}
				MyClone = Instantiate(MissionsPrefebs[CurrentMission],Missions[CurrentMission].transform.position, Quaternion.identity) as GameObject;
				MyClone.transform.parent = MissionParent.transform;
				MyClone.tag = "Retry";
				MyClone.SetActive(true);
				Missions [CurrentMission].SetActive (false);
				Text[] objective = canvas_objective.GetComponentsInChildren<Text>();
				objective[0].text = MissionObjectiveText[CurrentMission];
				iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 1200f, "time", 0.75f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.0f));
				iTween.MoveTo (Itween_objective, iTween.Hash ("y", 0f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.0f));
				MissionStatus = 0;
				timeDuration = 100.0f;
				IsPaused = true;

		if (AdColony.IsVideoAvailable (zoneString)) {
			AdColony.ShowVideoAd (zoneString);
				} else {
						Chartboost.cacheInterstitial (CBLocation.Default);
						Chartboost.showInterstitial (CBLocation.Default);
				}


		}

		public void ClickMainMenu()
		{
				audio.Stop();
				// Shows the interstitial cached in Start, then loads scene 0.
				Chartboost.showInterstitial (CBLocation.Default);
				Application.LoadLevel(0);
		}
	
	void Update () {

				// Holding Escape reloads scene 1 on every frame it is down.
				if (Input.GetKey(KeyCode.Escape))
				{
						Application.LoadLevel(1);
				
				}
					// The display gets whole seconds, so 59.7 shows as 59. Once fewer than 2
					// seconds remain, the mission counts as failed and the intro object returns.
					if(MissionStatus == 0 && !IsPaused){
					if (timeDuration > 0.0f) {
						timeDuration = timeDuration - Time.deltaTime;
							TimerText.text = TimerFormat.FormatTime((int)timeDuration);
					}
						
					if(timeDuration < 2.0f){
						MissionStatus = 2;
						intro.SetActive(true);
					}
						}
				
				// Scans for Fish-tagged objects every frame. When none remain, the view returns to
				// the intro, the mission objects are reset and the game-over panel is brought in.
				FishTotal = GameObject.FindGameObjectsWithTag ("Fish").Length;

				if(FishTotal ==  0){
						Position.SetActive(false);
						intro.SetActive(true);
						Killer.SetActive(true);
						FPSCamera.SetActive(false);
				
						CurrentMission = PlayerPrefs.GetInt ("CurrentMission");
						Text[] objective = canvas_objective.GetComponentsInChildren<Text>();
						objective[0].text = MissionObjectiveText[CurrentMission];

						for (int i = 0; i < Missions.Length; i++) {
								if (CurrentMission == i) {
										Missions [i].SetActive (true);
								} else {
										Missions [i].SetActive (false);
								}
						}
								      
						// The panel sitting above y 0 means it has not yet been brought in; once
						// it reaches 0, the slide and sound are not restarted.
						if(GameOver_Panel.transform.position.y > 0.0f) {
								audio.PlayDelayed(1f);
						iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 0.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
				// Status 1 shows the completed layout, with 100 earned and Next. Status 2 shows
				// the failed layout, with Retry. Status 0 leaves the buttons as they were.
				if(MissionStatus == 1 ) {
								MoneyEarnText.text = "100";
						btnNext.gameObject.SetActive(true);
						btnRetry.gameObject.SetActive(false);
						PanelFalied.gameObject.SetActive(false);
						PanelComplete.gameObject.SetActive(true);
						Timer_Panel.SetActive (false);
						Slider_Panel.SetActive (false);
						
				} else if (MissionStatus == 2) {
						MoneyEarnText.text = "00";
						btnNext.gameObject.SetActive(false);
						btnRetry.gameObject.SetActive(true);
						PanelFalied.gameObject.SetActive(true);
						PanelComplete.gameObject.SetActive(false);
						Timer_Panel.SetActive (false);
						Slider_Panel.SetActive (false);
						
				}
						}
				} else if (MissionStatus == 2 ){
						// Time ran out with fish still present: the failed layout is shown and the
						// view goes back to the intro.
						if(GameOver_Panel.transform.position.y > 0.0f) {
						iTween.MoveTo (GameOver_Panel, iTween.Hash ("y", 0.0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.1f));
								audio.PlayDelayed(1f);
						}
					MoneyEarnText.text = "00";
						btnNext.gameObject.SetActive(false);
						btnRetry.gameObject.SetActive(true);
						PanelFalied.gameObject.SetActive(true);
						PanelComplete.gameObject.SetActive(false);
						Timer_Panel.SetActive (false);
						Slider_Panel.SetActive (false);

			Position.SetActive (false);
			intro.SetActive (true);
			Killer.SetActive (true);
			FPSCamera.SetActive (false);

				}


		}
}
