/*
 * Runs a level's countdown and health bar, and sets GuiManager's shared fail flag in three cases:
 * time runs out before a clear, the bar empties, or two seconds pass after the object enters a
 * trigger tagged Water. Collisions cut the bar. OnGUI draws the remaining minutes and seconds
 * while no end screen or pause menu is up. Other scripts stop and restart the countdown through
 * timerBool.
 */
using UnityEngine;
using UnityEngine.UI;

public class Fail : MonoBehaviour
{
	public GUISkin gameUISkin;

	public float timer;

	private int minutes;

	private int seconds;

	public Text timeShow;

	public bool collisionBool = true;

	private int collisionCounter;

	public GuiManager gui;

	public bool timerBool;

	public Slider healthBar;

	private float health = 1f;

	private float damage;

	private void Start()
	{
		this.timerBool = true;
		this.healthBar.value = 1f;
	}

	private void Update()
	{
		if (this.timerBool)
		{
			this.timer -= Time.deltaTime;
			if (this.timer < 0f && !this.gui.clear)
			{
				this.gui.fail = true;
			}
			// The cast applies to timer before dividing. For example, 125.7 seconds becomes 125,
			// which shows 2 minutes and 5 seconds, and a slightly negative timer truncates to 0
			// and shows 00 : 00.
			this.minutes = (int)this.timer / 60;
			this.seconds = (int)this.timer % 60;
			if (this.healthBar.value <= 0f)
			{
				this.gui.fail = true;
			}
		}
	}

	private void OnCollisionEnter(Collision col)
	{
		if (this.collisionBool)
		{
			this.collisionCounter++;
			// health stays 1, so each hit removes 0.33. The bar goes 1, 0.67, 0.34, 0.01, and the
			// fourth hit takes it to its floor.
			this.damage = this.health * 33f / 100f;
			this.healthBar.value = this.healthBar.value - this.damage;
			Handheld.Vibrate();
		}
	}

	private void OnCollisionExit(Collision col)
	{
		this.collisionBool = true;
	}

	private void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.tag == "Water")
		{
			base.Invoke("collidewithWater", 2f);
		}
	}

	private void collidewithWater()
	{
		this.gui.fail = true;
	}

	private void OnGUI()
	{
		GUI.skin = this.gameUISkin;
		this.gameUISkin.customStyles[5].fontSize = Screen.width / 30;
		this.gameUISkin.customStyles[5].fixedWidth = Screen.width / 1.8f;
		this.gameUISkin.customStyles[5].fixedHeight = Screen.width / 3f;
		if (!this.gui.clear && !this.gui.fail && !this.gui.pasuseMenuShow && this.timerBool)
		{
			GUI.Box(new Rect(Screen.width * 0.12f, Screen.height * 0.225f, Screen.width * 0.01f, Screen.height * 0.02f), this.minutes.ToString("00 :") + this.seconds.ToString(" 00"), this.gameUISkin.customStyles[5]);
		}
	}
}
