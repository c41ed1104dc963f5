/*
 * Lets the player swap the current question for another after watching a rewarded ad.
 * yes_ChangeQuestion freezes the timer and passes videoİzleDevamEtMethod_ChangeQuestion to
 * AdManager as the callback. On success the callback advances QuestionManager's active question
 * id, clears the letters, resets the timer to 30 seconds and reloads the current step's category.
 * On failure it only unfreezes the timer.
 */
using UnityEngine;
using UnityEngine.UI;
using Fabric.Answers;

public class ChangeQuestion : MonoBehaviour
{   
    public QuestionUI questionUI_Reference;
    public CongratsPopUp congratsPopUp_Referecene;
    public TimeControl timeControl_Referecene;
    public LetterLoader letterLoaderReference;
    public GameObject changeQuestion_popUp;


    public void openPopUp_ChangeQuestion()
    {
        changeQuestion_popUp.SetActive(true);
    }
    public void closePopUp_ChangeQuestion()
    {   
        changeQuestion_popUp.SetActive(false);
    }
    public void yes_ChangeQuestion()
    {
        timeControl_Referecene.freeze = true;
        SingletonComponent<AdManager>.Instance.showAdd(videoİzleDevamEtMethod_ChangeQuestion);
    }
    public void videoİzleDevamEtMethod_ChangeQuestion(bool result)
    {
        if (result)
        {
            Answers.LogCustom("ChangeQuestion kullanılan soru : " + SingletonComponent<QuestionManager>.Instance.activeQuestionId);
            SingletonComponent<QuestionManager>.Instance.IncreaseActiveQuestionID();

            letterLoaderReference.Delete_AllChild();
            timeControl_Referecene.secondInt = 30;

            // Reloads the category of the step the player is on, so the replacement question comes
            // from the same prize level.
            SingletonComponent<QuestionManager>.Instance.CategorySelected(congratsPopUp_Referecene.soru_category[congratsPopUp_Referecene.questionId]);
            timeControl_Referecene.sure_Azalan_Image.fillAmount = 0;
            questionUI_Reference.refresh_Question();
            changeQuestion_popUp.SetActive(false);
        }
        else
        {
            timeControl_Referecene.freeze = false;
            Debug.LogError("Video Yarıda Bırakıldı");
        }
    }
}
