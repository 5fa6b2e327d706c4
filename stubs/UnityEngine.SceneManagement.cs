// Stand-in for Unity's scene loading (UnityEngine.SceneManagement). The load is done at the end of
// the frame (Engine.Frame), which then builds the scene with the builder the host registered.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            var operation = new AsyncOperation { progress = 0.9f };
            Engine.load = (sceneName, operation);
            return operation;
        }
    }
}
