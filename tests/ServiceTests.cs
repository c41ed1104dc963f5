/*
 * Checks the game's service hooks after boot: Facebook sign-in and its link to PlayFab,
 * leaderboards built from several PlayFab accounts, the bonus question and its title-data gate,
 * purchases and OneSignal. Accounts are switched with LoginWithCustomID, and each request is
 * followed by a host wait before its result is read.
 */
using System;
using System.IO;
using System.Linq;
using Facebook.Unity;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine;
using Xunit;

public class ServiceTests : GameTest
{
    /// <summary>
    /// The result is set in the callback, so it is read only after the host wait.
    /// </summary>
    private static GetUserDataResult PublisherData()
    {
        GetUserDataResult data = null;
        PlayFabClientAPI.GetUserPublisherData(new GetUserDataRequest { PlayFabId = PlayFabLogin.Instance.playfabIdString }, r => data = r, null);
        Host.Wait(0);
        return data;
    }

    [Fact]
    public void Facebook_sign_in_shows_the_name_and_photo_and_publishes_them_to_the_linked_account()
    {
        Host.Boot();
        Assert.Contains("Misafir Kullanıcı", Host.Screen());
        Host.Click("Facebook");

        var screen = Host.Click("Facebook ile Bağlan");

        Assert.Contains("<fb_100001>\nDeneme Kullanıcı\n", screen);
        Assert.Contains("Hoş geldin!", screen);
        Assert.True(FB.IsLoggedIn);
        var data = PublisherData().Data;
        Assert.Equal("100001", data["FacebookId"].Value);
        Assert.Equal("Deneme Kullanıcı", data["Name"].Value);
        // Tamam closes the welcome; clicking Facebook again while signed in must not bring it
        // back, even after 2 seconds.
        Assert.DoesNotContain("[Tamam]", Host.Click("Tamam"));
        Host.Click("Facebook");
        Assert.DoesNotContain("Hoş geldin!", Host.Wait(2));
    }

    [Fact]
    public void A_failed_PlayFab_link_logs_Facebook_out()
    {
        Host.Boot();
        // Dropping the PlayFab session makes the link fail, which must sign Facebook out again and
        // log the PlayFab error.
        PlayFabClientAPI.ForgetAllCredentials();
        Host.Click("Facebook");

        var screen = Host.Click("Facebook ile Bağlan");

        Assert.False(FB.IsLoggedIn);
        Assert.False(FacebookActiveAppScript.Instance.isLoggedIn);
        Assert.Contains("Misafir Kullanıcı", screen);
        Assert.DoesNotContain("Hoş geldin!", screen);
        Assert.Contains("Must be logged in", Log.ToString());
    }

    [Fact]
    public void Leaderboards_list_values_names_and_photos_the_own_rank_and_friends_photos_apart()
    {
        Host.Boot();
        var login = PlayFabLogin.Instance;
        // Three other players; the first two linked their Facebook accounts.
        string[] names = { "Ayşe", "Mehmet", "Zeynep" };
        int[] values = { 1000, 3000, 2000 };
        // Ayşe and Mehmet link Facebook ids fb0 and fb1; Zeynep only publishes fb2 as publisher
        // data.
        for (int i = 0; i < 3; i++)
        {
            PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "test-" + names[i], CreateAccount = true }, r => { }, null);
            PlayerPrefs.SetString("FacebookId", "fb" + i);
            PlayerPrefs.SetString("UserName", names[i]);
            if (i < 2) login.LinkFacebookAccount("token" + i, ok => { });
            else login.ClientSetUserPublisherData("fb" + i, names[i]);
            login.LeaderBoard(values[i]);
            Host.Wait(0);
        }
        // The player leads and has not linked Facebook.
        PlayFabClientAPI.LoginWithCustomID(new LoginWithCustomIDRequest { CustomId = "test-player", CreateAccount = true }, r => login.playfabIdString = r.PlayFabId, null);
        login.LeaderBoard(5000);
        Host.Wait(0);

        login.GetLeaderBoard();
        login.myLeaderBoard();
        login.GetFriendLeaderboardScore();
        Host.Wait(4);

        // Values come back highest first: the player's 5000, then Mehmet 3000, Zeynep 2000, Ayşe
        // 1000. Photos are named "fb_" plus the Facebook id, so the player, with no id, gets "fb_"
        // and no name.
        Assert.Equal(new[] { 5000, 3000, 2000, 1000 }, login.LeaderBoard_Puan.Take(4));
        Assert.Equal(new[] { null, "Mehmet", "Zeynep", "Ayşe" }, login.LeaderBoard_Name.Take(4));
        Assert.Equal(new[] { "fb_", "fb_fb1", "fb_fb2", "fb_fb0" }, login.iconList.Take(4).Select(s => s.name));
        Assert.Equal(1, login.mySıralama);
        Assert.Equal(5000, login.myPuan);
        // Only the two Facebook-linked players appear among friends, again highest first: Mehmet
        // 3000, then Ayşe 1000.
        Assert.Equal(new[] { 3000, 1000 }, login.Friend_LeaderBoard_Puan.Take(2));
        Assert.Equal(new[] { "fb_fb1", "fb_fb0" }, login.Friend_iconList.Take(2).Select(s => s.name));
        Assert.DoesNotContain("Exception", Log.ToString());
    }

    [Fact]
    public void A_bonus_question_pick_shows_its_colour_then_the_result_popup_until_Devam()
    {
        Host.Boot();
        Assert.Contains("Milyonluk Soru", Host.Screen());

        // Amazon is the wrong pick and Nil the right one; after Devam the question stays closed
        // even across a restart.
        var screen = Host.Click("Amazon");
        Assert.Contains("[Amazon] <yanlis cevap butonu>\n[Nil] <dogru cevap butonu>", screen);
        Assert.Contains("Maalesef yanlış cevap!", screen);

        Assert.DoesNotContain("Milyonluk Soru", Host.Click("Devam"));
        Host.Command("quit");
        Host.Boot();
        Assert.DoesNotContain("Milyonluk Soru", Host.Screen());
    }

    /// <summary>
    /// The question shows only when the title data's WhichQuestion_New differs from the saved
    /// WhichQuestion: 0 with nothing saved stays hidden, 1 against 2 shows, 1 against 1 stays
    /// hidden.
    /// </summary>
    [Theory]
    [InlineData(0, 0, false)]
    [InlineData(2, 1, true)]
    [InlineData(1, 1, false)]
    public void The_bonus_question_opens_only_for_a_new_number(int saved, int titleData, bool shown)
    {
        var file = Path.GetTempFileName();
        File.WriteAllText(file, "WhichQuestion_New=" + titleData + "\n");
        Environment.SetEnvironmentVariable("PLAYFAB_TITLE_DATA", file);
        if (saved != 0) PlayerPrefs.SetInt("WhichQuestion", saved);
        PlayerPrefs.Save();

        Host.Boot();
        File.Delete(file);

        Assert.Equal(shown, Host.Screen().Contains("Milyonluk Soru"));
    }

    [Fact]
    public void An_unpaid_purchase_is_logged_and_a_paid_one_closes_the_shop()
    {
        Host.Boot();
        Host.Click("Mağaza");

        // Unpaid, the shop stays open with its packages and the failure is logged; answerPaid is
        // put back in finally even if the assertion fails.
        Assert.Contains("[Paket 1", Host.Click("Paket 1"));
        Assert.Contains("Satın alma başarısız", Log.ToString());

        InAppManager.Instance.answerPaid = true;
        try { Assert.DoesNotContain("[Paket", Host.Click("Paket 2")); }
        finally { InAppManager.Instance.answerPaid = false; }
    }

    [Fact]
    public void OneSignal_starts_at_boot_with_notifications_shown_in_focus()
    {
        Host.Boot();
        Assert.Contains("OneSignal başlatıldı", Log.ToString());
        Assert.Equal(OneSignal.OSInFocusDisplayOption.Notification, OneSignal.inFocusDisplayType);
    }
}
