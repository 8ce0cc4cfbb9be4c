/*
 * Runs the pickup park sequence. OnCLickPark freezes the player, stops the Fail countdown, hides
 * the driving canvas and sets Pick.ImageChanger, which Update turns into a fill rising 0.06 per
 * frame. When the fill is full, the drop spot is shown and the three PatrolBehavior walking flags
 * are set. Four seconds later ArrowActive unfreezes the player and restores the arrow, timer and
 * canvas.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class HpController : MonoBehaviour
{
	public Image Image;

	public float Temphealth;

	public Pick pk;

	public PatrolBehavior ptb;

	public PatrolBehavior ptb1;

	public PatrolBehavior ptb2;

	public DroptheGuy dp;

	public Fail fl;

	public GameObject dropSpot;

	public GameObject Arrow;

	public GameObject checkPoint;

	public bool activeDropspot;

	public GameObject rcc_Canavas;

	private bool canvasFalse;

	public void OnCLickPark()
	{
		this.pk.player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		this.pk.ImageChanger = true;
		this.fl.timerBool = false;
		this.rcc_Canavas.SetActive(false);
		this.pk.buttonCounter += 10;
		this.checkPoint = this.pk.dropPoint;
		base.gameObject.layer = 0;
		// canvasFalse arms the full-fill step, so it runs once per park press rather than on every
		// frame the bar stays full.
		this.canvasFalse = true;
		this.pk.ParkButton.SetActive(false);
	}

	private void Start()
	{
		this.Temphealth = 0f;
		this.fl = UnityEngine.Object.FindObjectOfType<Fail>();
		this.Arrow = GameObject.FindWithTag("Arrow");
		if (this.activeDropspot)
		{
			this.dropSpot.SetActive(true);
		}
		else
		{
			this.dropSpot.SetActive(false);
		}
	}

	private void Update()
	{
		this.Image.fillAmount = this.Temphealth;
		if (this.activeDropspot)
		{
			this.dropSpot.SetActive(true);
		}
		else
		{
			this.dropSpot.SetActive(false);
		}
		if (this.pk.ImageChanger)
		{
			this.Temphealth += 0.06f;
			if (this.Image.fillAmount < 1f)
			{
				this.Arrow.SetActive(false);
			}
		}
		else
		{
			this.Temphealth = 0f;
		}
		if (this.Image.fillAmount == 1f && this.canvasFalse)
		{
			this.activeDropspot = true;
			this.ptb.walking = true;
			this.ptb1.walking = true;
			this.ptb2.walking = true;
			this.pk.arrowDeactive = true;
			this.canvasFalse = false;
		}
		// The flag is cleared in the same frame it is seen, so ArrowActive is scheduled once per
		// park.
		if (this.pk.arrowDeactive)
		{
			base.Invoke("ArrowActive", 4f);
			this.pk.arrowDeactive = false;
		}
	}

	private void ArrowActive()
	{
		this.Arrow.SetActive(true);
		this.pk.ImageChanger = false;
		this.Image.enabled = !this.Image.enabled;
		this.pk.player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		this.fl.timerBool = true;
		this.rcc_Canavas.SetActive(true);
		this.pk.arrowDeactive = false;
	}
}
