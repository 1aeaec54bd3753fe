/*
 * Opens Android's share chooser with a localized text message. share hides the share button image
 * and starts a coroutine. The coroutine waits for the end of the frame, builds an ACTION_SEND text
 * intent, and starts the chooser. isProcessing keeps a second coroutine from starting while one
 * runs, and the image is shown again when the coroutine ends. In the editor no intent is sent.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SocialNetworkManager : MonoBehaviour {

	private bool isProcessing;

	public Image buttonShare;


	public void share() {
		
        // The image is hidden even when a share is already running, and the running coroutine
        // re-enables it.
        buttonShare.enabled = false;
		if (!isProcessing) {		
			StartCoroutine (shareCoroutine ());
		}
		
	}

	private IEnumerator shareCoroutine() {
		
		isProcessing = true;
		yield return new WaitForEndOfFrame ();
		
		if (!Application.isEditor) {
			
			AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
			AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
			intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));
			intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), Locale.native_share_message);
			intentObject.Call<AndroidJavaObject>("setType", "text/plain");
			AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject chooserObject = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, Locale.native_share_title);	
			currentActivity.Call("startActivity", chooserObject);
			// After the chooser launches, a separate coroutine requests a fixed address and
			// ignores the response.
			StartCoroutine( rateButtonCounter() );	
		}
		
	    isProcessing = false;
        buttonShare.enabled = true;
		
	}
	
	private IEnumerator rateButtonCounter() {
		WWW www = new WWW ("http://goo.gl/EEEMph");
		yield return www;
	}




}
