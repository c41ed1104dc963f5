using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mirrors the CoinManager balance in a text label.
/// </summary>
public class CoinUI : MonoBehaviour
{
    public Text coinText;

    public void CoinWriter(int coin)
    {
        coinText.text = coin.ToString();
        Debug.LogError("TestMethod : " + coin);
    }

    private void Start()
    {
        SingletonComponent<CoinManager>.Instance.CoinRefreshed += CoinWriter;
        // The label is set once directly; the event fires on later changes and when the manager
        // loads the saved balance.
        coinText.text = SingletonComponent<CoinManager>.Instance.Coin.ToString();
    }

    private void OnDestroy()
    {
        // Unsubscribing is skipped when the manager is already gone, avoiding access to a
        // destroyed singleton during teardown.
        if (SingletonComponent<CoinManager>.IsManagerActive() == true)
        {
            SingletonComponent<CoinManager>.Instance.CoinRefreshed -= CoinWriter;
        }
    }
}
