/*
 * Animated opponent search screen. Awake shows the stored user name and, when logged in to
 * Facebook, the profile photo. searching_Enemy flashes through 20 photos at 0.1-second steps and
 * settles on a random one, saving its id in Multiplayer_Manager. It then slides the gold frames
 * under both photos, names the opponent, and starts a multiplayer game in GameScene.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Multiplayer_LoadingPage : MonoBehaviour
{
    public Text myName;
    public Image myPhoto;
    public Text enemyName;
    public Image enemyPhoto;

    public GameObject altınframe_My;
    public GameObject altınframe_Enemy;

    public void Awake()
    {
        if (PlayerPrefs.HasKey("UserName"))
        {
            myName.text = PlayerPrefs.GetString("UserName");
        }

        if (SingletonComponent<FacebookActiveAppScript>.Instance.isLoggedIn)
        {
            myPhoto.sprite = SingletonComponent<FacebookActiveAppScript>.Instance.profilPhoto();
        }
    }

    public void searching_Enemy()
    {
        StartCoroutine(searchin_Enemy_Enum());

    }

    public IEnumerator searchin_Enemy_Enum()
    {
        // The upper bound of Random.Range for ints is exclusive, so id falls in 0..19, the photos
        // of the cycle.
        int id = Random.Range(0, 20);

        // Cycles through FB_Photos/0 to 19, about two seconds in all, before the chosen photo is
        // shown.
        for (int i = 0; i < 20; i++)
        {
            enemyPhoto.sprite = Resources.Load<Sprite>("FB_Photos/" + i.ToString());
            yield return new WaitForSeconds(0.1f);
        }

        enemyPhoto.sprite = Resources.Load<Sprite>("FB_Photos/" + id);

        // Overwrites the default of 10 in Multiplayer_Manager with the drawn id.
        SingletonComponent<Multiplayer_Manager>.Instance.enemy_Sprite_Id = id;

        yield return new WaitForSeconds(1f);

        // Only x follows the photo; the frame keeps its own y and gets a z of 0.
        altınframe_My.transform.DOMove(new Vector3(myPhoto.transform.position.x, altınframe_My.transform.position.y, 0), 1f);
        altınframe_Enemy.transform.DOMove(new Vector3(enemyPhoto.transform.position.x, altınframe_Enemy.transform.position.y, 0), 1f);

        yield return new WaitForSeconds(2f);

        enemyName.text = "Milyoner";
        Debug.Log("RAKİP BULUNDU!");


        yield return new WaitForSeconds(2f);
        Debug.Log("Oyun başlıyor!");


        // Same start sequence as Find_Enemy.go_Game, run after roughly 7 seconds of waits.
        SingletonComponent<GameManager>.Instance.choose_Multiplayer();
        SingletonComponent<Audio_DontDestroy>.Instance.loadingPage_.Stop();

        SingletonComponent<QuestionManager>.Instance.gameCount++;
        SingletonComponent<QuestionManager>.Instance.CategorySelected("One");

        SceneManager.LoadScene("GameScene");






    }
}
