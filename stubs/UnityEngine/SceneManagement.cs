// Stand-in for Unity's scene manager: the build list, set by the host as the build settings would,
// and a load that makes a scene the active one and removes the objects of the one before.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;

		public int buildIndex;
	}

	public static class SceneManager
	{
		public static string[] buildList = new string[0];

		private static Scene active;

		public static Scene GetActiveScene()
		{
			return SceneManager.active;
		}

		public static void LoadSceneAsync(string sceneName)
		{
			int index = Array.IndexOf(SceneManager.buildList, sceneName);
			if (index < 0)
			{
				Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			SceneManager.LoadSceneAsync(index);
		}

		public static void LoadSceneAsync(int sceneBuildIndex)
		{
			if (sceneBuildIndex < 0 || sceneBuildIndex >= SceneManager.buildList.Length)
			{
				Debug.LogError("Scene with build index " + sceneBuildIndex + " couldn't be loaded");
				return;
			}
			Engine.Unload();
			SceneManager.active = new Scene { name = SceneManager.buildList[sceneBuildIndex], buildIndex = sceneBuildIndex };
			Console.WriteLine("(scene " + SceneManager.active.name + ")");
		}

		internal static void Reset()
		{
			SceneManager.active = new Scene { name = string.Empty, buildIndex = -1 };
		}
	}
}
