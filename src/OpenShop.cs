/*
 * Shows the shop panel by activating the assigned shopImage object when open_Shop is called.
 */
using UnityEngine;

public class OpenShop : MonoBehaviour
{
    public GameObject shopImage;

    public void open_Shop()
    {
        shopImage.SetActive(true);
    }
}
