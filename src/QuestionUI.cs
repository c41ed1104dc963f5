/*
 * Shows one question at a time. refresh_Question takes the current question from QuestionManager
 * and passes its emojis and answers to EmojiLoader and LetterLoader, while Escape clears a saved
 * flag and loads MainScene.
 */
using UnityEngine;
using PlayFab;
using PlayFab.ClientModels;
using UnityEngine.SceneManagement;
public class QuestionUI : MonoBehaviour
{
	public TimeControl timeControl_Reference;
	public EmojiLoader emojiLoader;
	public LetterLoader letterLoader;
	public string category;
	public bool isRemoveLettersUsed = false;
	public int isRate;//0 = uyarı çıkmadı 1= uyarı çıktı
	public int whichQuestion;
	private int activeQuestionId = 1;

	public void Awake()
	{
		// Awake runs before Start, so the first question loads as soon as the object exists;
		// QuestionManager's category must already be chosen by then.
		refresh_Question();
	}

	public void Start()
	{
		activeQuestionId = QuestionManager.Instance.activeQuestionId;
	}




	public void Update()
	{
	
		// Escape basıldığında ana menüye dön
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Debug.LogError("Escape'e basıldı.");
			PlayerPrefs.DeleteKey("videoAndGo");
			SingletonComponent<GameManager>.Instance.cekildi_boolean = false;
			SceneManager.LoadScene("MainScene");

		}


    }
    public void refresh_Question()
    {


        // Starting from 0, the values 0 through 12 pass before incrementing, so thirteen questions
        // appear before the else branch.
        if (whichQuestion <= 12)
        {
            timeControl_Reference.freeze = false;

            Question question = QuestionManager.Instance.GetCurrentQuestion();
            whichQuestion++;
            emojiLoader.emojiList = question.Emojis;

            emojiLoader.RefreshEmojis();
            letterLoader.answer = question.Answer;
            letterLoader.otherAnswers = question.otherAnswers;
            letterLoader.RefreshLetters();
        }
        else
        {
            Debug.Log("Sorular Bitti Baboli!");
        }


    }
}
