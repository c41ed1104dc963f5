/*
 * Checks the host end to end: booting reaches MainScene with every category's questions loaded,
 * both logins done and the saved coins shown; a right answer advances the question and prize; an
 * unknown label gives a message instead of a screen.
 */
using UnityEngine;
using Xunit;

public class HostTests : GameTest
{
    [Fact]
    public void Boot_reaches_the_main_menu_with_the_managers_running()
    {
        PlayerPrefs.SetInt("coin", 1234);
        PlayerPrefs.Save();

        Host.Boot();

        Assert.Equal("MainScene", Engine.SceneName);
        foreach (var category in QuestionManager.Instance.categoryList)
            Assert.NotEmpty(QuestionManager.Instance.getQuestionCollection(category).QuestionList);
        Assert.True(PlayFab.PlayFabClientAPI.IsClientLoggedIn());
        Assert.True(PlayFabLogin.Instance.isLogin);
        Assert.Contains("\n1234\n", Host.Screen());
    }

    [Fact]
    public void A_right_answer_shows_the_next_question_with_the_prize_moved_up()
    {
        var screen = Play();
        Assert.Contains("Türkiye'nin başkenti neresidir?", screen);
        Assert.Equal(4, Find<LetterLoader>().letterUIList.Count);

        screen = Host.Click(RightAnswer);

        Assert.Contains("Bir yılda kaç ay vardır?", screen);
        // The ladder moves up one step: 1.000 ₺ now sits above 500 ₺.
        Assert.Contains("\n1.000 ₺\n500 ₺\n", screen);
    }

    [Fact]
    public void A_label_that_no_active_button_has_is_reported()
    {
        Host.Boot();
        Assert.Equal("Böyle bir düğme yok: Tekrar Oyna", Host.Click("Tekrar Oyna"));
    }
}
