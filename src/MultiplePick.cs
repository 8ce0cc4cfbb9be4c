/*
 * Runs a two-stop passenger pickup with a radial fill per stop. Update measures the player's
 * ground-plane offset from pickPoint[length] and sets Pick1 or Pick2 while the player is inside a
 * 4×4 square around it. A pick button freezes the player, hides rcc_Canvas and starts the fill.
 * When a fill reaches 1, its three walkers start moving and ArrowActive or ArrowActivePeople2 is
 * scheduled four seconds later to restore the arrow, physics, timer and canvas. Both fills share
 * tempHealth, and length moves from 0 to 1 on the first click and never goes higher.
 */
using UnityEngine;
using UnityEngine.UI;
using EasyRoads3D;

public class MultiplePick : MonoBehaviour
{
    public GameObject[] People;
    public GameObject[] People2;
    public GameObject camPos;
    private float xAxis;
    private float zAxis;
    /// <summary>
    /// Index into pickPoint. The clicks cap it at 1.
    /// </summary>
    public int length;
    public GameObject[] fillImage;
    public GameObject player;
    public GameObject[] pickPoint;
    public Fail fl;
    public Pick pk;
    public GameObject Arrow;
    public GameObject CheckPoint;
    public bool Pick1;
    public bool Pick2;
    public bool imageChanger;
    public GameObject rcc_Canvas;
    public bool canvasFalse;
    public bool canvasFalsePeople2;
    public Pick pkPeople2;
    public bool imageChangerPeople2;
    public bool activePickPeople2;
    /// <summary>
    /// Fill progress shared by both fill images. It resets to 0 when a fill completes or its
    /// changer flag is off.
    /// </summary>
    private float tempHealth;

    // Use this for initialization
    void Start()
    {
        length = 0;
        tempHealth = 0;

        // Only player, fl and Arrow are looked up here. pk, pkPeople2, rcc_Canvas, fillImage,
        // People, People2 and pickPoint must already be assigned.
        player = GameObject.FindWithTag("Player");
        fl = FindObjectOfType<Fail>();
        Arrow = GameObject.FindWithTag("Arrow");
    }

    public void OnClickPick()
    {

        if (length < 1)
        {
            length = length + 1;
        }

        imageChanger = true;
        canvasFalse = true;
        fl.timerBool = false;
        // FreezeAll stops the player while the fill runs. ArrowActive or ArrowActivePeople2 later
        // sets the constraints back to None.
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        rcc_Canvas.SetActive(false);
        // Sets activePickPeople2, so from the next frame Update re-enables the second Pick
        // component every frame.
        pk.buttonCounter += 10;
        activePickPeople2 = true;
        pk.ParkButton.SetActive(false);
    }

    public void OnClickPickPeople2()
    {
        // Raising this flag makes the next Update schedule ArrowActive, counting four seconds from
        // this click.
        pk.arrowDeactive = true;
        if (length < 1)
        {
            length = length + 1;
        }

        imageChangerPeople2 = true;
        fl.timerBool = false;
        canvasFalsePeople2 = true; 
        player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        rcc_Canvas.SetActive(false);
        pkPeople2.buttonCounter += 10;
        pkPeople2.ParkButton.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

        if (Pick1)
        {
            // The image shows the previous frame's value because the increment comes after this
            // line. At 0.06 per frame, it reaches 1 on roughly the eighteenth frame.
            fillImage[0].GetComponent<Image>().fillAmount = tempHealth;

            if (imageChanger)
            {
                tempHealth += 0.06f;

                if (fillImage[0].GetComponent<Image>().fillAmount < 1)
                {
                    // The arrow stays hidden while the fill is still under 1.
                    Arrow.SetActive(false);
                }
            }
            else
            {
                tempHealth = 0;
            }
        }

        if (Pick2)
        {
            fillImage[1].GetComponent<Image>().fillAmount = tempHealth;

            if (imageChangerPeople2)
            {
                tempHealth += 0.06f;
                if (fillImage[1].GetComponent<Image>().fillAmount < 1)
                {
                    Arrow.SetActive(false);
                }
            }
            else
            {
                tempHealth = 0;
            }
        }



        //distance between pick point and player

        xAxis = pickPoint[length].transform.position.x - player.transform.position.x;
        // Only x and z are compared, so height differences never block the check.
        zAxis = pickPoint[length].transform.position.z - player.transform.position.z;

        //pick point check

        if (xAxis < 2 && xAxis > -2)
        {
            if (zAxis < 2 && zAxis > -2)
            {

                // Only the flag for the current length can become true. Being near the point at
                // length 1 also clears Pick1.
                if (length == 0)
                {
                    //pick point 1
                    Pick1 = true;
                    Pick2 = false;

                }
                else
                {
                    Pick1 = false;
                }

                if (length == 1)
                {
                    //pick point 2
                    Pick2 = true;
                    Pick1 = false;

                }
                else
                {
                    Pick2 = false;
                }




            }
            else
            {
                // Outside the square, only the flag matching the current length is cleared.
                if (length == 0)
                {
                    Pick1 = false;
                }
                if (length == 1)
                {
                    Pick2 = false;
                }

            }

        }
        else
        {
            if (length == 0)
            {
                Pick1 = false;
            }
            if (length == 1)
            {
                Pick2 = false;
            }


        }

        if (activePickPeople2)
        {
            pickPoint2();
        }
        //radial menu completed

        if (fillImage[0].GetComponent<Image>().fillAmount >= 1 && canvasFalse == true)
        {
            // The completion check reads the image's fillAmount rather than tempHealth, and
            // canvasFalse keeps it from firing a second time.
            People1Patrol();
            fillImage[0].layer = 12;
            // Update handles this flag later in the same frame, so ArrowActive runs four seconds
            // after completion.
            pk.arrowDeactive = true;
            fillImage[0].SetActive(false);
            imageChanger = false;
            Pick1 = false;
            tempHealth = 0;
            canvasFalse = false;
        }

        if (fillImage[1].GetComponent<Image>().fillAmount >= 1 && canvasFalsePeople2 == true)
        {
            Debug.Log("People 2 Called");
            People2Patrol();
            fillImage[1].layer = 12;
            pkPeople2.arrowDeactive = true;
            fillImage[1].SetActive(false);
            imageChangerPeople2 = false;
            Pick2 = false;
            canvasFalsePeople2 = false;
            tempHealth = 0;
        }

        if (pk.arrowDeactive)
        {
            Invoke("ArrowActive", 4f);
            // Clearing the flag right after Invoke schedules the call only once per raise.
            pk.arrowDeactive = false;
        }

        if (pkPeople2.arrowDeactive)
        {
            Invoke("ArrowActivePeople2", 4f);
            pkPeople2.arrowDeactive = false;
        }
    }

    /// <summary>
    /// People needs at least three entries, each with a PatrolBehavior.
    /// </summary>
    private void People1Patrol()
    {
        People[0].GetComponent<PatrolBehavior>().walking = true;
        People[1].GetComponent<PatrolBehavior>().walking = true;
        People[2].GetComponent<PatrolBehavior>().walking = true;
    }

    private void People2Patrol()
    {
        People2[0].GetComponent<PatrolBehavior>().walkingPeople2 = true;
        People2[1].GetComponent<PatrolBehavior>().walkingPeople2 = true;
        People2[2].GetComponent<PatrolBehavior>().walkingPeople2 = true;
    }

    private void ArrowActive()
    {
        Arrow.SetActive(true);
        // This unfreezes pk.player rather than the player found in Start.
        pk.player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        fl.timerBool = true;
        rcc_Canvas.SetActive(true);
        pk.arrowDeactive = false;

    }

    private void ArrowActivePeople2()
    {
        Arrow.SetActive(true);
        pk.player.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
        fl.timerBool = true;
        rcc_Canvas.SetActive(true);
        pkPeople2.arrowDeactive = false;

    }

    private void pickPoint2()
    {
        pkPeople2.GetComponent<Pick>().enabled = true;
    }
}
