/*
 * Runs the like and unlike feedback for the current question. Each vote logs the active category
 * and question id to Fabric Answers, disables both buttons so only one vote is sent, and plays the
 * same overlay animation. The overlay fades to translucent black while the text fades in, stays
 * for about three seconds, then fades out over 1.5 seconds and is hidden. for_Congrats resets the
 * overlay and re-enables both buttons for the next question.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Like_Unlike : MonoBehaviour {

    public GameObject bg_Transparent;
    public GameObject yazi;

    public Image bg_Transparent_Image;
    public Text yazi_Image;

    public Button like;
    public Button unlike;

    public void like_Run() {

        Fabric.Answers.Answers.LogCustom("Like Question = " + SingletonComponent<QuestionManager>.Instance.activeCategory +
                                  "  =  " + SingletonComponent<QuestionManager>.Instance.activeQuestionId);

        like.interactable = false;
        unlike.interactable = false;

        StartCoroutine(like_());
    }

    public IEnumerator like_() {

        bg_Transparent.SetActive(true);
        yazi.SetActive(true);

        // artan siyahlığı tween ile yapıyoruz.
        bg_Transparent_Image.DOColor(new Color32(0, 0, 0, 150), 1.7f);
        // The text fade takes 2.5 seconds, longer than the 1.7-second background fade; both finish
        // within the 3-second wait below.
        yazi_Image.DOColor(new Color32(255, 255, 255, 255), 2.5f);

        yield return new WaitForSeconds(3);

        // azalmayı tween ile yapıyoruz.
        bg_Transparent_Image.DOColor(new Color32(0, 0, 0, 0), 1.5f);
        yazi_Image.DOColor(new Color32(255, 255, 255, 0), 1.5f);

        // Waits for the 1.5-second fade-out to finish before the objects are deactivated, so the
        // fade stays visible.
        yield return new WaitForSeconds(1.5f);

        yazi.SetActive(false);
        bg_Transparent.SetActive(false);

    }

    public void unlike_Run() {

        Fabric.Answers.Answers.LogCustom("Unlike Question = " + SingletonComponent<QuestionManager>.Instance.activeCategory +
                                 "  =  " + SingletonComponent<QuestionManager>.Instance.activeQuestionId);

        like.interactable = false;
        unlike.interactable = false;

        StartCoroutine(unlike_());
    }

    public IEnumerator unlike_() {

        bg_Transparent.SetActive(true);
        yazi.SetActive(true);

        bg_Transparent_Image.DOColor(new Color32(0, 0, 0, 150), 1.7f);
        yazi_Image.DOColor(new Color32(255, 255, 255, 255), 2.5f);

        yield return new WaitForSeconds(3);

        bg_Transparent_Image.DOColor(new Color32(0, 0, 0, 0), 1.5f);
        yazi_Image.DOColor(new Color32(255, 255, 255, 0), 1.5f);

        yield return new WaitForSeconds(1.5f);

        yazi.SetActive(false);
        bg_Transparent.SetActive(false);

    }

    public void for_Congrats() {

        // A 0.01-second tween clears the background almost at once, and both objects are hidden
        // right after.
        bg_Transparent_Image.DOColor(new Color32(0, 0, 0, 0), 0.01f);
        yazi_Image.DOColor(new Color32(255, 255, 255, 0), 1.5f);

        yazi.SetActive(false);
        bg_Transparent.SetActive(false);

        like.interactable = true;
        unlike.interactable = true;

    }

}
