/*
 * Plays solo runs through the host from "Oyna" and checks the rules as they show on screen: the
 * prize ladder, the video offer after a wrong answer, the jokers, the 30-second timer, likes, the
 * rate popup, ads and saved coins. Buttons appear as [label], with disabled ones marked
 * "(kapalı)".
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SoloTests : GameTest
{
    [Fact]
    public void Video_continues_a_wrong_answer_at_the_same_step_and_a_later_wrong_answer_ends_the_run()
    {
        Play();
        AnswerRight(1);
        // Watching the video gives a new question at the same 1.000 ₺ step, a running timer back
        // at 30 seconds and no second offer, so the next wrong answer ends on 0TL.
        Assert.Contains("[Video İzle]", Host.Click(WrongAnswer));

        var screen = Host.Click("Video İzle");

        Assert.DoesNotContain("[Video İzle]", screen);
        Assert.Contains("Hangisi bir meyvedir?", screen);
        Assert.Contains("\n1.000 ₺\n500 ₺\n", screen);
        var timer = Find<TimeControl>();
        Assert.False(timer.freeze);
        Assert.Equal(30, timer.secondInt);

        screen = Host.Click(WrongAnswer);
        Assert.DoesNotContain("[Video İzle]", screen);
        Assert.Contains("0TL KAZANDIN!", screen);
    }

    [Theory]
    [InlineData(0, "İzleme", "0TL KAZANDIN!")]
    [InlineData(2, "İzleme", "1.000 TL KAZANDIN!")]
    [InlineData(7, "İzleme", "15.000 TL KAZANDIN!")]
    [InlineData(2, "Video İzle", "1.000 TL KAZANDIN!")]
    public void Declining_or_not_finishing_the_video_ends_the_run_with_the_safe_amount(int rightAnswers, string choice, string prize)
    {
        // Rows: 0 right answers end on 0TL, 2 on 1.000 TL, 7 on 15.000 TL, and an unwatched video
        // ends like İzleme.
        if (choice == "Video İzle") Environment.SetEnvironmentVariable("ADS_VIDEO_UNWATCHED", "1");
        Play();
        AnswerRight(rightAnswers);
        Host.Click(WrongAnswer);

        var screen = Host.Click(choice);

        Assert.Contains(prize, screen);
        Assert.Contains("[Tekrar Oyna]", screen);
        Assert.DoesNotContain("[Video İzle]", screen);
    }

    [Fact]
    public void Offline_a_wrong_answer_ends_the_run_at_once()
    {
        // With GAME_OFFLINE set, no video is offered and the first wrong answer ends the run.
        Environment.SetEnvironmentVariable("GAME_OFFLINE", "1");
        Play();

        var screen = Host.Click(WrongAnswer);

        Assert.Contains("0TL KAZANDIN!", screen);
        Assert.DoesNotContain("[Video İzle]", screen);
    }

    [Fact]
    public void Yari_Yariya_leaves_the_right_answer_and_one_wrong_answer_pressable()
    {
        Play();
        Host.Click("Yarı Yarıya");

        // Exactly two answers stay interactable, and the right one is among them.
        var pressable = Find<LetterLoader>().letterUIList.Where(l => l.thisButton.interactable).Select(l => l.letter.text).ToList();

        Assert.Equal(2, pressable.Count);
        Assert.Contains(RightAnswer, pressable);
    }

    [Fact]
    public void Soru_Degistir_swaps_the_question_at_the_same_step()
    {
        Play();
        Host.Click("Soru Değiştir");

        var screen = Host.Click("Evet");

        Assert.DoesNotContain("Türkiye'nin başkenti", screen);
        Assert.Contains("Bir haftada kaç gün vardır?", screen);
        // The ladder still shows 500 ₺ over 0 ₺, the first step.
        Assert.Contains("\n500 ₺\n0 ₺\n", screen);
        Assert.Equal(4, Find<LetterLoader>().letterUIList.Count);
    }

    [Fact]
    public void Cift_Cevap_opens_after_the_seventh_question_and_allows_one_second_pick()
    {
        Play();
        // Six right answers leave Çift Cevap disabled and the seventh enables it; then a wrong
        // pick is marked without ending the run or freezing the timer, and the right pick moves to
        // 60.000 ₺ over 30.000 ₺ and disables it again.
        Assert.Contains("[Çift Cevap] (kapalı)", AnswerRight(6));
        Assert.Contains("[Çift Cevap]\n", AnswerRight(1));
        Host.Click("Çift Cevap");

        var screen = Host.Click(WrongAnswer);
        Assert.Contains("<yanlis cevap butonu>", screen);
        Assert.DoesNotContain("[Video İzle]", screen);
        Assert.False(Find<TimeControl>().freeze);

        screen = Host.Click(RightAnswer);
        Assert.Contains("\n60.000 ₺\n30.000 ₺\n", screen);
        Assert.Contains("[Çift Cevap] (kapalı)", screen);
    }

    [Theory]
    [InlineData(0, true, "0 ₺", "(üzgün maskot 2)", "HAYIR, BU KADAR KOLAY PES ETMEMELİYİZ!")]
    [InlineData(5, false, "5.000 ₺", "(mutlu maskot 3)", "İYİ İLERLEDİK!")]
    [InlineData(7, true, "15.000 ₺", "(mutlu maskot 2)", "ÇOĞU İNSAN BU PARALARI GÖREMİYOR BİLE!")]
    [InlineData(10, false, "125.000 ₺", "(mutlu maskot 4)", "SEN TAM BİR DAHİSİN!")]
    public void Cekil_then_a_pick_ends_the_run_on_the_withdrawn_prize(int rightAnswers, bool pickRight, string prize, string mascot, string message)
    {
        Play();
        AnswerRight(rightAnswers);
        Host.Click("Çekil");

        var screen = Host.Click(pickRight ? RightAnswer : WrongAnswer);

        Assert.Contains(prize + " KAZANDIN!", screen);
        Assert.Contains(message, screen);
        Assert.Contains(mascot, screen);
    }

    [Fact]
    public void Answering_all_twelve_questions_wins_the_million()
    {
        Play();
        var screen = AnswerRight(12);
        Assert.Contains("1.000.000 TL KAZANDIN!", screen);
        Assert.Contains("(mutlu maskot 4)", screen);
    }

    [Fact]
    public void A_question_left_for_30_seconds_ends_the_run()
    {
        Play();
        // 29 seconds leave the run going; 1.5 more pass the 30-second limit.
        Assert.DoesNotContain("KAZANDIN", Host.Wait(29));
        Assert.Contains("0TL KAZANDIN!", Host.Wait(1.5f));
    }

    [Fact]
    public void Begen_locks_both_like_buttons_until_the_next_question()
    {
        Play();
        var screen = Host.Click("Beğen");
        // Liking disables both buttons and logs the category; both come back with the next
        // question.
        Assert.Contains("[Beğen] (kapalı)\n[Beğenme] (kapalı)", screen);
        Assert.Contains("Like Question = One", Log.ToString());

        screen = AnswerRight(1);
        Assert.Contains("[Beğen]\n[Beğenme]", screen);
    }

    [Fact]
    public void Escape_after_Cekil_returns_to_the_main_menu_and_the_next_game_goes_on_after_a_right_answer()
    {
        Play();
        AnswerRight(1);
        Host.Click("Çekil");
        // The withdrawal must not carry into the next game: a right answer there moves on to 1.000
        // ₺ over 500 ₺.
        Assert.StartsWith("== MainScene ==", Host.Command("key Escape"));
        Host.Click("Oyna");

        var screen = AnswerRight(1);

        Assert.DoesNotContain("KAZANDIN", screen);
        Assert.Contains("\n1.000 ₺\n500 ₺\n", screen);
    }

    [Fact]
    public void Rate_popup_shows_after_every_fourth_game_until_Puan_Ver()
    {
        Host.Boot();
        string AfterGame(int game)
        {
            // gameCount is set one below the game number before each Oyna; the popup shows after
            // games 4 and 8 but not 3, and not after 12 once Puan Ver was pressed.
            QuestionManager.Instance.gameCount = game - 1;
            Host.Click("Oyna");
            return Host.Command("key Escape");
        }

        Assert.DoesNotContain("[Puan Ver]", AfterGame(3));
        var screen = AfterGame(4);
        Assert.Equal(5, screen.Count(c => c == '★'));
        Assert.Contains("[Puan Ver]\n[Sonra]", screen);
        Assert.DoesNotContain("[Puan Ver]", Host.Click("Sonra"));
        Assert.Contains("[Puan Ver]", AfterGame(8));
        Host.Click("Puan Ver");
        Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Log.ToString());
        Assert.DoesNotContain("[Puan Ver]", AfterGame(12));
    }

    [Fact]
    public void Coins_survive_a_restart()
    {
        Host.Boot();
        CoinManager.Instance.DecreaseCoin(500);
        // The 500 spent shows as 49500 and is still there after a second boot.
        Assert.Contains("\n49500\n", Host.Screen());

        Host.Boot();
        Assert.Contains("\n49500\n", Host.Screen());
    }

    [Fact]
    public void An_interstitial_shows_every_third_game_and_the_banner_stays_hidden_in_menus()
    {
        Host.Boot();
        Assert.Contains("banner gizlendi", Log.ToString());
        // Each loop ends a game by a wrong answer and İzleme; only the third logs an interstitial.
        for (int game = 1; game <= 3; game++)
        {
            Host.Click(game == 1 ? "Oyna" : "Tekrar Oyna");
            Host.Click(WrongAnswer);
            Host.Click("İzleme");
            Assert.Equal(game == 3, Log.ToString().Contains("geçiş reklamı gösterildi"));
        }
    }
}
