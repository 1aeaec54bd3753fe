/*
 * Runs the Facebook SDK in order: init, then login with the public_profile read permission, then a
 * queued action. Each step calls the next directly when it is already done. feedShare queues the
 * feed post as that action, so the post happens only after both init and login succeed. The queued
 * delegate is cleared after it runs, and on failure it stays queued for the next attempt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class FacebookManager : Singleton<FacebookManager> {

    private Action actionCallback;

    public void init() {
        init(null);
    }

    private void init(Action callback) {

        if (callback != null) {
            // Callbacks accumulate with +=, so several queued actions all run on the next
            // successful login.
            actionCallback += callback;
        }

        if (!FB.IsInitialized) {
            FB.Init(onInitComplete, null);
        } else {
            onInitComplete();
        }
    }

    private void onInitComplete() {

        if (FB.IsInitialized) {
            login();
        } else {
            Debug.Log("FB init failed!");
        }
    }

    private void login() {

        if (!FB.IsLoggedIn) {
            List<string> perms = new List<string>();
            perms.Add("public_profile");
            FB.LogInWithReadPermissions(perms, onLoginComplete);
        } else {
            onLoginComplete();
        }

    }

    private void onLoginComplete(IResult result = null){

        // A null result means login was skipped because the user was already logged in. Otherwise
        // the login counts as successful when there is no error or the SDK reports a logged-in
        // user anyway.
        if (result == null || result.Error == null || FB.IsLoggedIn) {

            Debug.Log("FB login comleted!");

            if (actionCallback != null) {
                actionCallback();
                actionCallback = null;
            }

        } else {
             Debug.Log("FB login failed! Error: " + result.Error);
        }

    }

    public void feedShare(string linkUrl, string linkCaption, string pictureUrl, string linkName) {

        init(delegate() {

            Uri linkUri = new Uri(linkUrl);
            string description = linkCaption;
                        
            // The caption is passed both as the link caption and as the description.
            FB.FeedShare("", linkUri, linkName, linkCaption, description, new Uri(pictureUrl), "", feedShareCallback);

        });
    }

    private void feedShareCallback(IShareResult result) {

        if (result.Cancelled || !String.IsNullOrEmpty(result.Error)) {
            Debug.Log("ShareLink Error: " + result.Error);
        } else {
            // Print post identifier of the shared content
            Debug.Log("ShareLink success! PostId = " + result.PostId);
        }

    }
}
