/*
 * Opening-scene bootstrap that enables the singleton managers in two waves. After half a second it
 * enables the core managers, three seconds later the social, notification and multiplayer ones,
 * then after six more seconds it loads MainScene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadingScript : MonoBehaviour {

    // Bu scripti açılış sahnesinde kullanan ve tüm singleton componentler açılsın diye gerekli run fonksiyonu.

    private void Start()
    {
        StartCoroutine(run());
    }

    public IEnumerator run()
    {
        yield return new WaitForSeconds(0.5f);

        SingletonComponent<AdManager>.Instance.enabled = true;

        SingletonComponent<QuestionManager>.Instance.enabled = true;

        SingletonComponent<PlayFabLogin>.Instance.enabled = true;

        SingletonComponent<GameManager>.Instance.enabled = true;

        SingletonComponent<CoinManager>.Instance.enabled = true;

        // With these waits, MainScene loads about 9.5 seconds after Start.
        yield return new WaitForSeconds(3f);

        SingletonComponent<FacebookActiveAppScript>.Instance.enabled = true;
        SingletonComponent<OneSignalScript>.Instance.enabled = true;
        SingletonComponent<Multiplayer_Manager>.Instance.enabled = true;

        yield return new WaitForSeconds(6f);


        SceneManager.LoadScene("MainScene");
    }
}
