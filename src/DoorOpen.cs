/*
 * Each frame, this measures how far the player is from a drop point on the horizontal axes. When
 * the player is within 5 units on both x and z, it sets doorOpenLeft and turns on the mode flag
 * whose name matches the drop point's name. Each mode that is on then slides both door objects
 * along their local forward axis while leftDoorLimit is true. It clears that flag once the left
 * door passes a fixed world-space position. This script only ever sets mode flags to true and
 * limit flags to false, so each stays that way once changed.
 */
using UnityEngine;

public class DoorOpen : MonoBehaviour 
{
	private float x_Axis;
	private float z_Axis;
	public GameObject dropPoint;
	public GameObject player;
	/// <summary>
	/// Distance in world units per second that a door moves while opening.
	/// </summary>
	public float speed;

	//------ doors -------
	public GameObject leftDoor;
	public GameObject RightDoor;

	//---- doors condition -----
	public bool leftDoorLimit = true;
	public bool leftDoorCloseLimit = true;
	public bool rightDoorLimit = true;

	// buttons condition
	public bool doorOpenLeft;
	/// <summary>
	/// The name tests in Update set these flags, and all the mode blocks below read them in the
	/// same frame.
	/// </summary>
	public bool grassMode;
	public bool grassMode5;
	public bool desertMode;
	public bool desertMode15;
	public bool jungleMode;
	public bool snowMode;
	public bool snowMode25;

	public bool doorCloseLeft;

	void Start ()
	{
		
	}

	void Update()
	{
		// Signed offsets from player to drop point, where y is ignored; for example, a drop point
		// at x=10 and a player at x=7 give 3, which falls inside the ±5 window.
		x_Axis = dropPoint.transform.position.x - player.transform.position.x;
		z_Axis = dropPoint.transform.position.z - player.transform.position.z;

		// OPEN Checking

		//Left
		if (x_Axis < 5 && x_Axis > -5) 
		{
			// The bounds are strict, so a player exactly 5 units away on either axis counts as
			// outside.
			if (z_Axis < 5 && z_Axis > -5) 
			{
				doorOpenLeft = true;
				doorCloseLeft = false;
				// These comparisons are exact and case-sensitive, so a drop point named "desert"
				// turns on no mode.
				if (dropPoint.name == "Desert")
					desertMode = true;
				
				if (dropPoint.name == "Desert15")
					desertMode15 = true;

				if (dropPoint.name == "Grass")
					grassMode = true;

				if (dropPoint.name == "Grass5")
					grassMode5 = true;
				
				if (dropPoint.name == "Snow")
					snowMode = true;

				if (dropPoint.name == "Snow25")
					snowMode25 = true;

				if (dropPoint.name == "Jungle")
					jungleMode = true;
			}
			else
			{

				doorOpenLeft = false;
				doorCloseLeft = true;
			}
		}
		else 
		{
			// Leaving the window stops opening at once, because each mode block below needs
			// doorOpenLeft to move the doors.
			doorOpenLeft = false;
			doorCloseLeft = true;
		}


	    if(grassMode5)
		{	
			// The doors move only while the player stays in the window and before the left door
			// reaches its stop position.
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeft5();
				openDoorRight5();
			}

			// Only the left door's position is checked, so the right door stops in the same frame
			// as the left one.
			if(leftDoor.transform.position.z >= 71f)
			{
				leftDoorLimit = false;
			}
			if(leftDoor.transform.position.z <= 59f)
			{
				rightDoorLimit = false;
			}
		}


		if(grassMode)
		{	
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeft();
				openDoorRight();
			}

			if(leftDoor.transform.position.z >= 71f)
			{
				leftDoorLimit = false;
			}
			if(leftDoor.transform.position.z <= 59f)
			{
				rightDoorLimit = false;
			}
		}
		if(desertMode)
		{	
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeftDesert();
				openDoorRightDesert();
			}

			if(doorOpenLeft && rightDoorLimit == true)
			{
				
			}

			// In the desert mode the left door moves toward lower z, so it stops at or below
			// 57.18.
			if(leftDoor.transform.position.z <= 57.18)
			{
				leftDoorLimit = false;
			}
			if(leftDoor.transform.position.z >= 69.69)
			{
				rightDoorLimit = false;
			}
		}

		if(desertMode15)
		{	
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeftDesert();
				openDoorRightDesert();
			}

			if(doorOpenLeft && rightDoorLimit == true)
			{

			}

			// This reuses the desert movement but checks world x. Translate moves along the door's
			// own axes, so the world axis it travels on depends on how the door is rotated.
			if(leftDoor.transform.position.x <= 1063.48)
			{
				leftDoorLimit = false;
			}

			if(leftDoor.transform.position.x >= 1075.48)
			{
				rightDoorLimit = false;
			}
		}

		if(snowMode)
		{	
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeftSnow();
				openDoorRightSnow();
			}

			if(doorOpenLeft && rightDoorLimit == true)
			{
				
			}

			if(leftDoor.transform.position.z <= 837f)
			{
				leftDoorLimit = false;
			}

			if(leftDoor.transform.position.z >= 848f)
			{
				rightDoorLimit = false;
			}
		}

		if(snowMode25)
		{	
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeftSnow25();
				openDoorRightSnow25();
			}

			if(doorOpenLeft && rightDoorLimit == true)
			{
				
			}

			if(leftDoor.transform.position.x <= 979f)
			{
				leftDoorLimit = false;
			}
			if(leftDoor.transform.position.x >= 991f)
			{
				rightDoorLimit = false;
			}
		}

		if(jungleMode)
		{
			if(doorOpenLeft && leftDoorLimit == true)
			{
				openDoorLeftJungle();
				openDoorRightJungle();
			}

			if(doorOpenLeft && rightDoorLimit == true)
			{

			}


			if(leftDoor.transform.position.x >= 617f)
			{
				leftDoorLimit = false;
			}
			if(leftDoor.transform.position.x <= 606f)
			{
				rightDoorLimit = false;
			}
		}
	}


	//--------------------------------


		// -------- GRASS 70X ---------------------------
		void openDoorLeft()
		{
			// Translate uses local space by default, and scaling by Time.deltaTime keeps the rate
			// independent of frame rate; for example, speed 2 at 0.02 s per frame moves 0.04
			// units.
			leftDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRight()
		{
			RightDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}

		//-------JUNGLE ---------------

		void openDoorLeftJungle()
		{
			// Here the left door moves forward while the right door moves backward, the opposite
			// of the grass 70X pair.
			leftDoor.transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRightJungle()
		{
			RightDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}


		// -------- GRASS 55X -------------------------------
		void openDoorLeft5()
		{
			leftDoor.transform.Translate (Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRight5()
		{
			RightDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}


		//------ DESERT 53 HIGH------------------------
		// close to open
		void openDoorLeftDesert()
		{
			leftDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRightDesert()
		{
			// The two doors move in opposite local directions, so they slide apart if both face
			// the same way.
			RightDoor.transform.Translate ( Vector3.forward * speed * Time.deltaTime);
		}

		//------------------------------
		// close to open
		void openDoorLeftSnow()
		{
			leftDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRightSnow()
		{
			RightDoor.transform.Translate ( Vector3.forward * speed * Time.deltaTime);
		}

		//------------------------------
		// close to open
		void openDoorLeftSnow25()
		{
			leftDoor.transform.Translate ( Vector3.forward * speed * Time.deltaTime);
		}
		//------------------------------
		void openDoorRightSnow25()
		{
			RightDoor.transform.Translate (-Vector3.forward * speed * Time.deltaTime);
		}
}
