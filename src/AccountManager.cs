/*
 * Wraps Android system calls made through Unity's Java bridge. Awake looks up the Android account
 * service and the platform email-address pattern once, and getUserAccounts reuses both to return
 * only account names that match the pattern. getCurrentUserAccount reads currentAccount from the
 * GooglePlayManager instance. getMobileId queries the secure settings store for the device id
 * through the current activity's content resolver.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

	public class AccountManager : Singleton<AccountManager>
	{

		AndroidJavaObject accountAndroidManager;

		AndroidJavaObject pattern;
					
		/// <summary>
		/// Both fields set here are dereferenced in getUserAccounts, so Awake has to run before any
		/// account lookup.
		/// </summary>
		protected override void Awake(){

			base.Awake();

			AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject currentActivity = ajc.GetStatic<AndroidJavaObject>("currentActivity");
			
			// Access AccountManager
			AndroidJavaClass accountManager = new AndroidJavaClass("android.accounts.AccountManager");
			// The static get(Context) returns the account service bound to the current activity.
			accountAndroidManager =  accountManager.CallStatic<AndroidJavaObject>("get", currentActivity);
			
			AndroidJavaClass patternManager = new AndroidJavaClass("android.util.Patterns");
			pattern =  patternManager.GetStatic<AndroidJavaObject >("EMAIL_ADDRESS"); 
		}

		public String[] getUserAccounts(){	
		

			List<String> emailAccounts = new List<String>();
					
			AndroidJavaObject[] accounts =  accountAndroidManager.Call<AndroidJavaObject[]>("getAccounts");
			
			for(int i=0; i < accounts.Length; i++){

				String email =   accounts[i].Get<string>("name");
				// Each account name goes through the EMAIL_ADDRESS pattern's matcher, and names
				// that are not whole email addresses are dropped. If no account matches, the
				// result is an empty array.
				bool isValid = pattern.Call<AndroidJavaObject>("matcher", email).Call<bool>("matches");
				
				
				if(isValid){ 
					Debug.Log(  "ACCOUNT["+i+"] = " + accounts[i].Get<string>("name"));
					emailAccounts.Add(email);

				}
			}
			return emailAccounts.ToArray();
		}
	
		public String getCurrentUserAccount()
		{	
			String email = string.Empty;
			email = SA_Singleton<GooglePlayManager>.Instance.currentAccount;
			
			return email;
			
		}
		
		/// <summary>
		/// Reads the android_id secure setting. Unlike getUserAccounts, it fetches the current
		/// activity again instead of using the fields set in Awake.
		/// </summary>
		public String getMobileId() {
			String id = string.Empty;
			
			AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			
			AndroidJavaObject cr = unityClass.GetStatic<AndroidJavaObject>("currentActivity");
			AndroidJavaObject objResolver = cr.Call<AndroidJavaObject>("getContentResolver");
			AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
			
			id = secure.CallStatic<string>("getString", objResolver, "android_id");
			return id;
		}
		
	}
