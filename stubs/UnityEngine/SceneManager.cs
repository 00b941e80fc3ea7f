// Stand-in for the Unity engine: scene loading, without scene files.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene active;

        // Loads at once: the objects of the scene before are unloaded, and the host builds the new one's.
        public static void LoadSceneAsync(string sceneName)
        {
            Engine.Unload();
            active = new Scene { name = sceneName };
        }

        public static Scene GetActiveScene()
        {
            return active;
        }
    }
}
