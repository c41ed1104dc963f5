/*
 * Starts a coin package purchase through InAppManager using this button's id, and closes the
 * enclosing shop when the purchase reports success.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;
public class ShopButtonUI : MonoBehaviour
{
    public int id;
    public int coinCount;
    public string packageName;
    public string price;
    public Text shopText;
    public Text purchaseText;
    public String packetId;

    public void purchaseButton()
    {
        packetId = "com.syrevio.emojicoz.altinpaket" + id;
        BuySomething(id, coinCount);
    }
    public void BuySomething(int packageId, int coinAmount)
    {
        InAppManager.Instance.BuyAltinpaket(packageId, (bool result, string packetId) =>
        {

            if (result)
            {
                // GetComponentInParent searches this object first and then its parents; the first
                // ShopUI found is hidden.
                gameObject.GetComponentInParent<ShopUI>().gameObject.SetActive(false);
            }
            else
            {

                Debug.LogError("Satın alma başarısız");

            }


        });
    }
}
