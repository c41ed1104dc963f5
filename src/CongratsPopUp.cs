/*
 * Drives the screen between questions and the end of a run. In single player, goNewQuestion_Method
 * swaps the mascot and starts a coroutine that records the prize just won, moves questionId
 * forward and updates the prize labels. After 2.5 seconds it loads the next question, or ends the
 * run after the last step; whenFinishAll picks the result text and mascot. In multiplayer,
 * parallel methods climb the same ladder and compare the step reached with
 * Multiplayer_Manager.our_bot to settle win_Or_Lose. Both endings may queue an interstitial ad.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Fabric.Answers;

public class CongratsPopUp : MonoBehaviour
{   
    public Image myAvatar_OdulEkranı;

    /// <summary>
    /// Match result read by Multiplayer_whenFinishAll: 2 counts as a win, 1 as a draw and any other
    /// value as a loss.
    /// </summary>
    public int win_Or_Lose;

    public TimeControl timeControl_Referecene;
    public LetterLoader letterloader_Reference;

    public QuestionUI questionUI_Reference;
    public GameObject thisObj;

    public Button ciftCevapButton;

    /// <summary>
    /// Category names indexed by step; CategorySelected is called with soru_category[questionId],
    /// and playAgain starts again from "One", the first entry.
    /// </summary>
    public List<string> soru_category = new List<string>()
    {
        "One", "Two", "Three", "Four", "Five",
        "Six", "Seven", "Eight","Nine", "Ten",
        "Eleven", "Twelve", "Thirteen", "Fourteen","Fifteen"
    };
    public Button like;
    public Button unlike;
    public GameObject like_Obj;
    public GameObject unlike_Obj;
    public Like_Unlike like_Unlike_Reference;

    /// <summary>
    /// Prize per step, indices 0 to 11; questionId indexes it, and moving past step 11 ends the
    /// game instead of reading further.
    /// </summary>
    private List<int> moneyList_Int = new List<int>()
    {   500, 1000, 2000, 3000, 5000,
        7500, 15000, 30000, 60000, 125000,
        250000, 1000000
    };
    /// <summary>
    /// Display form of moneyList_Int at the same indices; the withdraw branch of whenFinishAll
    /// compares exact strings built from these with " ₺" appended, so the two lists must stay in
    /// step.
    /// </summary>
    private List<string> moneyList_str = new List<string>()
    {
        "500", "1.000", "2.000", "3.000", "5.000",
        "7.500", "15.000", "30.000", "60.000", "125.000",
        "250.000", "1.000.000"
    };

    /// <summary>
    /// One mascot per step, switched on by goNewQuestion_Method at index questionId, so the list
    /// needs at least questionId + 1 entries.
    /// </summary>
    public List<GameObject> mascot_List = new List<GameObject>();

    /// <summary>
    /// Index of the current step into the money and category lists; it goes up by one each time a
    /// step completes.
    /// </summary>
    public int questionId;
    /// <summary>
    /// Set to step 1 or step 6 as the player passes them; while questionId is 0 it keeps its
    /// previous value.
    /// </summary>
    public int barajMoney;
    public int currentMoney;
    public Text moneyText_GameScreen;

    public GameObject congratsPopUp_2;
    public Text odul_Text;
    public GameObject confetti;
    public GameObject cash_Rain;
    public Text ödülText_Congrats;
    public Text motivasyon_Texti;
    public Text cekil_text_Para;
    
    public GameObject mascot1;
    public GameObject mascot2;
    public GameObject mascot3;
    public GameObject mascot4;
    public GameObject Uzgunmascot1;
    public GameObject Uzgunmascot2;

    public GameObject multiplayer_OdulScene;

    public Image myPhoto_Image;
    public Image enemyPhoto_Image;

    public Image myPhoto_Congrats;
    public Image enemyPhoto_Congrats;
    public GameObject multiplayer_CongratsPopUp;

    public void Start()
    {
        // The opponent photo that the search chose (Multiplayer_Manager.enemy_Sprite_Id).
        enemyPhoto_Image.sprite = enemyPhoto_Congrats.sprite = Resources.Load<Sprite>("FB_Photos/" + SingletonComponent<Multiplayer_Manager>.Instance.enemy_Sprite_Id);
        // Without a Facebook login, the player's avatar images keep whatever sprites they already
        // have.
        if(SingletonComponent<FacebookActiveAppScript>.Instance.isLoggedIn)
        {
            myAvatar_OdulEkranı.sprite = SingletonComponent<FacebookActiveAppScript>.Instance.profilPhoto();
            myPhoto_Image.sprite = myPhoto_Congrats.sprite = myAvatar_OdulEkranı.sprite;
        }
    }

    public IEnumerator goNewQuestion_IEnumerator()
    {   
        // The timer is reset before the delay, so the next question starts with 30 seconds.
        timeControl_Referecene.secondInt = 30;
        // Read before questionId moves on, so currentMoney is what the answered step paid, for
        // example 3000 when questionId is 3.
        currentMoney = moneyList_Int[questionId];

        // barajMoney becomes 1 from step 1 and 6 from step 6; reaching exactly step 6 also
        // re-enables the button that ciftCevap disabled.
        if(questionId > 6)
        {
            barajMoney = 6;
        }
        else if (questionId == 6)
        {
            ciftCevapButton.interactable = true;
            barajMoney = 6;
        }
        else if(questionId >= 1)
        {
            barajMoney = 1;
        }

        questionId = questionId + 1;

        // After step 11 there is nothing left to ask: questionId 11 becomes 12 and the run ends
        // with the top prize through whenFinishAll(11).
        if(questionId > 11)
        {
            whenFinishAll(11);
        }
        else
        {
            SingletonComponent<QuestionManager>.Instance.CategorySelected(soru_category[questionId]);
            moneyText_GameScreen.text = moneyList_str[questionId] + " ₺";
            
            // The withdraw label shows the previous step's prize, the one already earned; with
            // questionId now 4 it reads "3.000 ₺" while the game screen shows "5.000 ₺".
            cekil_text_Para.text = moneyList_str[questionId -1] + " ₺";
            
            ödülText_Congrats.text = moneyList_str[questionId]  + " ₺";
            // The congrats popup stays up for 2.5 seconds before go_NewQuestion hides it.
            yield return new WaitForSeconds(2.5f);
            go_NewQuestion();
        }
    }
    public void go_NewQuestion()
    {
        like_Unlike_Reference.for_Congrats();
        SingletonComponent<Audio_DontDestroy>.Instance.sureSesi_.Play();
        SingletonComponent<Audio_DontDestroy>.Instance.newQuestion_.Play();

        
        // Unfreezing the timer and resetting its fill starts the countdown for the newly drawn
        // question; like and unlike come back and this popup closes.
        timeControl_Referecene.freeze = false;
        timeControl_Referecene.sure_Azalan_Image.fillAmount = 0f;
        questionUI_Reference.refresh_Question();
        like_Obj.SetActive(true);
        unlike_Obj.SetActive(true);
        thisObj.SetActive(false);
    }
    public void goNewQuestion_Method()
    {
        // At step 0 there is no earlier mascot to hide; otherwise the previous step's mascot is
        // turned off before the current one is shown.
        if(questionId != 0)
        {
            mascot_List[questionId -1].SetActive(false);
            mascot_List[questionId].SetActive(true);
        }
        else
        {
            mascot_List[questionId].SetActive(true);
        }
        
        // Like and unlike stay hidden while the popup is up and are shown again by go_NewQuestion.
        like_Obj.SetActive(false);
        unlike_Obj.SetActive(false);
        StartCoroutine(goNewQuestion_IEnumerator());
    }
    /// <summary>
    /// A single space marks "not withdrawn", matching the default of
    /// GameManager.cekildi_Kazanılan_Para; any other string is passed on as the withdrawn prize.
    /// </summary>
    public void when_Finish_All_Run(int qId, string cekildi_KazanılanPara = " ")
    {
        like_Obj.SetActive(false);
        unlike_Obj.SetActive(false);   


        if (cekildi_KazanılanPara != " ")
        {
            whenFinishAll(qId, cekildi_KazanılanPara);
        }
        else
        {
            whenFinishAll(qId);
        }
    }
    public void whenFinishAll( int qId, string cekildi_KazanılanPara = " ")
    {   
        // The banner is hidden while the result popup covers the screen.
        SingletonComponent<AdManager>.Instance.hidebannerads();


        congratsPopUp_2.SetActive(true);
        cash_Rain.SetActive(true);
        
        // Not withdrawn: the result depends only on the step reached, with fixed texts for 0, 1, 6
        // and 11 or above, and the prize string for every other step.
        if(cekildi_KazanılanPara == " ")
        {      
            if(qId == 0)
            {
                odul_Text.text = "0TL KAZANDIN!";
                motivasyon_Texti.text = "OLAMAZ! HADİ TEKRAR DENEYELİM!";
                Uzgunmascot2.SetActive(true);

                Debug.Log("CEKİLMEDİ : 0 TL");
            }
            else if(qId  >= 11)
            {
                odul_Text.text = "1.000.000 TL KAZANDIN!";
                motivasyon_Texti.text = "TEBRİKLER! BÜYÜK ÖDÜLÜ KAZANDIN!";
                mascot4.SetActive(true);


                Debug.Log("CEKİLMEDİ : 1.000.000 TL");
            }
            else if(qId == 1)
            {
                odul_Text.text = "1.000 TL KAZANDIN!";
                Uzgunmascot1.SetActive(true);
                Debug.Log("CEKİLMEDİ : 1000TL");
                motivasyon_Texti.text = "DAHA İYİSİNİ YAPABİLİRSİN SAKIN PES ETME!";
            }
            else if(qId == 6)
            {
                odul_Text.text = "15.000 TL KAZANDIN!";
                motivasyon_Texti.text = "ÇOK İYİ GİDİYORSUN!";
                mascot2.SetActive(true);

                Debug.Log("CEKİLMEDİ : 15.000 TL");
            }
            else
            {
                // For example, qId 4 reads moneyList_str[4] and shows "5.000TL KAZANDIN!".
                odul_Text.text = moneyList_str[qId] + "TL KAZANDIN!";
                motivasyon_Texti.text = "ÇOĞU İNSANDAN DAHA KÜLTÜRLÜSÜN!";
                mascot1.SetActive(true);
                Debug.Log("CEKİLMEDİ : MASCOT 4 ACTİVE");
            }
        }
        else
        {
            // Withdrawn: the label text from cekil is shown as it is, and its exact string picks
            // the mascot; 125.000 ₺ and above, or any string not listed, falls to the last branch.
            odul_Text.text = cekildi_KazanılanPara + " KAZANDIN!";
            if(cekildi_KazanılanPara == "0 ₺" || cekildi_KazanılanPara == "500 ₺" || cekildi_KazanılanPara == "1.000 ₺" 
            || cekildi_KazanılanPara == "2.000 ₺" || cekildi_KazanılanPara == "3.000 ₺"){
                Debug.Log("CEKİLDİ : Uzgunmascot2 ACTİVE");
                motivasyon_Texti.text = "HAYIR, BU KADAR KOLAY PES ETMEMELİYİZ!";
                Uzgunmascot2.SetActive(true);
            }
            else if(cekildi_KazanılanPara == "5.000 ₺" || cekildi_KazanılanPara == "7.500 ₺")
            {
                Debug.Log("CEKİLDİ : MASCOT 3 ACTİVE");
                motivasyon_Texti.text = "İYİ İLERLEDİK!";
                mascot3.SetActive(true);
            }
            else if(cekildi_KazanılanPara == "15.000 ₺" || cekildi_KazanılanPara == "30.000 ₺" || cekildi_KazanılanPara == "60.000 ₺")
            {
                Debug.Log("CEKİLDİ : MASCOT 2 ACTİVE");
                motivasyon_Texti.text = "ÇOĞU İNSAN BU PARALARI GÖREMİYOR BİLE!";
                mascot2.SetActive(true);
            }
            else
            {
                Debug.Log("CEKİLDİ : MASCOT 3 ACTİVE 60K USTU");
                motivasyon_Texti.text = "SEN TAM BİR DAHİSİN!";
                mascot4.SetActive(true);
            }
        }

        // An interstitial is queued every showAdsCount games, counted by
        // QuestionManager.gameCount, which playAgain increases.
        if(SingletonComponent<QuestionManager>.Instance.gameCount % SingletonComponent<PlayFabLogin>.Instance.showAdsCount == 0)
        {
            SingletonComponent<AdManager>.Instance.gecikmeliReklam();
            SingletonComponent<AdManager>.Instance.YeniReklamAl();
        }
    }
    
    // Çekil: the withdraw label shows the prize just earned; the next pick ends the run on it.
    public void cekil()
    {
        SingletonComponent<GameManager>.Instance.cekildi(cekil_text_Para.text);
    }

    // Çift Cevap: a wrong pick gets a second chance, once per game.
    public void ciftCevap()
    {
        // The choice is kept in PlayerPrefs under "2Answer"; the button stays disabled until a
        // step coroutine reaches step 6 again.
        PlayerPrefs.SetInt("2Answer", 1);
        ciftCevapButton.interactable = false;
    }

    public void goMainMenu()
    {
        // Both exits clear the withdraw flag and the "videoAndGo" key before loading a scene.
        PlayerPrefs.DeleteKey("videoAndGo");
        SingletonComponent<GameManager>.Instance.cekildi_boolean = false;
        SceneManager.LoadScene("MainScene");
    }
    public void playAgain()
    {
        SingletonComponent<GameManager>.Instance.cekildi_boolean = false;
        PlayerPrefs.DeleteKey("videoAndGo");
        // Only playAgain counts a new game, which feeds the ad check, and then it selects the
        // first category before reloading GameScene.
        SingletonComponent<QuestionManager>.Instance.gameCount = SingletonComponent<QuestionManager>.Instance.gameCount + 1;
        SingletonComponent<QuestionManager>.Instance.CategorySelected("One");
        SceneManager.LoadScene("GameScene");
    }
    /// <summary>
    /// Multiplayer counterpart of goNewQuestion_IEnumerator; it does not reset the timer here,
    /// because Multiplayer_go_NewQuestion sets secondInt to 30 itself.
    /// </summary>
    public IEnumerator Multiplayer_goNewQuestion_IEnumerator()
    {
        currentMoney = moneyList_Int[questionId];

        if(questionId > 6)
        {
            barajMoney = 6;
        }
        else if (questionId == 6)
        {
            ciftCevapButton.interactable = true;
            barajMoney = 6;
        }
        else if(questionId >= 1)
        {
            barajMoney = 1;
        }

        questionId = questionId + 1;

        // Steps 11 and below 11 run the same code; only overflow past 11 ends the game, as a bot match.
        if(questionId > 11)
        {
            // Passing step 11 stops this coroutine; the finishing coroutine increments questionId
            // once more before comparing it with the bot.
            Multiplayer_when_Finish_All_Run();
            yield break;
        }
        else if (questionId == 11)
        {
            moneyText_GameScreen.text = moneyList_str[questionId] + " ₺";
            SingletonComponent<QuestionManager>.Instance.CategorySelected(soru_category[questionId]);
            yield return new WaitForSeconds(1f);
        }
        else
        {  
            moneyText_GameScreen.text = moneyList_str[questionId] + " ₺";
            SingletonComponent<QuestionManager>.Instance.CategorySelected(soru_category[questionId]);
            yield return new WaitForSeconds(1f);
        }


        // Once the bot's step our_bot is reached or passed, a pending 0 becomes 2 after one extra
        // second; with our_bot 5, finishing step 4 makes questionId 5 and sets win_Or_Lose to 2.
        if(SingletonComponent<Multiplayer_Manager>.Instance.our_bot <= questionId)
        {
            yield return new WaitForSeconds(1f);
            if(win_Or_Lose == 0)
            {
                if_Our_Bot_Lose();
            }
            yield return new WaitForSeconds(2f);
            Multiplayer_go_NewQuestion();
        }
        else
        {
            yield return new WaitForSeconds(2f);
            Multiplayer_go_NewQuestion();
        }

        yield return new WaitForSeconds(.5f);

    }
    public void if_Our_Bot_Lose()
    {
        // Sets the win value that Multiplayer_whenFinishAll reads.
        win_Or_Lose = 2;
    }
    public void Multiplayer_go_NewQuestion()
    {
        like_Unlike_Reference.for_Congrats();
        SingletonComponent<Audio_DontDestroy>.Instance.sureSesi_.Play();
        SingletonComponent<Audio_DontDestroy>.Instance.newQuestion_.Play();

        timeControl_Referecene.secondInt = 30;
        timeControl_Referecene.freeze = false;
        timeControl_Referecene.sure_Azalan_Image.fillAmount = 0f;
        questionUI_Reference.refresh_Question();
        like_Obj.SetActive(true);
        unlike_Obj.SetActive(true);
        thisObj.SetActive(false);
    }
    public void MUltiplayer_goNewQuestion_Method()
    {
        // The multiplayer reward scene is shown instead of the single-player mascots being
        // swapped.
        multiplayer_OdulScene.SetActive(true);
        like_Obj.SetActive(false);
        unlike_Obj.SetActive(false);
        StartCoroutine(Multiplayer_goNewQuestion_IEnumerator());
    }
    public void Multiplayer_when_Finish_All_Run()
    {
        like_Obj.SetActive(false);
        unlike_Obj.SetActive(false);   

        StartCoroutine(Multiplayer_when_Finish_All_Run_IF_LOSE());

    }
    public IEnumerator Multiplayer_when_Finish_All_Run_IF_LOSE()
    {
        // One more step is counted before the comparison; from the overflow path questionId 12
        // becomes 13, so our_bot 13 gives 1, 14 or more gives 0, and 12 or less gives 2.
        questionId++;

        if (SingletonComponent<Multiplayer_Manager>.Instance.our_bot > questionId)
        {
            win_Or_Lose = 0;
            yield return new WaitForSeconds(2f);
            Debug.Log("KAYBETMEN LAZIM");
            Multiplayer_whenFinishAll();
        }
        else if(SingletonComponent<Multiplayer_Manager>.Instance.our_bot == questionId)
        {
            win_Or_Lose = 1;
            Debug.Log("BERABERE KALMANIZ LAZIM");
            yield return new WaitForSeconds(2f);
            Multiplayer_whenFinishAll();
        }   
        else
        {
            win_Or_Lose = 2;
            Debug.Log("KAZANMAN LAZIM");
            yield return new WaitForSeconds(2f);
            Multiplayer_whenFinishAll();
        }
    }
    public void Multiplayer_whenFinishAll()
    {
        // Streaks change only for a win or a loss; a draw only logs.
        multiplayer_CongratsPopUp.SetActive(true);

        if(win_Or_Lose == 2)
        {
            confetti.SetActive(true);
            Debug.Log("KAZANDIN!");
            SingletonComponent<Multiplayer_Manager>.Instance.win_Streak_Increase();
        }
        else if (win_Or_Lose == 1)
        {
            Debug.Log("BERABERE KALDINIZS!");
        }
        else
        {
            Debug.Log("KAYBETTİN!");
            SingletonComponent<Multiplayer_Manager>.Instance.lose_Streak_Increase();
        }

        // Same every-showAdsCount-games interstitial check as the single-player ending.
        if(SingletonComponent<QuestionManager>.Instance.gameCount % SingletonComponent<PlayFabLogin>.Instance.showAdsCount == 0)
        {
            SingletonComponent<AdManager>.Instance.gecikmeliReklam();
            SingletonComponent<AdManager>.Instance.YeniReklamAl();
        }
    }
}
