using UnityEngine;

public class Pick : MonoBehaviour
{
	public GameObject player;

	public GameObject dropPoint;

	public GameObject ParkButton;

	public bool ImageChanger;

	public bool arrowDeactive;

	public int buttonCounter;

	private float xAxis;

	private float zAxis;

	private void Start()
	{
		this.player = GameObject.FindWithTag("Player");
	}

	private void Update()
	{
		this.xAxis = this.dropPoint.transform.position.x - this.player.transform.position.x;
		this.zAxis = this.dropPoint.transform.position.z - this.player.transform.position.z;
		// Each press of the park button adds 10 to buttonCounter, so the button shows at an unused stop only.
		this.ParkButton.SetActive(this.xAxis < 2f && this.xAxis > -2f && this.zAxis < 2f && this.zAxis > -2f && this.buttonCounter == 0);
	}
}
