/*
 * Holds the UI of one answer option and forwards clicks to the scene's LetterLoader. It passes the
 * option's current text and its own GameObject, so the loader can judge the pick and recolor that
 * option.
 */
using UnityEngine;
using UnityEngine.UI;
public class LetterUI : MonoBehaviour {

    public Text ABCD_Text;
    public Text letter;
    public Button thisButton;

    public Image image;

    public bool isLocked;

    public LetterLoader letterLoaderReference;

    private void Start() {

        if (letter == null) {

            Debug.LogError("Letter is null --> ");

            return;

        }


        // Looked up once in Start; the first LetterLoader found in the scene receives every click
        // from this option.
        letterLoaderReference = FindObjectOfType<LetterLoader>();
    }

    public void checkAnswer() {
        letterLoaderReference.checkAnswer(letter.text, gameObject);
    }

    // shortcut oluşturduk. kısaltıp direkt gerekli yere yolluyoruz.
    public void LetterClicked() {
        checkAnswer();
    }


    // şıkkın butonunu kapatıp yazısını siler.
    public void delete_Text_And_Interactable_False() {

        thisButton.interactable = false;
        letter.text = " ";

    }

    public void ClearLetter() {

        // Does nothing when letter is unassigned; otherwise blanks the text, hides the image and
        // marks the option locked.
        if (letter != null) {
            letter.text = " ";
            image.enabled = false;

            isLocked = true;

        }

    }
}
