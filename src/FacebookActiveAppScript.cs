/*
 * Holds the Facebook session for the whole game. On Awake it initializes the SDK or activates the
 * app. An existing session, or a new login from FBLogin, sets isLoggedIn and sends Graph requests
 * whose callbacks cache the profile photo as a sprite and save the name under PlayerPrefs
 * "UserName". A new login also links the account to PlayFab and logs out if that link fails. The
 * leaderboard helpers fetch other users' pictures into PlayFabLogin's icon lists.
 */
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class FacebookActiveAppScript : SingletonComponent<FacebookActiveAppScript>
{   

    public GameObject DialogUsername;


    public string username;
    private Sprite photo;

    public bool isLoggedIn;

    

    private void Awake()
    {
        DontDestroyOnLoad(gameObject);

        // Init runs once; because the object survives scene loads, a later Awake with an
        // initialized SDK only activates the app.
        if(!FB.IsInitialized)
        {
            FB.Init(InitCallback,OnHideUnity);
        }
        else
        {
            FB.ActivateApp();
        }

    }

    private void InitCallback()
    {
        if(FB.IsInitialized)
        {
            FB.ActivateApp();
            // A session left from an earlier run counts as logged in without showing the login
            // dialog.
            if(FB.IsLoggedIn)
            {
                Debug.Log("FB TOKEN = " + (string.IsNullOrEmpty(FB.ClientToken) ? "none" : "set"));
                getProfilePictrue(FB.IsLoggedIn);
                getUserName(FB.IsLoggedIn);
                isLoggedIn = true;
                Debug.LogError("Facebook Login Success");
            }
            else
            {
                Debug.Log("FB TOKEN = " + (string.IsNullOrEmpty(FB.ClientToken) ? "none" : "set"));
                Debug.LogError("Facebook Login Failed");
            }


        }
        else
        {
            Debug.Log("Failed to Initialize the Facebook SDK");
        }
    }
    private void OnHideUnity(bool isGameShown)
    {
        // Time is paused while the Facebook UI hides the game and resumed when the game is shown
        // again.
        if(!isGameShown)
        {   
            Time.timeScale = 0;
        }
        else
        {   
            Time.timeScale = 1;
        }
    }

    public void FBLogin()
    {
        var permissions = new List<string> {"public_profile"};
        FB.LogInWithReadPermissions(permissions, AuthCallback);
        
    }

    private void AuthCallback(IResult result)
    {
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
        }
        else if (FB.IsLoggedIn)
        {
            // The user id is saved before linking, so it stays stored even if the PlayFab link
            // later fails.
            PlayerPrefs.SetString("FacebookId", Facebook.Unity.AccessToken.CurrentAccessToken.UserId);
            PlayerPrefs.Save();

            Debug.LogError("AAA = " + Facebook.Unity.AccessToken.CurrentAccessToken.UserId);

            // If linking with PlayFab fails the Facebook session is logged out and isLoggedIn is
            // cleared again.
            SingletonComponent<PlayFabLogin>.Instance.LinkFacebookAccount(Facebook.Unity.AccessToken.CurrentAccessToken.TokenString, (isSuccess) =>
            {
                if (isSuccess)
                {
                }
                else
                {
                    FB.LogOut();
                    isLoggedIn = false;
                }
            });
            // isLoggedIn is set right after the link request starts, so it reads true until a
            // failing link callback clears it.
            isLoggedIn = true;
            Debug.LogError("Facebook Login Success");
        }
        else
        {
            Debug.LogError("Facebook is not Login");
        }
        // Both fetches run for every result, but each one sends a request only when FB.IsLoggedIn
        // is true.
        getUserName(FB.IsLoggedIn);
        getProfilePictrue(FB.IsLoggedIn);

        PlayerPrefs.SetString("FB_Token", Facebook.Unity.FB.ClientToken);
        PlayerPrefs.Save();
    }  



    public void getUserName(bool isLoggedIn)
    {
        if(isLoggedIn == true)
        {
            FB.API("/me?fields=name", HttpMethod.GET, DisplayUsername);
            Debug.LogError("UserName i Aldım");
        }
        else
        {
            Debug.LogError("UserName i Alamadım");
        }
        
    }
    public void DisplayUsername(IResult result)
    {
        // An error result holds no "name" field.
        if (result.Error != null)
        {
            Debug.LogError(result.Error);
            return;
        }
        // FBLogin reads this key to fill its name labels.
        PlayerPrefs.SetString("UserName", result.ResultDictionary["name"].ToString());
        PlayerPrefs.Save();
        Debug.LogError("Hi there" + result.ResultDictionary["name"]);

    }
    public void getProfilePictrue(bool isLoggedIn)
    {
        if(isLoggedIn == true)
        {
            FB.API("/me/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayPhoto);
            Debug.LogError("1");
        }
        else
        {
            Debug.LogError("Profil Fotosunu alamadım");
            Debug.LogError("2");
        }
    }
    public void DisplayPhoto(IGraphResult result)
    {
        if(result == null)
        {
            Debug.LogError("resimi alamadım");
        }
        else
        {
           // Uses the 128x128 size the request asked for; the empty Vector2 puts the pivot at the
           // bottom-left corner.
           photo = Sprite.Create(result.Texture,new Rect(0, 0,128,128), new Vector2());
           Debug.LogError("PROFİL FOTOSUNU ALDIM");
        }
    }
    public Sprite profilPhoto()
    {
        
        // Null until the picture request has completed.
        return photo;
    }
    public void getProfilePictrue_LeaderBoard(string fb_Id, bool isFacebook = false)
    {   
        // With isFacebook false the sprite goes to iconList, with true to Friend_iconList; each is
        // appended when its response arrives, so list order follows response order.
        if(isFacebook == false)
        {
            FB.API("/"+ fb_Id + "/picture?type=square&height=128&width=128", HttpMethod.GET, Add_To_LeaderboardList);
        }
        else
        {
            FB.API("/"+ fb_Id + "/picture?type=square&height=128&width=128", HttpMethod.GET, Friend_Add_To_LeaderboardList);
        }
    }
    public void Add_To_LeaderboardList(IGraphResult result)
    {
        if(result == null)
        {
            Debug.LogError("resimi alamadım");
        }
        else
        {
           var photo = Sprite.Create(result.Texture,new Rect(0, 0,128,128), new Vector2());
           SingletonComponent<PlayFabLogin>.Instance.iconList.Add(photo);
           Debug.LogError("PROFİL FOTOSUNU ALDIM");
        }
    }
    public void Friend_Add_To_LeaderboardList(IGraphResult result)
    {
        if(result == null)
        {
            Debug.LogError("resimi alamadım");
        }
        else
        {
           var photo = Sprite.Create(result.Texture,new Rect(0, 0,128,128), new Vector2());
           SingletonComponent<PlayFabLogin>.Instance.Friend_iconList.Add(photo);
           Debug.LogError("PROFİL FOTOSUNU ALDIM");
        }
    }
}
