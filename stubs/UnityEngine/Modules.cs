// Part of the plain stand-in for the Unity engine: its UI, event and scene modules.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }

    public class Image : Component { public Color color = new(1, 1, 1, 1); }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }

    public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        public static Dictionary<string, Action> scenes = new();
        static Scene active;

        public static Scene GetActiveScene() => active;

        /// <summary>
        /// Builds the named scene at once, unlike Unity, where LoadScene completes in the following
        /// frame.
        /// </summary>
        public static void LoadScene(string name)
        {
            GameObject.scene.Clear();
            active.name = name;
            scenes[name]();
        }
    }
}
