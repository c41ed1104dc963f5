/*
 * Main menu logic. On Start it hides banner ads, shows the rate-us popup on every fourth game
 * (counts 4, 8, 12 and so on) unless the rateUs key exists, and clears the videoAndGo key. play
 * starts a single-player game.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainScene : MonoBehaviour {

    public GameObject rateUs_gObj;

    public void Start() {

        SingletonComponent<AdManager>.Instance.hidebannerads();

        // rateUs popUp fonksiyonu.
        if (SingletonComponent<QuestionManager>.Instance.gameCount != 0 && SingletonComponent<QuestionManager>.Instance.gameCount % 4 == 0) {
            if (!PlayerPrefs.HasKey("rateUs")) {
                rateUs_gObj.SetActive(true);
            }
        }

        PlayerPrefs.DeleteKey("videoAndGo");   // yanlış cevap sonrasındaki video ve sorunun 2 kere gelmemesi için kontrol build'i.
    }

    public void play() {

        // gameType 0 is the value LetterLoader checks to choose its single-player flows.
        SingletonComponent<GameManager>.Instance.gameType = 0;
        SingletonComponent<Audio_DontDestroy>.Instance.loadingPage_.Stop();

        SingletonComponent<QuestionManager>.Instance.gameCount++;
        SingletonComponent<QuestionManager>.Instance.CategorySelected("One");

        SceneManager.LoadScene("GameScene");
    }
}
