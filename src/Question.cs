using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// One Questions-*.xml file: the questions of one category.
/// </summary>
public class QuestionCollection
{
    public List<Question> QuestionList = new List<Question>();
}

public class Question
{
    [XmlAttribute] public int Id;
    [XmlAttribute] public string Answer;
    // EmojiLoader shows the first entry as the question's text.
    public List<Emoji> Emojis = new List<Emoji>();
    // Three wrong answers per question.
    public List<OtherAnswers> otherAnswers = new List<OtherAnswers>();
}

public class Emoji
{
    [XmlAttribute] public string EmojiImage;
}

public class OtherAnswers
{
    [XmlAttribute] public string wrongAnswer;
}

public static class XmlSupport
{
    public static T LoadFromResources<T>(string path)
    {
        var textAsset = Resources.Load<TextAsset>(path);
        using (var reader = new StringReader(textAsset.text))
        {
            return (T)new XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
