/*
 * Loads the grass-mode level selection scene when its button handler is clicked.
 */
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
		SceneManager.LoadSceneAsync("LevelSelectionGrassMode");
	}
}
