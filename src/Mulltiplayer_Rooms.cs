/*
 * Handles the room selection buttons. Each room charges its entry cost, records the room number in
 * GameManager.which_Room and opens the loading page.
 */
using UnityEngine;

/// <summary>
/// Room buttons. Each room checks its coin threshold (500, 1000, 2000, 5000) and takes that
/// amount.
/// </summary>
public class Mulltiplayer_Rooms : MonoBehaviour
{
    /// <summary>
    /// Shown only after the coins have been taken.
    /// </summary>
    public GameObject Loading_Page;

    public void room_1()
    {
        // Room 1 needs 500 coins; with exactly 500 the check passes and the balance drops to 0.
        // With too few coins nothing happens: no message and no room change.
        if (SingletonComponent<CoinManager>.Instance.Coin >= 500)
        {
            SingletonComponent<CoinManager>.Instance.DecreaseCoin(500);

            // Room numbers run from 1 to 4, matching room_1 to room_4.
            SingletonComponent<GameManager>.Instance.which_Room = 1;
            Loading_Page.SetActive(true);
        }
    }

    public void room_2()
    {
        if (SingletonComponent<CoinManager>.Instance.Coin >= 1000)
        {
            SingletonComponent<CoinManager>.Instance.DecreaseCoin(1000);

            SingletonComponent<GameManager>.Instance.which_Room = 2;
            Loading_Page.SetActive(true);
        }
    }

    public void room_3()
    {
        if (SingletonComponent<CoinManager>.Instance.Coin >= 2000)
        {
            SingletonComponent<CoinManager>.Instance.DecreaseCoin(2000);
            SingletonComponent<GameManager>.Instance.which_Room = 3;
            Loading_Page.SetActive(true);
        }
    }

    public void room_4()
    {
        if (SingletonComponent<CoinManager>.Instance.Coin >= 5000)
        {
            SingletonComponent<CoinManager>.Instance.DecreaseCoin(5000);
            SingletonComponent<GameManager>.Instance.which_Room = 4;
            Loading_Page.SetActive(true);
        }
    }





}
