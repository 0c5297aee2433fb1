// Stand-in for the engine's UI module (UnityEngine.UI) and the namespace of its scene module
// (UnityEngine.SceneManagement, of which nothing is called).
using UnityEngine;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    class SceneManager
    {
    }
}
