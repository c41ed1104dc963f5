/*
 * Starts a multiplayer match: sets multiplayer mode, stops the loading music, counts the game,
 * selects category "One" and loads GameScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Find_Enemy : MonoBehaviour
{
    public void go_Game()
    {
        SingletonComponent<GameManager>.Instance.choose_Multiplayer();

        SingletonComponent<Audio_DontDestroy>.Instance.loadingPage_.Stop();

        SingletonComponent<QuestionManager>.Instance.gameCount++;
        SingletonComponent<QuestionManager>.Instance.CategorySelected("One");

        SceneManager.LoadScene("GameScene");
    }
}
