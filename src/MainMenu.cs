/*
 * Runs the start menu. Buttons open external pages, load scene 1 to play or scene 7 for the shop,
 * and share a text message through an Android send intent. Escape quits at once if a rating was
 * already recorded; otherwise it opens a rate prompt, and every choice in that prompt quits the
 * app, with only a rating also stored.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenu : MonoBehaviour {
		private string subject = "Best Sniper Shooting Game";
		private string body = "https://play.google.com/store/apps/details?id=com.example.DeadlyShooterWater";
		private string androidAppUrl = "market://details?id=com.example.DeadlyShooterWater";
	
	void Start () {
		// Caches the default-location interstitial at start; this script never shows it.
		Chartboost.cacheInterstitial(CBLocation.Default);
	}
	public void facebookClick()
	{
			Application.OpenURL("https://www.facebook.com/pages/Example-Team/0000000000000000");
	}

	public void StoreClick()
	{
			
			Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");

	}

	public void PlayClick()
	{
			Application.LoadLevel(1);
	}

	public void ShopClick()
	{
			Application.LoadLevel(7);
	}
	void Update()
	{
			if (Input.GetKeyUp(KeyCode.Escape))
			{
				 
				 // GetInt returns 0 for a key that was never set, so a fresh install sees the
				 // prompt. OnRatePopUpClose writes 5 after a rating, and any positive value skips
				 // the prompt.
				 int isRate = PlayerPrefs.GetInt("Rated");
					if (isRate > 0)
					{
							Application.Quit();
					}
					else
					{
							MobileNativeRateUs rate = new MobileNativeRateUs("Like this game?", "Please rate to support future updates!");
							rate.SetAndroidAppUrl(androidAppUrl);
							// The handler must be attached before Start opens the dialog, or the
							// choice would not be acted on.
							rate.OnComplete += OnRatePopUpClose;
							rate.Start();
					}

			}
	}
	void OnRatePopUpClose(MNDialogResult result)
	{
			switch (result)
			{
			case MNDialogResult.RATED:
				{
						// handle positive button click here
						PlayerPrefs.SetInt("Rated", 5);
						Application.Quit();
				} break;
			case MNDialogResult.REMIND:
				{

						// handle remind button click here
						Application.Quit();
				} break;
			case MNDialogResult.DECLINED:
				{
						// handle negative button click here
					Application.Quit();
				} break;
			}

	}

	public void Share_Click()
	{

						// Builds an ACTION_SEND intent of type text/plain with the subject and the
						// store link as its text, then starts it from Unity's current activity.
						// Any exception from the Java bridge is swallowed, so a failure leaves the
						// menu as it was, with no message.
						try {

										AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject ("android.content.Intent");
										intentObject.Call<AndroidJavaObject> ("setAction", intentClass
				.GetStatic<string> ("ACTION_SEND"));

										intentObject.Call<AndroidJavaObject> ("setType", "text/plain");

										intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_SUBJECT"), subject);

				
										intentObject.Call<AndroidJavaObject> ("putExtra", intentClass.GetStatic<string> ("EXTRA_TEXT"), body);




										AndroidJavaClass unity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer");

										AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject> ("currentActivity");

				
										currentActivity.Call ("startActivity", intentObject);

						} catch (System.Exception) {
						}


	}
}
