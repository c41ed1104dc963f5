/*
 * Sets gameType to 1 for multiplayer and loads the Multiplayer_Loading scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Multiplayer_Cokyakında : MonoBehaviour
{
    public void open()
    {

        SingletonComponent<GameManager>.Instance.gameType = 1;

        SceneManager.LoadScene("Multiplayer_Loading");

    }
}
