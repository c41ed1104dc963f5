using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using PlayFab;
using PlayFab.ClientModels;

/// <summary>
/// Loads every category's questions from Resources XML at startup. It also tracks the current
/// question per category, saved under the key "ActiveQuestionId_" plus the category name.
/// </summary>
public class QuestionManager : SingletonComponent<QuestionManager>
{
	public int activeQuestionId = 1;
	public string activeCategory;
	public int gameCount;
	// Category list
	public List<string> categoryList = new List<string>() { "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine", "Ten", "Eleven", "Twelve" };
	// Question dictionary, category name, question collection
	private Dictionary<string, QuestionCollection> QuestionDict = new Dictionary<string, QuestionCollection>();
	// Active question Id, category name, Id
	public Dictionary<string, int> activeQuestionIdDict = new Dictionary<string, int>();
	// Hint dictionary for the successfull usage of hints
	private Dictionary<string, HintData> HintDict = new Dictionary<string, HintData>();
	// Hint dictionary for the successfull usage of Remove Letters
	public Dictionary<string, RemoveLetters> RemoveLettersDict = new Dictionary<string, RemoveLetters>();
    public Dictionary<string, string> categoryFullNameList = new Dictionary<string, string>()
    {
        {"One","ONE" },
        {"Two","TWO" },
        {"Three","THREE" },
        {"Four","FOUR" },
        {"Five","FIVE" },
        {"Six","SIX" },
        {"Seven","SEVEN" },
        {"Eight","EIGHT" },
        {"Nine","NINE" },
        {"Ten","TEN" },
        {"Eleven","ELEVEN" },
        {"Twelve","TWELVE" }
    };

	// Hint data object, holds the randomIndexList and if hint is used
	public class HintData
	{
		public bool isHintUsed;
		public List<int> randomIndexList = new List<int>();
	}
	// RemoveLetters data object
	public class RemoveLetters
	{
		public bool isRemoveLettersUsed;
	}

	public void Start()
	{
		// keep the manager object alive even if a scene change happens
		DontDestroyOnLoad(this.gameObject);
		// load all questions
		LoadAllQuestions();
	}

	private void LoadAllQuestions()
	{
		foreach (string category in categoryList)
		{
			// Dictionary.Add throws on a duplicate category, so this must run only once per
			// instance.
			LoadQuestion(category);
		}
	}

	// Load and parse specific question xml
	private void LoadQuestion(string categoryName)
	{
		// Store them in a category sorted dictionary
		QuestionDict.Add(categoryName, XmlSupport.LoadFromResources<QuestionCollection>("XML/Questions-" + categoryName));
	}





    /// <summary>
    /// A category that has never been played starts at question 1.
    /// </summary>
    private void RefreshActiveQuestionId()
	{
		if (PlayerPrefs.HasKey("ActiveQuestionId_" + activeCategory))
		{
			activeQuestionId = PlayerPrefs.GetInt("ActiveQuestionId_" + activeCategory);
		}
		else { activeQuestionId = 1; }
	}

	private void SaveActiveQuestionID()
	{
		PlayerPrefs.SetInt("ActiveQuestionId_" + activeCategory, activeQuestionId);
		PlayerPrefs.Save();
	}

	public string GetCategoryFullName(string cName)
	{
		return categoryFullNameList[cName];
	}

	public QuestionCollection getQuestionCollection(string category)
	{
		return QuestionDict[category];
	}

	public int FindMaxId(string cName = null)
	{
		// Max throws when a category has no questions.
		return QuestionDict[cName == null ? activeCategory : cName].QuestionList.Max(q => q.Id);
	}

	public Question GetCurrentQuestion()
	{
		// Once the saved id passes the highest id, a random question is served. Random.Range
		// excludes its max, hence the + 1.
		if (GetActiveQuestionIdForCategory(activeCategory) > FindMaxId(activeCategory))
		{
			Debug.LogError("SORULAR BİTTİ");
			Debug.Log("FİND MAX = " + activeCategory + " == " + FindMaxId(activeCategory));
			int rand = UnityEngine.Random.Range(1, FindMaxId(activeCategory) + 1);
			Debug.Log("RANDOM NUMBER = " + rand);
			return GetQuestionFromId(rand);
		}
		// Returns null if no question has this id, for example when there are gaps in the ids.
		return GetQuestionFromId(activeQuestionId);
	}

	public Question GetQuestionFromId(int questionId)
	{
		return QuestionDict[activeCategory].QuestionList.Find(q => q.Id == questionId);
	}

    public void IncreaseActiveQuestionID()
    {
		// The increment can run one past the max id: with max 50, the id can go from 50 to 51.
		// After that, the > check above always serves random questions.
		if (GetActiveQuestionIdForCategory(activeCategory) > FindMaxId(activeCategory))
		{
			return;
		}
		activeQuestionId++;
		SaveActiveQuestionID();
	}

	public int GetActiveQuestionIdForCategory(string category)
	{
		string categoryId = "ActiveQuestionId_" + category;
		int result = 1;
		if (PlayerPrefs.HasKey(categoryId))
		{
			result = PlayerPrefs.GetInt(categoryId);
		}

		return result;
	}

	/// <summary>
	/// Must be called before GetCurrentQuestion, because activeCategory is read from here.
	/// </summary>
	public void CategorySelected(string category)
	{
		activeCategory = category;
		RefreshActiveQuestionId();
	}
}
