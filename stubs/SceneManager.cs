// A plain stand-in for Unity's scene loading; no scene content exists.
namespace UnityEngine.SceneManagement;

public enum LoadSceneMode { Single }

public struct Scene {
	public int buildIndex;
}

public static class SceneManager {
	static int active;
	public static Scene GetActiveScene() => new Scene { buildIndex = active };

	// As in Single mode: every object and pending Invoke is dropped.
	public static void LoadScene(int index, LoadSceneMode mode = LoadSceneMode.Single) {
		GameObject.all.Clear();
		MonoBehaviour.pending.Clear();
		active = index;
	}
}
