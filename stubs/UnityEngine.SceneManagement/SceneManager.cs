// Stand-in for the game engine's scene manager (UnityEngine.SceneManagement): the host's Engine
// builds the scene of a build index, at once or over a few frames.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public int buildIndex;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { buildIndex = Engine.buildIndex };
        }

        /// <summary>
        /// The load runs over the next frames: progress rises, then the scene is replaced.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            Engine.loading = new AsyncOperation { sceneIndex = sceneBuildIndex };
            return Engine.loading;
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.LoadScene(sceneBuildIndex);
        }
    }
}
