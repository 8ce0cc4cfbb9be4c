using UnityEngine;
using UnityEngine.SceneManagement;

public class ModeSelectionManager : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void ONClickGrassMode()
	{
		// Loads the scene named by an empty string.
		SceneManager.LoadSceneAsync(string.Empty);
	}
}
