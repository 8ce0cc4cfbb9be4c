/*
 * Shows the object named Rear Mirror only while the car controller can reverse and its direction
 * is -1. Start finds it by name, so it must be active when the scene loads.
 */
using UnityEngine;

public class MirrorControl : MonoBehaviour
{
	public GameObject BackMirror;

	public RCC_CarControllerV3 controller;

	private void Start()
	{
		this.BackMirror = GameObject.Find("Rear Mirror");
		this.BackMirror.SetActive(false);
	}

	private void Update()
	{
	}

	private void OnGUI()
	{
		if (this.controller.canGoReverseNow && this.controller.direction == -1)
		{
			this.BackMirror.SetActive(true);
		}
		else
		{
			this.BackMirror.SetActive(false);
		}
	}
}
