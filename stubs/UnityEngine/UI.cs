// Stand-in for the Unity engine: the UI, event, scene-management and U2D namespaces that the
// scripts name. The host clicks a button by invoking its onClick event.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        internal List<UnityAction> listeners = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            listeners.Add(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public sealed class Button : Behaviour
    {
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();

        public class ButtonClickedEvent : Events.UnityEvent
        {
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        internal Scene(string name, bool isLoaded)
        {
            this.name = name;
            this.isLoaded = isLoaded;
        }

        public string name { get; }
        public bool isLoaded { get; }
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene(World.sceneName, World.sceneLoaded);
        }

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName)
        {
            World.pendingScene = sceneName;
        }
    }
}

namespace UnityEngine.U2D
{
    /// <summary>Holds the namespace that movePlayer1 names in a using directive.</summary>
    internal sealed class Placeholder
    {
    }
}
