/*
 * Logs the device into PlayFab on Start, then loads title data that can override which_Question
 * and showAdsCount. Other PlayFab client calls depend on the session that OnLoginSuccess confirms.
 * The player's Facebook id and name are published as public publisher data, which the leaderboard
 * methods read back for each ranked player. GetLeaderBoard and GetFriendLeaderboardScore append
 * one row per entry to parallel lists of ids, names and scores. Scores are added at once, but ids
 * and names arrive later by callback into slots reserved up front, so coroutines wait before
 * asking FacebookActiveAppScript for each row's profile picture.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;
using Facebook.Unity;
using DG.Tweening;
using System;

public class PlayFabLogin : SingletonComponent<PlayFabLogin>
{
    // Start is called before the first frame update
    public int showAdsCount = 100;//Adsleri gösterecek soru sayısı
    /// <summary>
    /// Starts at 0 and is replaced by the title data key WhichQuestion_New after login, if that key
    /// exists.
    /// </summary>
    public int which_Question;
    public string FB_ID;
    /// <summary>
    /// Not assigned in this class; GetLeaderBoard subtracts it from the reset time to get
    /// resetKalanSüre.
    /// </summary>
    public DateTime playfabTime;
    public string uniqueId;
    public bool isLogin = false;
    public string playfabIdString;
    public int specialOfferActiveQuestion;
    public int specialOfferCoin;
    public int isUserNameSet;
    /// <summary>
    /// Global top-ten rows: index k in FacebookId_List, LeaderBoard_Name and LeaderBoard_Puan
    /// refers to the same player.
    /// </summary>
    public List<string> FacebookId_List;
    public List<string> LeaderBoard_Name;
    public List<int> LeaderBoard_Puan;
    public List<Sprite> iconList;

    /// <summary>
    /// resetTime is the next statistic reset in local time plus one day, and addedresetTime holds a
    /// copy of it.
    /// </summary>
    public DateTime resetTime;
    public DateTime addedresetTime;
    public TimeSpan resetKalanSüre;
    //MySıralama

    public int mySıralama;
    public string myName;
    public int myPuan;

    //---Arkadaslar

    public List<string> Friend_FacebookId_List;
    public List<string> Friend_LeaderBoard_Name;
    public List<int> Friend_LeaderBoard_Puan;
    public List<Sprite> Friend_iconList;

    public void Start()
    {
        // The object survives scene loads, so the lists filled here stay readable from later
        // scenes.
        DontDestroyOnLoad(this.gameObject);
        // The lists are created only here; the leaderboard calls append rows to them and never
        // replace them.
        LeaderBoard_Name = new List<string>();
        LeaderBoard_Puan = new List<int>();
        FacebookId_List = new List<string>();
        iconList = new List<Sprite>();

        Friend_LeaderBoard_Name = new List<string>();
        Friend_LeaderBoard_Puan = new List<int>();
        Friend_FacebookId_List = new List<string>();
        Friend_iconList = new List<Sprite>();

        PlayFabSettings.TitleId = "YOUR_PLAYFAB_TITLE_ID"; // Please change this value to your own titleId from PlayFab Game Manager
        // Using the device id as the custom id ties one PlayFab account to each device.
        // CreateAccount makes that account on the first run and reuses it afterwards.
        var request = new LoginWithCustomIDRequest
        {
            CustomId = SystemInfo.deviceUniqueIdentifier,
           
            CreateAccount = true
        };
        // The call is asynchronous; its outcome arrives in OnLoginSuccess or OnLoginFailure.
        PlayFabClientAPI.LoginWithCustomID(request, OnLoginSuccess, OnLoginFailure);
    }
    void OnLoginSuccess(LoginResult result)
    {
        Debug.Log("Congratulations, you made your first successful API call!");
        // Title data is requested first but answers asynchronously, so which_Question and
        // showAdsCount can still change after isLogin becomes true.
        ClientGetTitleData();
        Debug.Log("BABOOOOOOOOOOLİ" + PlayFabClientAPI.IsClientLoggedIn());
        Debug.Log(string.Format("Login Successful. Welcome Player:{0}!", result.PlayFabId));
        playfabIdString = result.PlayFabId;
        // The PlayFab id is also persisted under the PlayerPrefs key PlayFabId, so it can be read
        // without this object.
        PlayerPrefs.SetString("PlayFabId", playfabIdString);
        PlayerPrefs.Save();
        // These flags are set last, only after the id has been stored.
        isLogin = true;
        isReady = true;
    }
    /// <summary>
    /// Links a Facebook access token to the logged-in account and reports the outcome through
    /// callback as true or false.
    /// </summary>
    public void LinkFacebookAccount(string accessToken, Action<bool> callback)
    {
        LinkFacebookAccountRequest RequestFacebookLink = new LinkFacebookAccountRequest
        {
            AccessToken = accessToken,
            ForceLink = true         
        };

        PlayFabClientAPI.LinkFacebookAccount(RequestFacebookLink,

        successResult => {
            // The id and name come from PlayerPrefs keys saved by other code. The callback fires
            // as soon as the publish request is sent, before that request's own result arrives.
            string facebookId = PlayerPrefs.GetString("FacebookId");
            string nameSurname = PlayerPrefs.GetString("UserName");
            ClientSetUserPublisherData(facebookId, nameSurname);
            callback?.Invoke(true);
        },
        failResult => {
            callback?.Invoke(false);
            // A failed link is logged through the same error report used for login failures.
            OnLoginFailure(failResult);
        },
        null);
    }
    void OnLoginFailure(PlayFabError error)
    {
        Debug.LogWarning("Something went wrong with your first API call.  :(");
        Debug.LogError("Here's some debug information:");
        Debug.LogError(error.GenerateErrorReport());
    }
    /// <summary>
    /// Scans every title data entry for two keys and ignores the rest. A missing key leaves the
    /// field unchanged, so showAdsCount stays 100 by default. int.Parse throws on a non-numeric
    /// value, which ends the scan inside the callback.
    /// </summary>
    public void ClientGetTitleData()
    {
        GetTitleDataRequest request = new GetTitleDataRequest();
        PlayFabClientAPI.GetTitleData(request, (result) =>
        {
            Debug.Log("Got the following titleData:");
            foreach (var eachTitleData in result.Data)
            {
                if (eachTitleData.Key == "WhichQuestion_New")
                {
                    which_Question = int.Parse(eachTitleData.Value);
                    Debug.LogError("WhichQuestion_New" + which_Question);
                }
                if (eachTitleData.Key == "Ad_QuestionCount")
                {
                    showAdsCount = int.Parse(eachTitleData.Value);
                    Debug.LogError("showAdsCount" + showAdsCount);
                }
              

            }
        }, (error) =>
        {
            Debug.Log("Got error getting titleData:");
            Debug.Log(error.ErrorMessage);
        });
    }
   
    /// <summary>
    /// Public permission makes both keys readable for other players. ClientGetUserPublisherData
    /// relies on this to fetch names and Facebook ids for leaderboard rows.
    /// </summary>
    public void ClientSetUserPublisherData(string facebookId, string name)
    {
        var request = new UpdateUserDataRequest()
        {
            Data = new Dictionary<string, string>()
            {
                {"FacebookId", facebookId },
                {"Name", name }
            },
            Permission = UserDataPermission.Public
        };
        PlayFabClientAPI.UpdateUserPublisherData(request, (result) =>
        {
            Debug.Log("Complete setting Regular User Publisher Data");
        }, (error) =>
        {
            Debug.Log("Error setting Regular User Publisher Data");
            Debug.Log(error.GenerateErrorReport());
        });
    }
    /// <summary>
    /// Fills the global lists when isFacebook is false, and the friend lists when it is true. The
    /// row's places are taken at the request, in rank order, so a late answer or a missing key
    /// (left null) does not shift the rows after it.
    /// </summary>
    public void ClientGetUserPublisherData(string PlayfabIdS,bool isFacebook=false)
    {
        GetUserDataRequest request = new GetUserDataRequest();
        request.PlayFabId = PlayfabIdS;
        // Example: with 3 global rows already present, row is 3, the two null placeholders take
        // index 3, and the callback writes into index 3.
        int row = isFacebook ? Friend_FacebookId_List.Count : FacebookId_List.Count;
        (isFacebook ? Friend_FacebookId_List : FacebookId_List).Add(null);
        (isFacebook ? Friend_LeaderBoard_Name : LeaderBoard_Name).Add(null);
        PlayFabClientAPI.GetUserPublisherData(request, (result) =>
        {

            if (result.Data.ContainsKey("FacebookId"))
            {
                // FB_ID holds whichever id arrived last across all requests, not the id for this
                // row.
                FB_ID = result.Data["FacebookId"].Value;
                if (!isFacebook)
                {
                    FacebookId_List[row] = FB_ID;
                }
                else
                {
                    Friend_FacebookId_List[row] = FB_ID;
                }
               
            }
            if (result.Data.ContainsKey("Name"))
            {
                string Name = result.Data["Name"].Value;
                if (!isFacebook)
                {
                    LeaderBoard_Name[row] = Name;
                }
                else
                {
                    Friend_LeaderBoard_Name[row] = Name;
                }
            }
          
        }, (error) =>
        {
            Debug.Log("Got error getting Regular Publisher Data:");
            Debug.Log(error.GenerateErrorReport());
        });

    }
    /// <summary>
    /// Submits topPuan to Multiplayer_LeaderBoard, the same statistic that the global, own-rank and
    /// friend reads query.
    /// </summary>
    public void LeaderBoard(int topPuan)
    {
        var request = new UpdatePlayerStatisticsRequest
        {
            Statistics = new List<StatisticUpdate> {
                new StatisticUpdate{StatisticName="Multiplayer_LeaderBoard",Value=topPuan },
            }
        };
        PlayFabClientAPI.UpdatePlayerStatistics(request, (result) =>
        {
            Debug.Log("User statistics updated");
            Debug.Log("Top Puan = " + topPuan);
        }, (error) =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }
 
    public void GetLeaderBoard()
    {
        
        // Asks for the top ten entries. Display names are requested, but rows take their names
        // from publisher data instead.
        var request = new GetLeaderboardRequest
        {
            StatisticName = "Multiplayer_LeaderBoard",
            MaxResultsCount = 10,
            ProfileConstraints = new PlayerProfileViewConstraints
            {
                ShowDisplayName = true
            }
        };
        PlayFabClientAPI.GetLeaderboard(request, (result) =>
        {
            Debug.Log("LEADERBOARD ALINDI");
            // Example: if the next reset is Monday 03:00 local time, resetTime becomes Tuesday
            // 03:00. With playfabTime at Sunday 15:00, resetKalanSüre is 1 day 12 hours.
            resetTime = result.NextReset.Value.ToLocalTime().AddDays(1);
            addedresetTime = resetTime;
            Debug.LogError( "1 SAAT EKLENDİ BİTİŞ = " + addedresetTime.Day + "-" + addedresetTime.Hour);
            resetKalanSüre = addedresetTime - playfabTime;
            Debug.LogError("RESET TİME = " + resetKalanSüre.Days + "-" + resetKalanSüre.Hours);
            // The loop is bounded by both 10 and the entry count, so fewer than ten entries is
            // handled. An entry with a null PlayFabId adds no row at all.
            for (int k = 0; k < 10 && k < result.Leaderboard.Count; k++)
            {
                if (result.Leaderboard[k].PlayFabId != null)
                {
                 
                    // The publisher data request reserves the id and name slots, and the score is
                    // added in the same step. This keeps the score index equal to the reserved
                    // row.
                    ClientGetUserPublisherData(result.Leaderboard[k].PlayFabId + "", false);
                    // Scores are added synchronously, but names are filled in later by the
                    // publisher data callbacks.
                    LeaderBoard_Puan.Add(result.Leaderboard[k].StatValue);

                }
            }
            // Started only after every row has been reserved, so the picture loop sees the full
            // list length.
            StartCoroutine(getLeaderboard_Enum());

        }, (error) =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }
    /// <summary>
    /// The 1.5 s wait gives the publisher data callbacks time to fill in ids; a row whose answer
    /// has not arrived still holds null when read. Pictures for the first ten rows are requested
    /// one every 0.5 s, and false routes them to the global list.
    /// </summary>
    public IEnumerator getLeaderboard_Enum()
    {
        yield return new WaitForSeconds(1.5f);

        for (int k = 0; k < 10 && k < FacebookId_List.Count; k++)
        {
            Debug.Log("K = " + k + " === " + FacebookId_List[k]);
            string id = FacebookId_List[k];

            SingletonComponent<FacebookActiveAppScript>.Instance.getProfilePictrue_LeaderBoard(id, false);
            yield return new WaitForSeconds(0.5f);
        }
    }
    
    /// <summary>
    /// Asks for a one-entry window around this player, so Leaderboard[0] is the player's own entry.
    /// </summary>
    public void myLeaderBoard()
    {
        
        var request = new GetLeaderboardAroundPlayerRequest()
        {
            StatisticName = "Multiplayer_LeaderBoard",
            PlayFabId = playfabIdString,
            MaxResultsCount = 1
        };
        PlayFabClientAPI.GetLeaderboardAroundPlayer(request, (result) =>
        {
            Debug.Log("MY LEADERBOARD ALINDI");
            // Position is zero-based, so position 0 becomes rank 1. The name comes from
            // PlayerPrefs rather than from the server.
            mySıralama = result.Leaderboard[0].Position + 1;
            myName = PlayerPrefs.GetString("UserName");
            myPuan = result.Leaderboard[0].StatValue;
            Debug.Log(mySıralama + myName + myPuan);
        }, (error) =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }

    public void GetFriendLeaderboardScore()
    {
        // Requests up to 11 friend entries, starting at position 0.
        var request = new GetFriendLeaderboardRequest
        {
            StatisticName = "Multiplayer_LeaderBoard",
            MaxResultsCount = 11,
            StartPosition = 0
            
        };
        PlayFabClientAPI.GetFriendLeaderboard(request, (result) =>
        {


            Debug.Log("ASDQ = " + result.Leaderboard.Count);
            for (int i = 0; i < result.Leaderboard.Count; i++)
            {
                // Only entries with a display name get a row and a score. Example: 11 entries with
                // 2 unnamed ones give 9 friend rows.
                if (result.Leaderboard[i].DisplayName != null)
                {
                    ClientGetUserPublisherData(result.Leaderboard[i].PlayFabId + "",true);
                    Friend_LeaderBoard_Puan.Add(result.Leaderboard[i].StatValue);
                    Debug.LogError("ANOOOOOOOV =  --- " + result.Leaderboard[i].Position + " - " + result.Leaderboard[i].DisplayName + " - " + result.Leaderboard[i].StatValue);
                }
               
            }
            // Passes the total row count, including rows skipped for having no display name; the
            // photo loop stops at the friends' id list.
            StartCoroutine(Friend_getLeaderboard_Enum(result.Leaderboard.Count));

        }, (error) =>
        {
            Debug.LogError(error.GenerateErrorReport());
        });
    }
    public IEnumerator Friend_getLeaderboard_Enum(int count)
    {
        yield return new WaitForSeconds(1.5f);
        // After the wait, an empty leaderboard requests no pictures. Otherwise the loop stops at
        // whichever is smaller, count or the number of friend ids.
        if (count != 0)
        {
            for (int k = 0; k < count && k < Friend_FacebookId_List.Count; k++)
            {
                // Friends' photos are requested from Friend_FacebookId_List and land in Friend_iconList.
                Debug.Log("K = " + k + " === " + Friend_FacebookId_List[k]);
                string id = Friend_FacebookId_List[k];

                SingletonComponent<FacebookActiveAppScript>.Instance.getProfilePictrue_LeaderBoard(id,true);
                yield return new WaitForSeconds(0.5f);
            }
        }
      
    }
}
