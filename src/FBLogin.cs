/*
 * Shows the Facebook avatar and stored name on the menu, or a guest label when nobody is logged
 * in. FB_Login starts the login through FacebookActiveAppScript and then checks its isLoggedIn
 * flag once a second. When the flag turns true, the coroutine fills both the menu labels and a
 * welcome popup from the cached photo and the "UserName" PlayerPrefs key.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class FBLogin : MonoBehaviour
{
    public GameObject fb_PopUp;

    public Image profilPhoto;
    public Text nickName_Text;

    public Image profilPhoto_2;
    public Text nickName_Text_2;

    public GameObject fb_PopUp_2;


    public void Awake()
    {
        if(SingletonComponent<FacebookActiveAppScript>.Instance.isLoggedIn)
        {   
            show_Photo_And_Name();
        }
        else
        {
            nickName_Text.text = "Misafir Kullanıcı";
        }
    }

    public void open_PopUp()
    {
        fb_PopUp.SetActive(true);
    }    
    public void clos_PopUp()
    {
        fb_PopUp.SetActive(false);
    }
    public void FB_Login()
    {
        SingletonComponent<FacebookActiveAppScript>.Instance.FBLogin();
        StartCoroutine(check_For_Photo_And_Name());
    }
    /// <summary>
    /// Polls every second until the login is done, then shows the photo, name and welcome popup
    /// once.
    /// </summary>
    public IEnumerator check_For_Photo_And_Name()
    {
        // The loop has no limit: while the object keeps running coroutines, it rewrites the guest
        // label on each miss until isLoggedIn becomes true.
        while(true)
        {
            yield return new WaitForSeconds(1f);
            if(SingletonComponent<FacebookActiveAppScript>.Instance.isLoggedIn)
            {   
                show_Photo_And_Name();
                welcome();
                yield break;
            }
            else
            {
                nickName_Text.text = "Misafir Kullanıcı";
            }
        }
    }

    public void welcome()
    {
        profilPhoto_2.sprite = SingletonComponent<FacebookActiveAppScript>.Instance.profilPhoto();
        
        // The name comes from a separate Graph request, so if the key is not saved yet, the label
        // keeps its previous text.
        if(PlayerPrefs.HasKey("UserName"))
        {
            nickName_Text_2.text = PlayerPrefs.GetString("UserName");
        }

        fb_PopUp_2.SetActive(true);        
    }
    public void closeAll()
    {
        fb_PopUp_2.SetActive(false);
        fb_PopUp.SetActive(false);
    }
    public void show_Photo_And_Name()
    {
        profilPhoto.sprite = SingletonComponent<FacebookActiveAppScript>.Instance.profilPhoto();
        
        if(PlayerPrefs.HasKey("UserName"))
        {
            nickName_Text.text = PlayerPrefs.GetString("UserName");
        }
    }
}
