using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class EmojiLoader : MonoBehaviour
{
    public List<Emoji> emojiList;
    public Text questionText;


    /// <summary>
    /// Shows only the first emoji; an empty list would throw on the index below.
    /// </summary>
    public void RefreshEmojis()
    {
        if (emojiList == null)
        {
            Debug.LogError("Emoji list cannot be null");
            return;
        }

        var newCount = emojiList.Count;

        var emojiListItem = emojiList[0];
        questionText.text = emojiListItem.EmojiImage;
    }
}
