using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 30-second question timer: while not frozen it counts secondInt down once a second and fills the
/// image over 30 seconds. At 0 it freezes and ends the run as a lost question.
/// </summary>
public class TimeControl : MonoBehaviour
{
    public bool freeze;
    public int secondInt = 30;
    public Image sure_Azalan_Image;
    public LetterLoader letterLoader_Reference;

    private float gecenSure;

    private void Update()
    {
        if (freeze)
        {
            return;
        }

        sure_Azalan_Image.fillAmount += Time.deltaTime / 30f;
        gecenSure += Time.deltaTime;
        if (gecenSure >= 1f)
        {
            gecenSure -= 1f;
            secondInt--;
        }

        if (secondInt <= 0)
        {
            // süre bitti, yanlış cevap gibi oyun biter.
            freeze = true;
            letterLoader_Reference.forWrongAnswer_IFVIDEOUSED();
        }
    }
}
