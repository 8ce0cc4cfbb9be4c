/*
 * Walks an object straight toward its target on the x–z plane at speed units per second while
 * either walking flag is set, keeping its height. Once the target is within one frame's step, it
 * deactivates the object.
 */
using System;
using UnityEngine;

public class PatrolBehavior : MonoBehaviour
{
	public bool walking;

	public bool walkingPeople2;

	public GameObject target;

	public float speed;

	private void Update()
	{
		if (this.walking || this.walkingPeople2)
		{
			float xAxis = this.target.transform.position.x - base.transform.position.x;
			float zAxis = this.target.transform.position.z - base.transform.position.z;
			float distance = (float)Math.Sqrt(xAxis * xAxis + zAxis * zAxis);
			float step = this.speed * Time.deltaTime;
			// This check comes before the division by distance, so a zero distance never gets
			// divided by. At speed 3 with 0.02 s frames, the step is 0.06.
			if (distance <= step)
			{
				// The passenger has reached the bus door and boards.
				base.gameObject.SetActive(false);
				return;
			}
			base.transform.position = new Vector3(base.transform.position.x + xAxis / distance * step, base.transform.position.y, base.transform.position.z + zAxis / distance * step);
		}
	}
}
