// Stand-in for Unity's UI, scene and purchasing namespaces: the UI components hold their values for
// the host to show (no rendering); scene loads go through the engine loop in Engine.cs.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Image : Behaviour
    {
        public enum Type { Simple, Filled }
        public Sprite sprite;
        public float fillAmount = 1;
        public Color color = new Color(1, 1, 1, 1);
        public Type type;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            internal readonly List<Action> listeners = new List<Action>();
            public void AddListener(Action call) => listeners.Add(call);
            public void Invoke()
            {
                foreach (var call in listeners.ToList()) call();
            }
        }
    }

    public class VerticalLayoutGroup : Behaviour { }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Loads at the end of the frame; an unknown name logs an error and changes nothing.</summary>
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

// ShopButtonUI names this namespace; nothing in it is called.
namespace UnityEngine.Purchasing { }
