// Stand-in for the device's native rate dialog (MobileNativeRateUs), not the dialog itself: it
// prints its question and takes the answer from the next typed line: rate, remind or decline.
using System;
using UnityEngine;

public enum MNDialogResult
{
	RATED,
	REMIND,
	DECLINED
}

public class MobileNativeRateUs
{
	readonly string title, message;
	string appUrl;

	public event Action<MNDialogResult> OnComplete;

	public MobileNativeRateUs(string title, string message)
	{
		this.title = title;
		this.message = message;
	}

	public void SetAndroidAppUrl(string url)
	{
		appUrl = url;
	}

	// Rating opens the app's store address, as the phone's dialog does; any other line declines.
	public void Start()
	{
		Debug.Log(title + " " + message + " [rate / remind / decline]");
		string answer = (Console.ReadLine() ?? "").Trim();
		MNDialogResult result = answer == "rate" ? MNDialogResult.RATED : answer == "remind" ? MNDialogResult.REMIND : MNDialogResult.DECLINED;
		if (result == MNDialogResult.RATED)
			Application.OpenURL(appUrl);
		if (OnComplete != null)
			OnComplete(result);
	}
}
