/*
 * Singleton that survives scene loads and holds the chosen game mode and withdraw state; cekildi
 * stores the withdrawn prize label and sets cekildi_boolean, which CongratsPopUp clears on
 * leaving.
 */
using UnityEngine;

public class GameManager : SingletonComponent<GameManager>
{
    public bool cekildi_boolean = false;
    public string cekildi_Kazanılan_Para = " ";

    public int gameType;

    public int which_Room = 1;

    public void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    public void choose_Multiplayer()
    {
        gameType = 1;
        SingletonComponent<Multiplayer_Manager>.Instance.return_Bot();
    }
    public void choose_Singleplayer()
    {
        gameType = 0;
    }

    public void cekildi(string prize)
    {
        cekildi_boolean = true;
        cekildi_Kazanılan_Para = prize;
    }
    
}
