// Stand-in for Unity's UnityEngine.SceneManagement: asks the host to load a registered scene at the end of the current frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.RequestLoad(sceneName, null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Host.RequestLoad(sceneName, operation);
            return operation;
        }
    }
}
