// Stand-in for Unity's scene loading and player loop: scenes are built by the host's registered builders.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        private static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();

        private static string _pending;

        internal static bool Building { get; private set; }

        public static string activeScene { get; private set; }

        public static void Register(string sceneName, Action build)
        {
            Builders[sceneName] = build;
        }

        public static void Reset()
        {
            GameObject.All.Clear();
            _pending = null;
            Application.hasQuit = false;
        }

        /// <summary>
        /// Returns nothing, unlike Unity's AsyncOperation; the scene loads at the end of the next
        /// RunFrame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName)
        {
            _pending = sceneName;
        }

        public static void RunFrame(float deltaTime)
        {
            Time.deltaTime = deltaTime;
            Time.fixedTime += deltaTime;
            StartBehaviours();
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it as many times as
            // fixed timesteps fit, possibly none.
            foreach (var method in new[] { "FixedUpdate", "Update" })
            {
                foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
                {
                    if (behaviour.gameObject.activeInHierarchy)
                    {
                        behaviour.Tick(method);
                    }
                }
            }

            Input.EndFrame();
            if (_pending != null)
            {
                Load();
            }
        }

        private static void Load()
        {
            activeScene = _pending;
            _pending = null;
            GameObject.All.RemoveAll(go => !go.transform.root.gameObject.Kept);
            Building = true;
            Builders[activeScene]();
            Building = false;
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                if (!behaviour.Awoken && behaviour.gameObject.activeInHierarchy)
                {
                    behaviour.Enable();
                }
            }

            StartBehaviours();
        }

        private static void StartBehaviours()
        {
            foreach (var behaviour in Object.FindObjectsOfType<MonoBehaviour>())
            {
                behaviour.Begin();
            }
        }
    }
}
