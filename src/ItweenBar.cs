/*
 * Drives a series-selection menu with five coloured series. On start it reads each series' saved
 * count from PlayerPrefs, tweens that series' bar height and percentage label with iTween, and
 * starts a repeating counter that ticks the label up. It then enables or disables series buttons
 * based on earlier series' counts. Bar clicks slide the chosen ribbon in and the rest off to the
 * left, and show a drop-down note for locked series. Start clicks show the progress canvas and
 * begin an async scene load, whose progress OnGUI draws every frame. The counters read the Txt*
 * and CurrentMission_* fields that Start fills, so Start must run before any of them fires.
 */
using UnityEngine;
using UnityEngine.UI;
using ChartboostSDK;

public class ItweenBar : MonoBehaviour {
	
	//how To Button
	public GameObject HowTo;
	public GameObject HowTo_2;
	
	//progressbar
	public GameObject ProgressCanves;
	public Texture2D emptyProgressBar; 
	public Texture2D fullProgressBar;
	/// <summary>
	/// Stays null until a start click assigns it, and OnGUI draws the loading bar only while it is
	/// non-null.
	/// </summary>
	AsyncOperation async = null; 

	//Note Object
	public GameObject CanvesNote;
	public Text NoteTxt;

	//Series Ribbion
	public GameObject RibbionRed;
	public GameObject RibbionBlue;
	public GameObject RibbionYellow;
	public GameObject RibbionPurple;
	public GameObject RibbionGreen;

	//Series Button
	public Button btnBlue;
	public Button btnYellow;
	public Button btnPurple;
	public Button btnGreen;
	
	//Red Bar Objects
	public GameObject BarRed;
	public GameObject BarRed_Per;
	public Text BarRed_PerText;
	/// <summary>
	/// Each colour has the same trio: a target y scale for the bar, a displayed count starting at
	/// 0, and the saved count read in Start.
	/// </summary>
	private float scaleRed;
	private int TxtRed;
	private int CurrentMission_1;
	
	//Blue Bar Objects
	public GameObject BarBlue;
	public GameObject BarBlue_Per;
	public Text BarBlue_PerText;
	private float scaleBlue;
	private int TxtBlue;
	private int CurrentMission_2;

	//Yellow Bar Objects 
	public GameObject BarYellow;
	public GameObject BarYellow_Per;
	public Text BarYellow_PerText;
	private float scaleYellow;
	private int TxtYellow;
	private int CurrentMission_3;
	
	//Purple Bar Objects
	public GameObject BarPurple;
	public GameObject BarPurple_Per;
	public Text BarPurple_PerText;
	private float scalePurple;
	private int TxtPurple;
	private int CurrentMission_4;

	//Green Bar Objects
	public GameObject BarGreen;
	public GameObject BarGreen_Per;
	public Text BarGreen_PerText;
	private float scaleGreen;
	private int TxtGreen;
	private int CurrentMission_5;

	// Use this for initialization
	void Start () {
	
		//Integarstital
		Chartboost.showInterstitial(CBLocation.Default);
		
		//Hide how to 2nd
		HowTo_2.SetActive (false);
	
		//tutorial button
		int HowTo = PlayerPrefs.GetInt ("HowTo");
		// GetInt returns 0 when the key is missing, so a first run takes the else branch.
		// PoolStartClick writes 2, so later runs hide both tutorial objects.
		if (HowTo > 0) {
		this.HowTo.SetActive (false);
		HowTo_2.SetActive (false);
		} else {
		// A pingpong loop keeps this hint bobbing sideways until RedBarClick or a start click
		// deactivates it.
		iTween.MoveTo (this.HowTo, iTween.Hash ("x", 30f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "pingpong", "delay", 0.25f));
		}

		//progressbar
		ProgressCanves.SetActive(false);

		//Red Bar Mission
		CurrentMission_1 = PlayerPrefs.GetInt ("CurrentMission");
		// Each else-if band maps the saved count to a bar scale and to a label height as a
		// fraction of Screen.height. The label move starts 0.1 s before the scale tween. For
		// example, a count of 7 falls in the 6–10 band: scale 2, and the label goes to 0.72 of the
		// height, which is 720 on a 1000-pixel screen. A count of 21 or more matches no branch, so
		// the bar keeps its scene scale.
		if (CurrentMission_1 < 1) 
		{
			// For a zero count only the bar shrinks to 0.5 and the label is left where the scene
			// placed it.
			scaleRed = 0.5f;
			iTween.ScaleTo (BarRed, iTween.Hash ("y", scaleRed, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
		} 
		else if (CurrentMission_1 > 0 && CurrentMission_1 <= 5) 
		{
			scaleRed = 1f;
			iTween.ScaleTo (BarRed, iTween.Hash ("y", scaleRed, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarRed_Per, iTween.Hash ("y", Screen.height * 0.60f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));

		} 
		else if (CurrentMission_1 > 5 && CurrentMission_1 <= 10) 
		{
			scaleRed = 2;
			iTween.ScaleTo (BarRed, iTween.Hash ("y", scaleRed, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarRed_Per, iTween.Hash ("y", Screen.height * 0.72f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		} 
		else if (CurrentMission_1 > 10 && CurrentMission_1 <= 15) 
		{
			scaleRed = 2.5f;
			iTween.ScaleTo (BarRed, iTween.Hash ("y", scaleRed, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarRed_Per, iTween.Hash ("y", Screen.height * 0.80f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if (CurrentMission_1 > 15 && CurrentMission_1 < 21) 
		{
			scaleRed = 3f;
			iTween.ScaleTo (BarRed, iTween.Hash ("y", scaleRed, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarRed_Per, iTween.Hash ("y", Screen.height * 0.86f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));

		}
		// With the tutorial already done, the red ribbon slides in after 2 s, so the first series
		// shows as selected. On a first run it waits for RedBarClick.
		if(HowTo > 0)
		{		
			iTween.MoveTo (RibbionRed, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 2f));
		}

		// After 0.8 s, RedBarPerText runs every 0.03 s until TxtRed equals five times the count.
		// For example, a count of 10 gives 50 ticks, about 1.5 s, ending at "50%".
		InvokeRepeating ("RedBarPerText", 0.8f, 0.03f);

		//Blue Bar Mission 
		CurrentMission_2 = PlayerPrefs.GetInt ("CurrentMission_2");

		// The blue bands are 1–4, 5–8 and 9–12. Because else-if stops at the first match, 12 takes
		// the 2.5 scale, and the last branch in practice covers 13–15. Anything above 15 leaves
		// the bar unchanged.
		if(CurrentMission_2 < 1) 
		{
			scaleBlue = 0.5f;
			iTween.ScaleTo (BarBlue, iTween.Hash ("y", scaleBlue, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
		}
		else if(CurrentMission_2 > 0 && CurrentMission_2 <= 4 ) 
		{
			scaleBlue = 1f;
			iTween.ScaleTo (BarBlue, iTween.Hash ("y", scaleBlue, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarBlue_Per, iTween.Hash ("y", Screen.height * 0.60f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
			
		}
		else if(CurrentMission_2 > 4 && CurrentMission_2 <= 8) 
		{
			scaleBlue = 2f;
			iTween.ScaleTo (BarBlue, iTween.Hash ("y", scaleBlue, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarBlue_Per, iTween.Hash ("y", Screen.height * 0.72f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_2 > 8 && CurrentMission_2 <= 12) 
		{
			scaleBlue = 2.5f;
			iTween.ScaleTo (BarBlue, iTween.Hash ("y", scaleBlue, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarBlue_Per, iTween.Hash ("y", Screen.height * 0.80f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_2 > 11 && CurrentMission_2 < 16) 
		{
			scaleBlue = 3f;
			iTween.ScaleTo (BarBlue, iTween.Hash ("y", scaleBlue, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarBlue_Per, iTween.Hash ("y", Screen.height * 0.86f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		
		// BlueBarPerText counts in steps of seven per mission, so its target differs from red's
		// even for the same count.
		InvokeRepeating ("BlueBarPerText", 0.8f, 0.03f);

		//Yellow Bar Mission 
		CurrentMission_3 = PlayerPrefs.GetInt ("CurrentMission_3");
		// Yellow uses bands 1–4, 5–6, 7–8 and 9–11, and its counter target is ten per mission.
		if(CurrentMission_3 < 1) 
		{
			scaleYellow = 0.5f;
			iTween.ScaleTo (BarYellow, iTween.Hash ("y", scaleYellow, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
		}
		else if(CurrentMission_3 > 0 && CurrentMission_3 <= 4 ) 
		{
			scaleYellow = 1f;
			iTween.ScaleTo (BarYellow, iTween.Hash ("y", scaleYellow, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarYellow_Per, iTween.Hash ("y", Screen.height * 0.60f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
			
		}
		else if(CurrentMission_3 > 4 && CurrentMission_3 <= 6) 
		{
			scaleYellow = 2f;
			iTween.ScaleTo (BarYellow, iTween.Hash ("y", scaleYellow, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarYellow_Per, iTween.Hash ("y", Screen.height * 0.72f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_3 > 6 && CurrentMission_3 < 9) 
		{
			scaleYellow = 2.5f;
			iTween.ScaleTo (BarYellow, iTween.Hash ("y", scaleYellow, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarYellow_Per, iTween.Hash ("y", Screen.height * 0.80f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_3 > 8 && CurrentMission_3 <= 11) 
		{
			scaleYellow = 3f;
			iTween.ScaleTo (BarYellow, iTween.Hash ("y", scaleYellow, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarYellow_Per, iTween.Hash ("y", Screen.height * 0.86f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		
		InvokeRepeating ("YellowBarPerText", 0.8f, 0.03f);
	
		//Purple Bar Mission 
		CurrentMission_4 = PlayerPrefs.GetInt ("CurrentMission_4");
		// Purple uses bands 1–3, 4–6, 7–9 and 10–12, and its counter target is eight per mission.
		if(CurrentMission_4 < 1) 
		{
			scalePurple = 0.5f;
			iTween.ScaleTo (BarPurple, iTween.Hash ("y", scalePurple, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
		}
		else if(CurrentMission_4 > 0 && CurrentMission_4 <= 3 ) 
		{
			scalePurple = 1f;
			iTween.ScaleTo (BarPurple, iTween.Hash ("y", scalePurple, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarPurple_Per, iTween.Hash ("y", Screen.height * 0.60f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
			
		}
		else if(CurrentMission_4 > 3 && CurrentMission_4 <= 6) 
		{
			scalePurple = 2f;
			iTween.ScaleTo (BarPurple, iTween.Hash ("y", scalePurple, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarPurple_Per, iTween.Hash ("y", Screen.height * 0.72f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_4 > 6 && CurrentMission_4 <= 9) 
		{
			scalePurple = 2.5f;
			iTween.ScaleTo (BarPurple, iTween.Hash ("y", scalePurple, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarPurple_Per, iTween.Hash ("y", Screen.height * 0.80f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if(CurrentMission_4 > 9 && CurrentMission_4 < 13) 
		{
			scalePurple = 3f;
			iTween.ScaleTo (BarPurple, iTween.Hash ("y", scalePurple, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarPurple_Per, iTween.Hash ("y", Screen.height * 0.86f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		
		InvokeRepeating ("PurpleBarPerText", 0.8f, 0.03f);
		
		//Green Mission
		CurrentMission_5 = PlayerPrefs.GetInt ("CurrentMission_5");
		// Green uses the same bands as red, 1–5 up to 16–20, and the same five-per-mission
		// counter.
		if (CurrentMission_5 < 1) 
		{
			scaleGreen = 0.5f;
			iTween.ScaleTo (BarGreen, iTween.Hash ("y", scaleGreen, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
		
		} 
		else if (CurrentMission_5 > 0 && CurrentMission_5 <= 5) 
		{
			scaleGreen = 1f;
			iTween.ScaleTo (BarGreen, iTween.Hash ("y", scaleGreen, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarGreen_Per, iTween.Hash ("y", Screen.height * 0.60f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
			
		} 
		else if (CurrentMission_5 > 5 && CurrentMission_5 <= 10) 
		{
			scaleGreen = 2f;
			iTween.ScaleTo (BarGreen, iTween.Hash ("y", scaleGreen, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarGreen_Per, iTween.Hash ("y", Screen.height * 0.72f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		} 
		else if (CurrentMission_5 > 10 && CurrentMission_5 <= 15) 
		{
			scaleGreen = 2.5f;
			iTween.ScaleTo (BarGreen, iTween.Hash ("y", scaleGreen, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarGreen_Per, iTween.Hash ("y", Screen.height * 0.80f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		else if (CurrentMission_5 > 15 && CurrentMission_5 < 21) 
		{
			scaleGreen = 3f;
			iTween.ScaleTo (BarGreen, iTween.Hash ("y", scaleGreen, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1.1f));
			iTween.MoveTo (BarGreen_Per, iTween.Hash ("y", Screen.height * 0.86f, "time", 2f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 1f));
		}
		InvokeRepeating ("GreenBarPerText", 0.8f, 0.03f);

		//Lock Control Blue
		if(CurrentMission_1 < 10)
		{
			// Buttons unlock in a chain: blue needs a red count of at least 10, yellow needs blue
			// at least 7, and purple needs yellow at least 5. The green button is not set here;
			// only GreenBarClick changes it.
			btnBlue.interactable = false;
		}
		else
		{
			btnBlue.interactable = true;
		}

		//Lock Control Yellow
		if(CurrentMission_2 < 7)
		{
			btnYellow.interactable = false;
		}
		else
		{
			btnYellow.interactable = true;
		}

		//Lock Control Purple
		if(CurrentMission_3 < 5)
		{
			btnPurple.interactable = false;
		}
		else
		{
			btnPurple.interactable = true;
		}

	}
	
	
	void RedBarPerText() {
		// When the target is 0, the first call cancels the invoke and the label keeps its scene
		// text.
		if (TxtRed == CurrentMission_1 * 5)
			CancelInvoke ("RedBarPerText");
		else {
			TxtRed = TxtRed + 1;
			BarRed_PerText.text = TxtRed + "%";
		}
	}
	
	void BlueBarPerText() {
		if (TxtBlue == CurrentMission_2 * 7) {
			// Seven missions give a target of 49, so the label is rewritten as "50%" instead of
			// "49%" before the invoke is cancelled.
			if(TxtBlue == 49)
			{
				BarBlue_PerText.text = "50%";
				CancelInvoke ("BlueBarPerText");
			}
			CancelInvoke ("BlueBarPerText");
		}else if(TxtBlue > 96)
		{
			// Targets above 96 stop early. With 14 missions (target 98), the label shows "97%",
			// and the next call replaces it with "100%" and cancels.
			BarBlue_PerText.text = "100%";
			CancelInvoke("BlueBarPerText");
		}
		else 
		{
			TxtBlue++;
			BarBlue_PerText.text = TxtBlue + "%";
		}
	}
	
	void YellowBarPerText() {
		// The cap check catches targets above 100. With 11 missions (target 110), the count
		// reaches 100, the next call rewrites "100%", and the counter stops.
		if (TxtYellow == CurrentMission_3 * 10)
			CancelInvoke ("YellowBarPerText");
		else if(TxtYellow > 99)
		{
			BarYellow_PerText.text = "100%";
			CancelInvoke("YellowBarPerText");
		}
		else 
		{
			TxtYellow = TxtYellow + 1;
			BarYellow_PerText.text = TxtYellow + "%";
		}
	}
	
	void PurpleBarPerText() {
		// Six missions give 48, which is shown as "50%". With 12 missions (target 96), the count
		// stops at 95 and the label shows "100%" through the branch below.
		if (TxtPurple == CurrentMission_4 * 8){
			if(TxtPurple == 48)
			{
				BarPurple_PerText.text = "50%";
				CancelInvoke ("PurpleBarPerText");
			}
			CancelInvoke ("PurpleBarPerText");
		}else if(TxtPurple > 94)
		{
			BarPurple_PerText.text = "100%";
			CancelInvoke("PurpleBarPerText");
		}
		else 
		{
			TxtPurple = TxtPurple + 1;
			BarPurple_PerText.text = TxtPurple + "%";
		}
	}
	
	void GreenBarPerText() {
		// Twenty missions give exactly 100, so green needs no cap branch.
		if (TxtGreen == CurrentMission_5 * 5)
			CancelInvoke ("GreenBarPerText");
		else {
			TxtGreen = TxtGreen + 1;
			BarGreen_PerText.text = TxtGreen + "%";
		}
	}
	

	/// <summary>
	/// On a first run, clicking red swaps the sideways hint for the second hint, which bobs
	/// vertically. Once "HowTo" is set, both stay hidden.
	/// </summary>
	public void RedBarClick()
	{
		//how to continue
		int HowTo = PlayerPrefs.GetInt ("HowTo");
		if (HowTo > 0) {
			this.HowTo.SetActive (false);
			HowTo_2.SetActive (false);
		} else {
			this.HowTo.SetActive (false);
			HowTo_2.SetActive (true);
			iTween.MoveTo (HowTo_2, iTween.Hash ("y", -80f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "pingpong", "delay", 0.2f)); 
		}
		// Every click handler uses the same layout. The chosen ribbon moves to x 20 over 1 s after
		// a 0.25 s delay, and the other four move at once to x -1000 over 0.5 s, off to the left.
		iTween.MoveTo (RibbionRed, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.25f));
		iTween.MoveTo (RibbionBlue, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionYellow, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionPurple, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionGreen, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
	}
	
	/// <summary>
	/// The lock test matches Start's rule for btnBlue: a red count below 10 shows the note.
	/// Otherwise a blue count of 0 or 1 replaces the percentage label with "new".
	/// </summary>
	public void BlueBarClick()
	{
		//Locked
		if (CurrentMission_1 < 10) {

			NoteTxt.text = "To Unlock This Clear 50% of Pool Series.";
			
			// Two tweens are queued on the note: the first drops it to y 0 after 0.9 s, and the
			// second, delayed 10 s, sends it back to y 100. The other handlers use a 5 s delay for
			// the second tween.
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 0f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.9f));
			
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 100f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 10f));
	
		} else if (CurrentMission_2 < 2) {
			BarBlue_PerText.text = "new";
		}
		iTween.MoveTo (RibbionRed, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionBlue, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.25f));
		iTween.MoveTo (RibbionYellow, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionPurple, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionGreen, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
	}
	
	public void YellowBarClick()
	{
		//Lock
		if (CurrentMission_2 < 7) {

			// The same rule as btnYellow in Start: a blue count below 7 keeps yellow locked.
			NoteTxt.text = "To Unlock This Clear 50% of Pond Series.";
			
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 0f, "time", 0.9f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.9f));
			
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 100f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 5f));

		} else if (CurrentMission_3 < 2) {
			BarYellow_PerText.text = "new";
		}
		iTween.MoveTo (RibbionRed, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionBlue, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionYellow, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.25f));
		iTween.MoveTo (RibbionPurple, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionGreen, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
	}
	
	public void PurpleBarClick()
	{
		//lock
		if (CurrentMission_3 < 5) {

			// The same rule as btnPurple in Start: a yellow count below 5 keeps purple locked.
			NoteTxt.text = "To Unlock This Clear 50% of Lake Series.";

			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 0f, "time", 0.9f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.9f));
		
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 100f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 5f));
	
		} else if (CurrentMission_4 < 2) {
			BarPurple_PerText.text = "new";
		}
		iTween.MoveTo (RibbionRed, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionBlue, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionYellow, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionPurple, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.25f));
		iTween.MoveTo (RibbionGreen, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
	}
	
	/// <summary>
	/// Green unlocks only when all four earlier counts pass their thresholds: red above 14, blue
	/// above 10, yellow above 7 and purple above 9. For example, 15, 11, 8 and 10 pass, while 15,
	/// 11, 8 and 9 do not. Only this handler sets btnGreen.interactable.
	/// </summary>
	public void GreenBarClick()
	{
		//lock for final level
		if(CurrentMission_4 > 9 && CurrentMission_3 > 7 && CurrentMission_2 > 10 && CurrentMission_1 > 14)
		{
			btnGreen.interactable = true;
		}else
		{
			btnGreen.interactable = false;
			NoteTxt.text = "To Unlock This Clear 75% of Every Series.";

			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 0f, "time", 0.9f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.9f));
			
			iTween.MoveTo (CanvesNote, iTween.Hash ("y", 100f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 5f));

		}		

		iTween.MoveTo (RibbionRed, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionBlue, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionYellow, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionPurple, iTween.Hash ("x", -1000f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0f));
		iTween.MoveTo (RibbionGreen, iTween.Hash ("x", 20f, "time", 1f, "easeType", "easeInOutExpo", "loopType", "none", "delay", 0.25f));
	}
	
	
	public void PoolStartClick()
	{
		// Writing 2 makes later Start calls treat the tutorial as done, and hiding both hints
		// keeps them off the loading screen.
		PlayerPrefs.SetInt ("HowTo", 2);
		HowTo_2.SetActive (false);
		this.HowTo.SetActive (false);
		ProgressCanves.SetActive (true);
		// Assigning async starts OnGUI's bar. The other start handlers load scene indices 3 to 6
		// in the same way, without touching the tutorial pref.
		async = Application.LoadLevelAsync (2);
	}

	public void PondStartClick()
	{
		ProgressCanves.SetActive (true);
		async = Application.LoadLevelAsync (3);
	}

	public void LakeStartClick()
	{
		ProgressCanves.SetActive (true);
		async = Application.LoadLevelAsync (4);
	}

	public void RiverStartClick()
	{
		ProgressCanves.SetActive (true);
		async = Application.LoadLevelAsync (5);
	}
	
	public void SeaStartClick()
	{
		ProgressCanves.SetActive (true);
		async = Application.LoadLevelAsync (6);
	}
	  void OnGUI ()
	{
		if (async != null) {
			// The empty texture spans a third of the screen width, placed 35% from the left and
			// 70% down, at 30 pixels tall. The full texture's width is that third times
			// async.progress. For example, on a 1080-wide screen at progress 0.45, the fill is 360
			// × 0.45 = 162 pixels.
			GUI.DrawTexture (new Rect (Screen.width*0.35f, Screen.height*0.7f, Screen.width / 3, 30), emptyProgressBar);
			GUI.DrawTexture (new Rect (Screen.width*0.35f, Screen.height*0.7f, Screen.width / 3 * async.progress, 30), fullProgressBar);
		}
	}
	
	void Update(){
		// GetKey stays true every frame the key is held, so LoadLevel(0) can be requested on
		// several frames before the scene changes.
		if (Input.GetKey (KeyCode.Escape)) {
			Application.LoadLevel(0);
		}
	}
	
}
