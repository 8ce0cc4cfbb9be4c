/*
 * Drives a radial fill after the drop-off park button is pressed. OnClickDropPark freezes the
 * player, stops the Fail countdown and sets DroptheGuy.ImageChanger, which Update turns into a
 * rising fill. When the fill is full, the three passenger objects and an inside camera are shown
 * once. Three seconds later cameraoff hides the camera and sets GuiManager's clear flag.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class FillTexture : MonoBehaviour
{
	public Image Image;

	public float Temphealth;

	public DroptheGuy dp;

	public GameObject person1;

	public GameObject person2;

	public GameObject person3;

	public GameObject InsideCamera;

	public GameObject Arrow;

	public bool dropped;

	public bool dropCall = true;

	public GuiManager gui;

	public Pick pk;

	public Fail fl;

	public GameObject rcc_Canvas;

	public void OnClickDropPark()
	{
		this.rcc_Canvas.SetActive(false);
		this.dp.player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		this.dp.ImageChanger = true;
		this.pk.arrowDeactive = false;
		this.fl.timerBool = false;
	}

	private void Start()
	{
		this.dropCall = true;
		this.Temphealth = 0f;
		this.fl = UnityEngine.Object.FindObjectOfType<Fail>();
		this.Arrow = GameObject.FindWithTag("Player");
		this.person1 = GameObject.FindWithTag("People");
		this.person2 = GameObject.FindWithTag("People1");
		this.person3 = GameObject.FindWithTag("People2");
		this.InsideCamera = GameObject.FindWithTag("CamPerson1");
		// FindWithTag only finds active objects, so Start looks them up first and then hides them
		// until the drop completes.
		this.InsideCamera.SetActive(false);
		this.person1.SetActive(false);
		this.person2.SetActive(false);
		this.person3.SetActive(false);
	}

	private void Update()
	{
		this.Image.fillAmount = this.Temphealth;
		if (this.dp.ImageChanger)
		{
			// Image.fillAmount is clamped to 1, so after about 17 increments of 0.06 the exact
			// comparison with 1 below succeeds.
			this.Temphealth += 0.06f;
		}
		else
		{
			this.Temphealth = 0f;
		}
		if (this.Image.fillAmount == 1f && this.dropCall)
		{
			this.person1.SetActive(true);
			this.person2.SetActive(true);
			this.person3.SetActive(true);
			this.Image.enabled = !this.Image.enabled;
			this.InsideCamera.SetActive(true);
			this.dropped = true;
			this.dropCall = false;
		}
		if (this.dropped)
		{
			base.Invoke("cameraoff", 3f);
		}
	}

	private void cameraoff()
	{
		this.InsideCamera.SetActive(false);
		this.gui.clear = true;
	}
}
