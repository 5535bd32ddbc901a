// Stand-in for Unity's scene manager (Unity itself is not rebuilt here). There are no scene files:
// loading a scene makes its name the active scene's.
namespace UnityEngine.SceneManagement {

	public struct Scene {
		public string name;
	}

	public static class SceneManager {
		private static Scene active;

		public static Scene GetActiveScene () {
			return active;
		}

		public static void LoadScene (string sceneName) {
			active.name = sceneName;
		}
	}
}
