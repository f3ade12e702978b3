/*
 * Moves one traffic car along the z axis each physics step and recycles it once it falls behind
 * the camera. Start takes a slot character from the fourth letter of the object's name and drops
 * the car on a random entry of BM.x_pos. Update measures the distance to BM's object, which
 * FixedUpdate then uses. FixedUpdate picks a speed from BM.crash, RM.touchScreen2 and the slot's
 * overlap flag. Update also awards the bonus, respawns the car ahead and resets that slot's flag.
 * The flag is latched false when OverLapProtect's bounds meet any CarRender bounds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//This class is used to move the cars
public class IgnoreCarCollision : MonoBehaviour
{
    public Camera cam;
    /// <summary>
    /// Each car assigns itself here in Start, so with several cars in the scene this holds
    /// whichever one started last.
    /// </summary>
    public static IgnoreCarCollision instance;
    Vector3 Pos;
    public Transform targetPos;
    public float distance;
    public GameOver Target;

    public bool CarOverLap = true;

    Vector3 vel = Vector3.zero;
    float velocity = 10000;
    public float smoothTime = 0.3f;
    public Vector3 rotateDir;

    public BikeMove BM;
    public RoadMove RM;

    /// <summary>
    /// Only this renderer's world-space bounds are used, tested against every CarRender entry; any
    /// intersection counts as an overlap.
    /// </summary>
    public Renderer OverLapProtect;

    /// <summary>
    /// One flag per slot ('0' uses CarOverLap1 through '8' using CarOverLap9, anything else
    /// CarOverLap10). FixedUpdate only ever sets a flag false; the respawn in Update is the only
    /// place it becomes true again.
    /// </summary>
    public bool CarOverLap1 = true;
    public bool CarOverLap2 = true;
    public bool CarOverLap3 = true;
    public bool CarOverLap4 = true;
    public bool CarOverLap5 = true;
    public bool CarOverLap6 = true;
    public bool CarOverLap7 = true;
    public bool CarOverLap8 = true;
    public bool CarOverLap9 = true;
    public bool CarOverLap10 = true;
    /// <summary>
    /// Every entry needs a Renderer component, because each overlap test calls
    /// GetComponent&lt;Renderer&gt;() on it and reads its bounds directly.
    /// </summary>
    public GameObject[] CarRender;

    public Transform[] Wheels;
    public float WheelSpeed;
    /// <summary>
    /// Holds the slot character from Start. Every switch in this class keys on it to pick the flag,
    /// the RM.CarNSpeed factor and the BM fields that belong to this car.
    /// </summary>
    public char gameObjectNameFirst;

    float x;
    public List<AxleInfo> axleInfos;
    public float maxMotorTorque;
    public float maxSteeringAngle;


    // Start is called before the first frame update
    void Start()
    {
        instance = this;
        // Indexing the name needs at least four characters; a shorter name throws
        // IndexOutOfRangeException and the rest of Start does not run.
        gameObjectNameFirst = gameObject.name[3];

        cam = Camera.main;
        // Only x changes, to a random lane from BM.x_pos; Random.Range with int bounds excludes
        // the upper bound, so every index is valid as long as the array is not empty.
        gameObject.transform.position = new Vector3(BM.x_pos[Random.Range(0, BM.x_pos.Length)], transform.position.y, transform.position.z);
    }


    /// <summary>
    /// Runs once per physics step. Because Time.deltaTime returns the fixed step inside
    /// FixedUpdate, every speed below is scaled by that constant step.
    /// </summary>
    void FixedUpdate()
    {
        // The crash branch at the end ignores distance and flags entirely.
        if (!BM.crash)
        {
            if (RM.touchScreen2)
            {
                // Each case below repeats the same pattern for a different slot; only the
                // threshold, the flag and the RM speed factor differ.
                switch (gameObjectNameFirst)
                {
                    case '0':
                        // Slot '0' reacts within 70 units, all other slots within 100. Beyond the
                        // threshold no velocity is assigned, so the Rigidbody keeps whatever
                        // velocity it last had.
                        if (distance <= 70)
                        {
                            // The loop never sets the flag back to true, so one intersection keeps
                            // the car on the slow speed until it is respawned.
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap1 = false;
                                }
                            }
                            // Example: with RoadSpeed 100, Car1Speed 2 and a 0.02 s step, z
                            // velocity is 100 × 2 × 0.02 = 4 units per second.
                            if (CarOverLap1)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car1Speed * Time.deltaTime);
                            }
                            else
                            {
                                // An overlapping car drops to a speed that depends only on
                                // RoadSpeed1, e.g. RoadSpeed1 50 at 0.02 s gives 50 × 0.02 × 10 =
                                // 10.
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    case '1':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap2 = false;
                                }
                            }
                            if (CarOverLap2)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car2Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }
                        }
                        break;
                    case '2':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap3 = false;
                                }

                            }
                            if (CarOverLap3)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car3Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }
                        }
                        break;
                    case '3':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap4 = false;
                                }
                            }
                            if (CarOverLap4)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car4Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }
                        }
                        break;
                    case '4':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap5 = false;
                                }

                            }
                            if (CarOverLap5)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car5Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    case '5':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap6 = false;
                                }

                            }
                            if (CarOverLap6)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car6Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    case '6':
                        if (distance <= 100f)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap7 = false;
                                }

                            }
                            if (CarOverLap7)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car7Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    case '7':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap8 = false;
                                }

                            }
                            if (CarOverLap8)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car8Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    case '8':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap9 = false;
                                }

                            }
                            if (CarOverLap9)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car9Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                    default:
                        // Catches '9' and any other character, so every car whose fourth name
                        // letter is not '0'–'8' shares CarOverLap10 and Car10Speed.
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap10 = false;
                                }

                            }
                            if (CarOverLap10)
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed * RM.Car10Speed * Time.deltaTime);
                            }
                            else
                            {
                                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 10);
                            }

                        }
                        break;
                }

            }
            else
            {
                // Flags are still latched in this branch, so a blockage found while touchScreen2
                // is false already applies once it turns true again.
                switch (gameObjectNameFirst)
                {
                    case '0':
                        if (distance <= 70)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap1 = false;
                                }
                            }
                        }
                        break;
                    case '1':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap2 = false;
                                }
                            }
                        }
                        break;
                    case '2':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap3 = false;
                                }
                            }
                        }
                        break;
                    case '3':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap4 = false;
                                }
                            }
                        }
                        break;
                    case '4':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap5 = false;
                                }

                            }
                        }
                        break;
                    case '5':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap6 = false;
                                }

                            }
                        }
                        break;
                    case '6':
                        if (distance <= 100f)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap7 = false;
                                }

                            }
                        }
                        break;
                    case '7':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap8 = false;
                                }

                            }
                        }
                        break;
                    case '8':
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap9 = false;
                                }

                            }
                        }
                        break;
                    default:
                        if (distance <= 100)
                        {
                            for (int i = 0; i < CarRender.Length; i++)
                            {
                                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                                {
                                    CarOverLap10 = false;
                                }

                            }
                        }
                        break;
                }

                // After the switch every slot gets the same speed regardless of its flag, e.g.
                // RoadSpeed1 50 at 0.02 s gives 25 units per second.
                GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 25);
            }
        }
        else
        {
            // While crashed, all cars use twice the untouched speed: 50 × 0.02 × 50 = 50 units per
            // second with the same example values.
            GetComponent<Rigidbody>().velocity = new Vector3(0, 0, RM.RoadSpeed1 * Time.deltaTime * 50);
        }

    }

    /// <summary>
    /// Runs every frame. It updates distance for FixedUpdate, pushes far overlapping cars away and
    /// recycles cars that are behind the camera.
    /// </summary>
    void Update()
    {
        distance = Vector3.Distance(BM.gameObject.transform.position, transform.position);
        // Only cars more than 100 units away are repositioned here; nearer ones are left to the
        // slow-down in FixedUpdate.
        if (distance > 100)
        {
            for (int i = 0; i < CarRender.Length; i++)
            {
                if (OverLapProtect.bounds.Intersects(CarRender[i].GetComponent<Renderer>().bounds))
                {
                    // Each intersecting CarRender entry moves the car another 100 units forward
                    // with a new random lane, and the test repeats every frame while any overlap
                    // remains.
                    gameObject.transform.position = new Vector3(BM.x_pos[Random.Range(0, BM.x_pos.Length)], gameObject.transform.position.y, gameObject.transform.position.z + 100);
                }
            }
        }

        // The trigger is the car being more than 20 units behind the camera on z, not its distance
        // to BM's object.
        if (gameObject.transform.position.z <= cam.transform.position.z - 20)
        {

            // Clears any tilt picked up from physics before the car is reused.
            GetComponent<Rigidbody>().rotation = Quaternion.Euler(0, 0, 0);

            RM.BonusPt.gameObject.SetActive(true);
            // The label reads a plus sign followed by RM.Bonus, e.g. "+50" when Bonus is 50.
            RM.BonusPt.GetComponent<Text>().text = '+' + RM.Bonus.ToString();
            // A normalized time of 0 restarts the animation from its first frame even if it is
            // still playing from the previous car.
            RM.BonusPt.GetComponent<Animator>().Play("BonusAnimation", -1, 0f);
            BM.Score += RM.Bonus;
            // The lane comes from RM.x_pos here rather than BM.x_pos. Random.Range(18, 20) yields
            // 18 or 19, so the car lands 200 + 180 = 380 or 200 + 190 = 390 units ahead of BM on
            // z.
            gameObject.transform.position = new Vector3(RM.x_pos[Random.Range(0, RM.x_pos.Length)], gameObject.transform.position.y, BM.transform.position.z + 200 + (Random.Range(18, 20) * 10));
            switch (gameObjectNameFirst)
            {
                case '0':
                    // Random.Range(0, 2) gives 0 or 1, and the second value is a random entry of
                    // BM.x_pos; both are written into BM's fields for this slot.
                    BM.CheckForMoveCar1 = Random.Range(0, 2);
                    BM.c1 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    // Re-enables normal speed for the recycled car; without this the slot would
                    // stay on the slow speed permanently.
                    CarOverLap1 = true;
                    break;
                case '1':
                    BM.CheckForMoveCar2 = Random.Range(0, 2);
                    BM.c2 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap2 = true;
                    break;
                case '2':
                    BM.CheckForMoveCar3 = Random.Range(0, 2);
                    BM.c3 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap3 = true;
                    break;
                case '3':
                    BM.CheckForMoveCar4 = Random.Range(0, 2);
                    BM.c4 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap4 = true;
                    break;
                case '4':
                    BM.CheckForMoveCar5 = Random.Range(0, 2);
                    BM.c5 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap5 = true;
                    break;
                case '5':
                    BM.CheckForMoveCar6 = Random.Range(0, 2);
                    BM.c6 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap6 = true;
                    break;
                case '6':
                    BM.CheckForMoveCar7 = Random.Range(0, 2);
                    BM.c7 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap7 = true;
                    break;
                case '7':
                    BM.CheckForMoveCar8 = Random.Range(0, 2);
                    BM.c8 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap8 = true;
                    break;
                case '8':
                    BM.CheckForMoveCar9 = Random.Range(0, 2);
                    BM.c9 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap9 = true;
                    break;
                // Same fallback as in FixedUpdate: '9' and any other character write the tenth set
                // of BM fields.
                default:
                    BM.CheckForMoveCar10 = Random.Range(0, 2);
                    BM.c10 = BM.x_pos[Random.Range(0, BM.x_pos.Length)];
                    CarOverLap10 = true;
                    break;
            }
        }
    }
    IEnumerator WaitDisableTriggerCollider()
    {
        yield return new WaitForSeconds(1f);
    }
}
