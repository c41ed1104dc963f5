/*
 * Plays bot matches through the host from the main menu: pick "2 Kişilik" and a room, start,
 * answer, then check the end screen, the logged result, the streak prefs and the leaderboard
 * score. The last test calls Multiplayer_Manager.return_Bot directly to check how the bot's step
 * is chosen.
 */
using System.Collections.Generic;
using PlayFab;
using UnityEngine;
using Xunit;

public class BotTests : GameTest
{
    /// <summary>
    /// Asks for the player's own leaderboard entry and waits zero seconds through the host before
    /// reading myPuan, so the value read comes after the request.
    /// </summary>
    private static int LeaderboardValue()
    {
        PlayFabLogin.Instance.myLeaderBoard();
        Host.Wait(0);
        return PlayFabLogin.Instance.myPuan;
    }

    /// <summary>
    /// A room click leaves 50000 minus the room's fee, e.g. Oda 1 gives 50000 - 500 = 49500.
    /// Against the bot's step of 2, the rows expect a loss after 0 right answers, a draw after 1
    /// and a win after 2 or 12.
    /// </summary>
    [Theory]
    [InlineData(0, "Oda 1", 49500, "Hızlı Oyun", "KAYBETTİN!", 0, 1)]
    [InlineData(1, "Oda 2", 49000, "Rakip Ara", "BERABERE KALDINIZS!", 0, 0)]
    [InlineData(2, "Oda 4", 45000, "Rakip Ara", "KAZANDIN!", 1, 0)]
    [InlineData(12, "Oda 3", 48000, "Hızlı Oyun", "KAZANDIN!", 1, 0)]
    public void A_bot_match_from_a_room_ends_by_comparing_the_steps(int rightAnswers, string room, int coinsLeft, string start, string result, int winStreak, int loseStreak)
    {
        Host.Boot();
        PlayFabLogin.Instance.LeaderBoard(0);
        Host.Wait(0);
        int leaderboard = LeaderboardValue();
        Host.Click("2 Kişilik");
        Assert.Contains("\n" + coinsLeft + "\n", Host.Click(room));

        Assert.StartsWith("== GameScene ==", Host.Click(start));
        Assert.Equal(2, Multiplayer_Manager.Instance.our_bot);
        var screen = AnswerRight(rightAnswers);
        // Twelve right answers finish the match on their own; with fewer, a wrong answer and
        // declining the video reach the end.
        if (rightAnswers < 12)
        {
            Host.Click(WrongAnswer);
            screen = Host.Click("İzleme");
        }

        Assert.Contains("Maç bitti!", screen);
        Assert.DoesNotContain("TL KAZANDIN!", screen);
        Assert.Contains(result, Log.ToString());
        Assert.Equal(result == "KAZANDIN!", screen.Contains("(konfeti)"));
        Assert.Equal(winStreak, PlayerPrefs.GetInt("winStreak"));
        Assert.Equal(loseStreak, PlayerPrefs.GetInt("lose_Streak"));
        // The score grows by the win streak: 1 after a win, 0 otherwise.
        Assert.Equal(leaderboard + winStreak, LeaderboardValue());
    }

    [Fact]
    public void The_prize_screens_show_the_opponent_photo_that_the_search_chose()
    {
        Host.Boot();
        Host.Click("2 Kişilik");
        Host.Click("Oda 1");
        // Invoking the button and stepping frames by hand lets the photo be read 90 frames in and
        // the name 70 frames later.
        Host.FindButton("Rakip Ara").onClick.Invoke();
        for (int i = 0; i < 90; i++) Engine.Step(Host.Frame);
        var page = Find<Multiplayer_LoadingPage>();
        var chosen = page.enemyPhoto.sprite.name;
        for (int i = 0; i < 70; i++) Engine.Step(Host.Frame);
        Assert.Equal("Milyoner", page.enemyName.text);

        Assert.StartsWith("== GameScene ==", Host.Wait(0));
        Host.Click(RightAnswer);
        Host.Click(WrongAnswer);
        var screen = Host.Click("İzleme");

        Assert.Equal(chosen, Find<CongratsPopUp>().enemyPhoto_Image.sprite.name);
        // With double spaces stripped, the photo, shown as <name>, must come on the line right
        // after "Maç bitti!".
        Assert.Contains("Maç bitti!\n<" + chosen + ">", screen.Replace("  ", ""));
    }

    [Fact]
    public void A_room_with_too_few_coins_does_nothing()
    {
        // 900 coins cover Oda 1's 500 fee but not Oda 2's 1000, so Oda 2 opens no search and keeps
        // 900, while Oda 1 leaves 900 - 500 = 400.
        PlayerPrefs.SetInt("coin", 900);
        PlayerPrefs.Save();
        Host.Boot();
        Host.Click("2 Kişilik");

        var screen = Host.Click("Oda 2");
        Assert.DoesNotContain("[Rakip Ara]", screen);
        Assert.Equal(900, CoinManager.Instance.Coin);

        Assert.Contains("[Rakip Ara]", Host.Click("Oda 1"));
        Assert.Equal(400, CoinManager.Instance.Coin);
    }

    [Fact]
    public void The_bot_step_follows_the_first_games_then_the_streaks_then_a_weighted_draw()
    {
        var bot = TurnOn<Multiplayer_Manager>();
        var steps = new List<int>();
        // The first four calls give 2, 4, 9, 3 in that order and count up First_5_game.
        for (int i = 0; i < 4; i++)
        {
            bot.return_Bot();
            steps.Add(bot.our_bot);
        }
        Assert.Equal(new List<int> { 2, 4, 9, 3 }, steps);
        Assert.Equal(4, PlayerPrefs.GetInt("First_5_game"));

        // Later, a win streak of 4 gives 9–10, a lose streak of 3 gives 3–4, and no streak draws
        // from 3–11.
        for (int i = 0; i < 30; i++)
        {
            bot.win_Streak = 4;
            bot.lose_Streak = 0;
            bot.return_Bot();
            Assert.InRange(bot.our_bot, 9, 10);

            bot.win_Streak = 0;
            bot.lose_Streak = 3;
            bot.return_Bot();
            Assert.InRange(bot.our_bot, 3, 4);

            bot.lose_Streak = 0;
            bot.return_Bot();
            Assert.InRange(bot.our_bot, 3, 11);
        }
    }
}
