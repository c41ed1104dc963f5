/*
 * Checks QuestionManager and CoinManager on their own in a bare scene: question progress kept per
 * category with a random fallback, and the coin balance loaded, reported and held at zero or
 * above.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ManagerTests : GameTest
{
    [Fact]
    public void QuestionManager_loads_every_category_and_keeps_progress_per_category()
    {
        var manager = TurnOn<QuestionManager>();

        foreach (var category in manager.categoryList)
            Assert.Equal(3, manager.getQuestionCollection(category).QuestionList.Count);

        manager.CategorySelected("One");
        Assert.Equal(1, manager.GetCurrentQuestion().Id);
        manager.IncreaseActiveQuestionID();
        Assert.Equal(2, manager.GetCurrentQuestion().Id);
        // Progress is saved per category under "ActiveQuestionId_" plus its name, so switching to
        // Two and back leaves One at 2.
        Assert.Equal(2, PlayerPrefs.GetInt("ActiveQuestionId_One"));

        manager.CategorySelected("Two");
        Assert.Equal(1, manager.GetCurrentQuestion().Id);
        manager.CategorySelected("One");
        Assert.Equal(2, manager.activeQuestionId);
    }

    [Fact]
    public void QuestionManager_serves_random_questions_once_a_category_is_used_up()
    {
        var manager = TurnOn<QuestionManager>();
        manager.CategorySelected("One");
        manager.IncreaseActiveQuestionID();
        manager.IncreaseActiveQuestionID();
        Assert.Equal(3, manager.GetCurrentQuestion().Id);
        // This third increase passes the last of the three questions, so from here the 20 draws
        // must cover every id.
        manager.IncreaseActiveQuestionID();

        var served = new HashSet<int>();
        for (int i = 0; i < 20; i++) served.Add(manager.GetCurrentQuestion().Id);
        Assert.Equal(new HashSet<int> { 1, 2, 3 }, served);
    }

    [Fact]
    public void CoinManager_loads_the_saved_balance_reports_each_change_and_never_goes_below_zero()
    {
        PlayerPrefs.SetInt("coin", 700);
        PlayerPrefs.Save();
        var coins = new GameObject("CoinManager").AddComponent<CoinManager>();
        var reported = new List<int>();
        // Subscribing before the first frame catches the 700 loaded at start as the first report;
        // 1000 - 5000 is then held at 0.
        coins.CoinRefreshed += reported.Add;
        Engine.Step(1 / 30f);

        Assert.Equal(700, coins.Coin);
        coins.IncreaseCoin(300);
        coins.DecreaseCoin(5000);

        Assert.Equal(new List<int> { 700, 1000, 0 }, reported);
        PlayerPrefs.Unload();
        Assert.Equal(0, PlayerPrefs.GetInt("coin", -1));
    }
}
