/*
 * Holds the player object, found by its Player tag at start.
 */
using UnityEngine;

public class DroptheGuy : MonoBehaviour
{
	public GameObject player;

	public bool ImageChanger;

	private void Start()
	{
		this.player = GameObject.FindWithTag("Player");
	}
}
