/*
 * Handles level selection in the menu: OnClickLevel1 shows the loading image and starts loading
 * the Level-1 scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelManager : MonoBehaviour
{
	public GameObject[] buttonsLocked;

	public GameObject loadingImage;

	private void Start()
	{
	}

	private void Update()
	{
	}

	public void OnClickLevel1()
	{
		this.loadingImage.SetActive(true);
		SceneManager.LoadSceneAsync("Level-1");
	}
}
