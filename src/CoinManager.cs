/*
 * Keeps the player's coin balance in a singleton that survives scene loads and loads it from the
 * PlayerPrefs key "coin" on Start; every increase or decrease raises CoinRefreshed and then saves
 * the new value.
 */
using UnityEngine;

public class CoinManager : SingletonComponent<CoinManager>
{
    public delegate void CoinRefreshedEvent(int coin);
    public event CoinRefreshedEvent CoinRefreshed;

    /// <summary>
    /// Balance used when no "coin" key has been saved yet.
    /// </summary>
    private int coin = 50000;

    public int Coin
    {
        get => coin;
        set
        {
            // Zero and negative results clamp to 0, so DecreaseCoin(500) on a balance of 300
            // leaves 0 rather than -200.
            if (value <= 0) coin = 0;
            else coin = value;
        }
    }

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
        LoadData();
    }
    
    private  void LoadData()
    {
        if (PlayerPrefs.HasKey("coin"))
        {
            Coin = PlayerPrefs.GetInt("coin");
        }
        // Labels that started before this manager show the loaded balance too.
        if (CoinRefreshed != null)
        {
            CoinRefreshed.Invoke(Coin);
        }
    }

    private void SaveData()
    {
        PlayerPrefs.SetInt("coin", Coin);
        PlayerPrefs.Save();
    }

    public void IncreaseCoin(int amount)
    {
        Coin += amount;
        if (CoinRefreshed != null)
        {
            CoinRefreshed.Invoke(Coin);
        }

        SaveData();
    }
    public void DecreaseCoin(int amount)
    {
        Coin -= amount;
        if (CoinRefreshed != null)
        {
            CoinRefreshed.Invoke(Coin);
        }
        SaveData();
    }
}
