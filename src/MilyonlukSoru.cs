/*
 * Drives a standalone four-option question. The correct option turns green; a wrong pick turns red
 * and the correct one is also shown green. After 1.5 seconds a true or false popup appears. Each
 * coroutine checks the other popup first, so whichever popup opens first blocks the other. The OK
 * button hides the whole question.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MilyonlukSoru : MonoBehaviour
{
    /// <summary>
    /// Root of the question panel; popUp_OK_Button deactivates it.
    /// </summary>
    public GameObject thisGameObj;

    public Image trueAnswer_Image;

    public GameObject true_PopUp;
    public GameObject false_PopUp;

    public Image wrongAnswer_1;
    public Image wrongAnswer_2;
    public Image wrongAnswer_3;

    /// <summary>
    /// Nothing disables the buttons here, so another pick within the 1.5 seconds starts a second
    /// coroutine; only the first pick's popup opens.
    /// </summary>
    public void trueAnswer_Click()
    {
        trueAnswer_Image.sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");
        StartCoroutine(ifAnswer_True_Enumerator());
    }

    /// <summary>
    /// The three wrong-answer handlers differ only in which image they mark red.
    /// </summary>
    public void wrongAnswer_Click_1()
    {
        wrongAnswer_1.sprite = Resources.Load<Sprite>("NEW/yanlis cevap butonu");
        trueAnswer_Image.sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");
        StartCoroutine(ifAnswer_False_Enumerator());
    }

    public void wrongAnswer_Click_2()
    {
        wrongAnswer_2.sprite = Resources.Load<Sprite>("NEW/yanlis cevap butonu");
        trueAnswer_Image.sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");
        StartCoroutine(ifAnswer_False_Enumerator());
    }

    public void wrongAnswer_Click_3()
    {
        wrongAnswer_3.sprite = Resources.Load<Sprite>("NEW/yanlis cevap butonu");
        trueAnswer_Image.sprite = Resources.Load<Sprite>("NEW/dogru cevap butonu");
        StartCoroutine(ifAnswer_False_Enumerator());
    }

    public IEnumerator ifAnswer_True_Enumerator()
    {
        yield return new WaitForSeconds(1.5f);
        // Skips the true popup if the false one is already showing.
        if (!false_PopUp.activeSelf)
        {
            true_PopUp.SetActive(true);
        }
    }

    /// <summary>
    /// Mirror of ifAnswer_True_Enumerator: opens the false popup unless the true one is already
    /// active.
    /// </summary>
    public IEnumerator ifAnswer_False_Enumerator()
    {
        yield return new WaitForSeconds(1.5f);
        if (!true_PopUp.activeSelf)
        {
            false_PopUp.SetActive(true);
        }
    }

    public void popUp_OK_Button()
    {
        thisGameObj.SetActive(false);
    }
}
