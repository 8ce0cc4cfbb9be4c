// Stand-in for the vehicle controller asset: the host sets these as the driver's input would.
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
	public bool canGoReverseNow;

	public int direction = 1;
}
