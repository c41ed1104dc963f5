using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EmojiLoader : MonoBehaviour
{
    public List<Emoji> emojiList;
    public Text questionText;


    /// <summary>
    /// Shows only the first emoji; a null or empty list leaves the text as it is.
    /// </summary>
    public void RefreshEmojis()
    {
        if (emojiList == null)
        {
            Debug.LogError("Emoji list cannot be null");
            return;
        }

        if (emojiList.Count == 0)
        {
            Debug.LogError("Emoji list cannot be empty");
            return;
        }

        questionText.text = emojiList[0].EmojiImage;
    }
}
