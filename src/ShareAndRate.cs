/*
 * Shares a fixed subject and body text through the Android share sheet, and opens a store page for
 * rating. The coroutine waits for the end of the frame, then builds an ACTION_SEND intent of type
 * text/plain with subject and text extras. It wraps the intent in a chooser titled "Share Via" and
 * starts it from Unity's current activity. The iOS handler does nothing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ShareAndRate : MonoBehaviour {

	string subject = "Stunt Bike Trials 2019";
	string body = 
	"https://play.google.com/store/apps/details?id=com.example.stunt.bike.trials2019";

	public void OnAndroidTextSharingClick()
	{
		StartCoroutine(ShareAndroidText());
	}

	IEnumerator ShareAndroidText()
	{
		yield return new WaitForEndOfFrame();
		// AndroidJavaClass works only in an Android player; elsewhere these calls throw.
		AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
		AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
		intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
		intentObject.Call<AndroidJavaObject>("setType", "text/plain");
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
		intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);
		AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

		// The chooser makes the system list every app that can take plain text instead of opening
		// a default one.
		AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
		currentActivity.Call ("startActivity", jChooser);
	}

	public void OniOSTextSharingClick()
	{
	}

	public void RateUs(){
		// The market: scheme is opened by a store app on the device when one is installed.
		Application.OpenURL ("market://details?id=YOUR_ID");

	}

}
