/*
 * Plays a rating prompt: stars appear one by one, then rate records the choice and opens the store
 * page, while later only hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RateUs : MonoBehaviour
{
    public GameObject thisGameObj;
    public GameObject star1, star2, star3, star4, star5;
    public GameObject noButton;
    // Start is called before the first frame update
    public void Start()
    {

        StartCoroutine(starAnimations());
    }
    /// <summary>
    /// The stars appear 0.5 s apart, and the fifth star shows together with the no button at 2 s.
    /// </summary>
    public IEnumerator starAnimations()
    {
        star1.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        star2.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        star3.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        star4.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        star5.SetActive(true);
        noButton.SetActive(true);
    }
    public void rate()
    {
        // The rateUs flag is saved before the store page opens, and then the panel is hidden.
        PlayerPrefs.SetInt("rateUs", 1);
        PlayerPrefs.Save();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.briterix.kimmilyoner");
        later();
    }
    public void later()
    {
        thisGameObj.SetActive(false);
    }
}
