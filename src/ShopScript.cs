/*
 * Runs the gun shop: Start shows an interstitial and loads the "UserPoints" balance and the owned
 * "GunModel" from PlayerPrefs. Each buy handler checks that its model is not already owned and
 * that the balance covers the price (2000, 3000 or 5000). It then deducts and saves the balance
 * and records the new model. It also slides a note panel in and back out after 5 seconds.
 * ArrowRight_Click cycles the three gun panels, and Escape or MainMenu loads scene 0.
 */
using UnityEngine;
using UnityEngine.UI;

using ChartboostSDK;

public class ShopScript : MonoBehaviour {

		//Text
		public GameObject CanvesNote;
		public Text NoteTxt;
		public Text MoneyTotalText;



		//Varables
		int UserMoney;
		/// <summary>
		/// Number of the owned gun, 0 when the key is unset. Only one model is stored, so buying a
		/// gun replaces the previous one.
		/// </summary>
		int GunModel; 

		public GameObject Gun_1_Panel;
		public GameObject Gun_2_Panel;
		public GameObject Gun_3_Panel;
		
		/// <summary>
		/// Tracks the step ArrowRight_Click takes next: 1 shows panel 2, 2 shows panel 3, and 0
		/// shows panel 1. Start sets 1, treating panel 1 as visible.
		/// </summary>
		private int selectedPanel = 1;


	void Start () {

		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.showInterstitial(CBLocation.Default);

		UserMoney = PlayerPrefs.GetInt ("UserPoints");
		
		if (UserMoney > 0) {
			MoneyTotalText.text = UserMoney.ToString();
			
		} else {
			MoneyTotalText.text = "00";
		}
		
		GunModel = PlayerPrefs.GetInt ("GunModel");
		selectedPanel = 1;

		print ("GUN MODEL:"+GunModel);
	}


	/// <summary>
	/// Clicking the owned model does nothing. A balance equal to the price buys the gun: 2000
	/// leaves 0, which displays as "00". A balance of 2500 saves 500, and 1999 shows only the
	/// refusal note.
	/// </summary>
	public void Buy_1_Click()
	{
		if(GunModel != 1)
		{
			if(UserMoney < 2000 )
			{
				NoteTxt.text = "Sorry you don't have money to buy this...!"; 
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				// The second tween waits 5 seconds, then slides the note back to y 500.
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
			}
			else 
			{
				UserMoney = UserMoney - 2000;
				PlayerPrefs.SetInt ("UserPoints", UserMoney);
				
				PlayerPrefs.SetInt ("GunModel", 1);
				GunModel = 1;
				
				NoteTxt.text = "You have purchased new gun...!";  
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
				
				// The total is read back from PlayerPrefs, so the display shows the stored
				// balance.
				UserMoney = PlayerPrefs.GetInt ("UserPoints");
				if (UserMoney > 0) {
					MoneyTotalText.text = UserMoney.ToString();
					
				} else {
					MoneyTotalText.text = "00";
				}
				
			}
		}
		
		
	}

	
	/// <summary>
	/// Follows the same rules as Buy_1_Click at a price of 3000, storing model 2.
	/// </summary>
	public void Buy_2_Click()
	{
		if(GunModel != 2)
		{
			if(UserMoney < 3000 )
			{
				NoteTxt.text = "Sorry you don't have money to buy this...!";  
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
			}
			else 
			{
				UserMoney = UserMoney - 3000;
				PlayerPrefs.SetInt ("UserPoints", UserMoney);
				
				PlayerPrefs.SetInt ("GunModel", 2);
				GunModel = 2;
				
				NoteTxt.text = "You have purchased new gun...!"; 
				
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
				
				UserMoney = PlayerPrefs.GetInt ("UserPoints");
				if (UserMoney > 0) {
					MoneyTotalText.text = UserMoney.ToString();
					
				} else {
					MoneyTotalText.text = "00";
				}
			}
		}
	}

	/// <summary>
	/// Follows the same rules as Buy_1_Click at a price of 5000, storing model 3.
	/// </summary>
	public void Buy_3_Click()
	{
		if(GunModel != 3)
		{
			if(UserMoney < 5000 )
			{
				NoteTxt.text = "Sorry you don't have money to buy this...!";  
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
			}
			else 
			{
				UserMoney = UserMoney - 5000;
				PlayerPrefs.SetInt ("UserPoints", UserMoney);
				
				PlayerPrefs.SetInt ("GunModel", 3);
				GunModel = 3;
				
				NoteTxt.text = "You have purchased new gun...!"; 
				
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
				iTween.MoveTo(CanvesNote, iTween.Hash("y", 500f, "time", 0.5f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  5.0f));
				UserMoney = PlayerPrefs.GetInt ("UserPoints");
				if (UserMoney > 0) {
					MoneyTotalText.text = UserMoney.ToString();
					
				} else {
					MoneyTotalText.text = "00";
				}
			}
		}
		
		
	}

	/// <summary>
	/// The shown panel slides to x 0 after a short delay, while the other two move to x -2000 in
	/// 0.2 seconds.
	/// </summary>
	public void ArrowRight_Click()
	{
		if(selectedPanel == 0)
		{
			iTween.MoveTo(Gun_1_Panel, iTween.Hash("x", 0, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.25f));
			iTween.MoveTo(Gun_2_Panel, iTween.Hash("x", -2000f, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Gun_3_Panel, iTween.Hash("x", -2000f, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			
			selectedPanel = 1;
		}
		else if(selectedPanel == 1)
		{
			iTween.MoveTo(Gun_1_Panel, iTween.Hash("x", -2000, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Gun_2_Panel, iTween.Hash("x", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.25f));
			iTween.MoveTo(Gun_3_Panel, iTween.Hash("x", -2000f, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			
			selectedPanel = 2;
		}
		else if(selectedPanel == 2)
		{
			iTween.MoveTo(Gun_1_Panel, iTween.Hash("x", -2000, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Gun_2_Panel, iTween.Hash("x", -2000f, "time", 0.2f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0f));
			iTween.MoveTo(Gun_3_Panel, iTween.Hash("x", 0f, "time", 1.0f, "easeType", "easeInOutExpo", "loopType", "none", "delay",  0.2f));
			
			selectedPanel = 0;
		}
	}


	/// <summary>
	/// Holding Escape returns to scene 0, the same scene MainMenu loads.
	/// </summary>
	void Update () {

		//Back
		if(Input.GetKey(KeyCode.Escape)) 
		{
			Application.LoadLevel(0);
		}
				
	}


	public void MainMenu()
	{
		Application.LoadLevel(0); 

	}
}
