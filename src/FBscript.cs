/*
 * Connects the game to Facebook. It initializes the SDK on Awake, and after initialization or a
 * successful login it requests the player's first name and a 128-pixel square avatar from the
 * Graph API. It pauses game time while the SDK covers the game, and offers link sharing and app
 * invites whose outcomes are only logged.
 */
using UnityEngine;
using System;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

public class FBscript : MonoBehaviour {

    public GameControllerScript gameController;

    public string appLinkURL;

    Color blackBG = new Color(0f, 0f, 0f);
    Color invisBG = new Color(0f, 0f, 0f, 0f);

    void Start ()
    {
                      
    }
    
    void Awake()
    {
        // Initialization starts in Awake, before this object's Start. SetInit runs when it
        // completes, and OnHideUnity runs whenever the SDK hides or shows the game.
        FB.Init(SetInit, OnHideUnity);
    }

    void SetInit()
    {
        // A session that is still logged in after initialization gets its profile fetched here,
        // without a new login.
        if (FB.IsLoggedIn)
        {
            Debug.Log("FB is logged in");
            GetFirstName();
            GetAvatar();
            
        }
        else
        {
            Debug.Log("FB is NOT logged in");
        }
    }

    void OnHideUnity(bool isGameShown)
    {
        if (!isGameShown)
        {
            // A time scale of 0 freezes everything driven by scaled Time.deltaTime, such as the
            // achievement pop-up timers, while the SDK covers the game; 1 restores normal speed.
            Time.timeScale = 0;
        }
        else
        {
            Time.timeScale = 1;
        }
    }

    public void FBlogin()
    {
        List<string> permissions = new List<string>();
        // Only the basic public profile is requested, which covers the first name and picture
        // fetched afterwards.
        permissions.Add("public_profile");

        FB.LogInWithReadPermissions(permissions, AuthCallBack);
    }

	void AuthCallBack(IResult result)
    {
        if (result.Error != null)
        {
            Debug.Log(result.Error);
        }
        else
        {
            // A result without an error can still leave the player logged out, for example when
            // the login is cancelled, so the login state is checked again.
            if (FB.IsLoggedIn)
            {
                Debug.Log("FB is logged in");
                GetFirstName();
                GetAvatar();
            }
            else
            {
                Debug.Log("FB is NOT logged in");
            }
        }
    }

    public void GetFirstName()
    {
        FB.API("/me?fields=first_name", HttpMethod.GET, DisplayUsername);
    }

    public void GetAvatar()
    {
        FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayAvatar);
    }

    void DisplayUsername(IResult result)
    {
        if (result.Error == null)
        {
                      
        }
        else
        {
            Debug.Log(result.Error);
        }
    }

    void DisplayAvatar(IGraphResult result)
    {
        if (result.Texture != null)
        {
            
        }
    }

    public void ShareBank()
    {
        // The current bank value is joined into the shared title text.
        FB.ShareLink(
                new System.Uri("https://play.google.com/store/apps/details?id=com.quabetro.volcano"),
                "I won £" + GameControllerScript.bank + " on Volcano Fruit Machine",
                "Download on Google Play now",
                callback: ShareCallback);
    }

    public void ShareJackot()
    {
        FB.ShareLink(
                new System.Uri("https://play.google.com/store/apps/details?id=com.quabetro.volcano"),
                "I just got the Jackpot on Volcano Fruit Machine",
                "Download on Google Play now",
                callback: ShareCallback);
    }

    public void ShareEruption()
    {
        FB.ShareLink(
                new System.Uri("https://play.google.com/store/apps/details?id=com.quabetro.volcano"),
                "I just got the Eruption Feature on Volcano Fruit Machine",
                "Download on Google Play now",
                callback: ShareCallback);
    }

    void ShareCallback(IResult result)
    {
        // Outcomes are checked in this order: cancellation, then an error, then a non-empty raw
        // result as success. A result with none of these logs nothing.
        if (result.Cancelled)
        {
            Debug.Log("Share cancelled");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on share");
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Share success");
        }
    }

    public void Invite()
    {

        FB.Mobile.AppInvite(
            new Uri("http://gamelink.example"),
            new Uri("https://i.ytimg.com/vi/NtgtMQwr3Ko/maxresdefault.jpg"),
            InviteCallback );
    }

    /// <summary>
    /// Uses the same outcome order as ShareCallback.
    /// </summary>
    void InviteCallback(IResult result)
    {
        if (result.Cancelled)
        {
            Debug.Log("Invite Cancelled");
        }
        else if (!String.IsNullOrEmpty(result.Error))
        {
            Debug.Log("Error on invite!");
        }
        else if (!String.IsNullOrEmpty(result.RawResult))
        {
            Debug.Log("Success on Invite");
        }
    }

}
