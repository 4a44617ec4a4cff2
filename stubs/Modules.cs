// Plain stand-in for the Unity engine, not the engine: what src/ calls of its UI and SceneManagement modules.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Text : Component { public string text; }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static Dictionary<string, Action> builders = new();
        public static string activeScene, next;

        // At the end of the frame the scene's objects go and the named builder makes the new ones.
        public static void LoadScene(string name) => next = name;
    }
}
