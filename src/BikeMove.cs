/*
 * Moves the player's bike down the road from accelerometer tilt, keeps a ragdoll rider pinned to
 * the chosen bike body, and ends the run on a trigger hit. Start poses the rider for
 * RM.BikeBodyIndex and launches ten car coroutines. From the sixtieth second on, these slide
 * nearby cars toward the lane x kept in c1 to c10 and light the matching side lamp. Update and
 * FixedUpdate read RM.showCountdown, RM.playf and RM.RoadSpeed every call, and the crash flag set
 * in OnTriggerEnter switches both into ragdoll and stop mode. After a crash the high score is
 * settled and WaitForRestartPanel shows the game-over panel; RetryGame or MainMenu then load a
 * scene asynchronously while OnGUI draws the load bar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class BikeMove : MonoBehaviour
{
	public static BikeMove Instance { get; set; }
	/// <summary>
	/// In this class a BoxCollider is added to this object only in OnTriggerEnter, sized 13 x 1 x
	/// 75 and offset below the bike, at the moment the run ends.
	/// </summary>
	public GameObject BottomCollider;
	/// <summary>
	/// Drawn by OnGUI as the scene-load bar, stretched across the share of the screen width given
	/// by async.progress.
	/// </summary>
	public Texture2D fullProgressBar;
	/// <summary>
	/// Start reassigns this to the Text on LoaderPanel's second child, so whatever the Inspector
	/// holds here is replaced; OnGUI repositions it on every GUI event.
	/// </summary>
	public Text Loading;
	public AudioSource audiosource_bike_crash;
	public AudioClip bike_crash_Sound;
	public AudioSource ManDeathAudioSource;
	public AudioClip ManDeathAudio;
	/// <summary>
	/// Start sets it true; each pass of every CarNMovement coroutine, and of CarMovement, sets it
	/// back to false.
	/// </summary>
	public bool CarmoveMentF;
	/// <summary>
	/// Start replaces this and HighScoreNUm with the Text found under GameOverPanel children 5 and
	/// 7, so those children must keep that order.
	/// </summary>
	public Text YourScorenum;
	public Text HighScoreNUm;
	public Text YourScore;
	public Text HighScorelbl;
	/// <summary>
	/// Best score known at crash time: the larger of the stored HighScore and
	/// RM.highscore_from_leader, raised to Score if Score beats it. WaitForRestartPanel displays
	/// it.
	/// </summary>
	public int highscore;
	public GameObject LoaderPanel;
	public RoadMove RM;
	public GameObject GameOverPanel;
	/// <summary>
	/// Written into ScoreText by Update every frame after the countdown. Within this class it is
	/// only reset in Start and read when the run ends.
	/// </summary>
	public int Score;
	public Text ScoreText;
	public GameObject[] DestroyCollider;
	/// <summary>
	/// Multiplier on the Slerp rate in FixedUpdate. Update picks it from RM.RoadSpeed bands between
	/// 12 and 27, so the 10 set in Start holds only until the first Update.
	/// </summary>
	float BikeMoveLeftRight;
	/// <summary>
	/// Set once in OnTriggerEnter and never cleared here. While it is true, Update releases the
	/// ragdoll and slows the road every frame, and FixedUpdate stops moving the bike and zeroes its
	/// velocity.
	/// </summary>
	public bool crash;
	public bool StopForce;

	public Rigidbody body;
	public GameObject[] Cars;
	public HandleCharacter HC;
	public ParticleSystem ps;
	private Transform target;
	/// <summary>
	/// Last measured distance from car1 to this bike, written by Car1Movement and by CarMovement;
	/// distance2 to distance10 do the same for cars 2 to 10.
	/// </summary>
	public float distance1;
	public float distance2;
	public float distance3;
	public float distance4;
	public float distance5;
	public float distance6;
	public float distance7;
	public float distance8;
	public float distance9;
	public float distance10;
	/// <summary>
	/// Car1Movement steers car1 only while this equals 1; CheckForMoveCar2 to CheckForMoveCar10
	/// gate cars 2 to 10 the same way. CarMovement does not check them.
	/// </summary>
	public int CheckForMoveCar1;
	public int CheckForMoveCar2;
	public int CheckForMoveCar3;
	public int CheckForMoveCar4;
	public int CheckForMoveCar5;
	public int CheckForMoveCar6;
	public int CheckForMoveCar7;
	public int CheckForMoveCar8;
	public int CheckForMoveCar9;
	public int CheckForMoveCar10;
	public float DistanceBetweenCar;
	/// <summary>
	/// Lane x positions. CarMovement and waitForSide draw an index with the int Random.Range, whose
	/// upper bound is excluded, so every entry can be picked. The array must not be empty, or the
	/// lookup throws.
	/// </summary>
	public float[] x_pos;
	/// <summary>
	/// Last lane x drawn by waitForSide.
	/// </summary>
	public float x;
	bool carMove;
	public float sl = 1;
	private GameObject spareObject;
	/// <summary>
	/// Stays null until SceneloadMain or SceneloadRetry starts a load; OnGUI draws the progress bar
	/// only once it is set.
	/// </summary>
	AsyncOperation async;
	/// <summary>
	/// One renderer per car, with index 0 to 9 serving car1 to car10; Right_side_light is laid out
	/// the same way. Every entry must carry a Halo component, because the coroutines cast
	/// GetComponent("Halo") and set enabled on the result.
	/// </summary>
	public Renderer[] Left_side_light;
	public Renderer[] Right_side_light;
	/// <summary>
	/// lighting goes on the side lamp that shows which way a car is sliding; lighting_off goes on
	/// every lamp that should be dark.
	/// </summary>
	public Material lighting;
	public Material lighting_off;
	public Material BrackLight;

	/// <summary>
	/// Passed to RM.ReportScore together with the score when OnTriggerEnter settles the high score.
	/// </summary>
	public string leaderBoardID = "YOUR_LEADERBOARD_ID";
	char uni = '━';
	/// <summary>
	/// Target Euler angles that the bike body slerps toward in FixedUpdate, with z and y both taken
	/// from Input.acceleration.x. Example: a reading of 0.2 gives z -20 and y 10; a reading of 0.5
	/// gives z -50, clamped to -30, and y 25, which is not clamped.
	/// </summary>
	public Vector3 rotateDir = Vector3.zero;
	/// <summary>
	/// Only Car1Movement changes this. It moves y by 10 degrees per second of frame time while car1
	/// slides toward its target, and zeroes the whole vector when car1 is far.
	/// </summary>
	public Vector3 rotateDir1 = Vector3.zero;

	public float rotateSpeed = 0.5f;
	/// <summary>
	/// Ramped by FixedUpdate: it rises one per physics step up to 30 while RM.RoadSpeed exceeds 20,
	/// and is otherwise reset to 15. Starting from 15 it reaches 30 after 15 steps.
	/// </summary>
	public float speed = 5f;
	/// <summary>
	/// Flipped between true and false by BikeRotateOff.
	/// </summary>
	bool rotateToggle = true;

	private List<GameObject> AddCar = new List<GameObject>();
	private Vector3 newCarPos;
	/// <summary>
	/// Update sets this every frame after the countdown to the component-wise product of speed1 and
	/// direction; waitForSide also writes a lane vector into it.
	/// </summary>
	private Vector3 movement;
	public Vector3 direction = new Vector3(-10f, 0, 0);
	/// <summary>
	/// With the default direction of (-10, 0, 0), this speed1 gives movement (-100, 0, 0) in
	/// Update.
	/// </summary>
	public Vector3 speed1 = new Vector3(10f, 10f, 10f);
	private Vector3 currentPosition;
	/// <summary>
	/// Rider bones. hips, leftHandIndex1, RightHandIndex1, leftFoot and rightFoot are pinned to the
	/// current body's markers every frame until the crash. Update's crash branch then turns
	/// kinematic off on fifteen of these bones so physics takes them over.
	/// </summary>
	public Transform hips;
	public Transform leftHand;
	public Transform rightHand;
	public Transform leftFoot;
	public Transform rightFoot;
	public Transform LeftUpLeg;
	public Transform leftleg;
	public Transform rightleg;
	public Transform rightUpLeg;
	public Transform leftLeg;
	public Transform spine;
	public Transform leftArm;
	public Transform LeftForeArm;
	public Transform leftHandIndex1;
	public Transform head;
	public Transform RightArm;
	public Transform RightForeArm;
	public Transform RightHandIndex1;
	public Transform spine1;
	public Transform RightSholder;
	public Transform RightHand;
	public Transform LeftSholder;
	public Transform LeftHand;
	/// <summary>
	/// Markers for body 0. Start copies them from the first child of allBikeBody[0], whose children
	/// 0 to 4 are used as hips, left foot, left hand, right foot and right hand. The *Position1 and
	/// *Position3 sets do the same for bodies 1 and 2.
	/// </summary>
	public Transform hipsPosition0;
	public Transform leftFootPosition0;
	public Transform leftHandPosition0;
	public Transform rightFootPosition0;
	public Transform rightHandPosition0;
	public Transform hipsPosition1;
	public Transform leftFootPosition1;
	public Transform leftHandPosition1;
	public Transform rightFootPosition1;
	public Transform rightHandPosition1;
	public Transform hipsPosition3;
	public Transform leftFootPosition3;
	public Transform leftHandPosition3;
	public Transform rightFootPosition3;
	public Transform rightHandPosition3;
	/// <summary>
	/// Two wheels per body: entries 0 and 1 for body 0, 2 and 3 for body 1, and 4 and 5 for any
	/// other index, so six entries are needed.
	/// </summary>
	public Transform[] Wheels;
	public float WheelSpeed;
	private Vector3 tempPosition;
	private float smooth;
	
	private float gravityForce = 3.0f;
	private float drag = 3.0f;
	/// <summary>
	/// Target x for car1; c2 to c10 serve cars 2 to 10. Zero is read as no target yet, and the
	/// coroutines then copy the car's current x in. CarMovement draws a fresh value from x_pos
	/// while the car is more than 70 away and overlap is flagged.
	/// </summary>
	public float c1;
	public float c2;
	public float c3;
	public float c4;
	public float c5;
	public float c6;
	public float c7;
	public float c8;
	public float c9;
	public float c10;
	private float carPos_x;
	
	private int index;
	bool CheckForCar;
	bool check;

	void Start()
	{
		// Instance is a plain static reference. The most recent BikeMove to run Start wins.
		Instance = this;
		// These GetChild indices tie the code to GameOverPanel's hierarchy: child 5 and child 7
		// must each have the score Text as their first child.
		YourScorenum = GameOverPanel.transform.GetChild(5).transform.GetChild(0).GetComponent<Text>();
		HighScoreNUm = GameOverPanel.transform.GetChild(7).transform.GetChild(0).GetComponent<Text>();
		Loading = LoaderPanel.transform.GetChild(1).GetComponent<Text>();
		// A starting value only; Update overwrites it from RM.RoadSpeed on its first frame.
		BikeMoveLeftRight = 10;
		CarmoveMentF = true;
		// Each coroutine waits 60 seconds before touching its car, so traffic lane changes only
		// begin a minute into the run. CarMovement is not started here.
		StartCoroutine(Car1Movement());
		StartCoroutine(Car2Movement());
		StartCoroutine(Car3Movement());
		StartCoroutine(Car4Movement());
		StartCoroutine(Car5Movement());
		StartCoroutine(Car6Movement());
		StartCoroutine(Car7Movement());
		StartCoroutine(Car8Movement());
		StartCoroutine(Car9Movement());
		StartCoroutine(Car10Movement());
		Score = 0;

		// Pose the rider for the selected body. Each branch copies that body's five marker
		// positions into its own *Position fields, then snaps the pinned bones onto them. Update
		// repeats the snap every frame until a crash.
		if (RM.BikeBodyIndex == 0)
		{
			// allBikeBody[0] must have a first child whose children 0 to 4 are the hips, left
			// foot, left hand, right foot and right hand markers, in that order.
			hipsPosition0.position = RM.allBikeBody[0].transform.GetChild(0).GetChild(0).transform.position;
			leftHandPosition0.position = RM.allBikeBody[0].transform.GetChild(0).GetChild(2).transform.position;
			rightHandPosition0.position = RM.allBikeBody[0].transform.GetChild(0).GetChild(4).transform.position;
			leftFootPosition0.position = RM.allBikeBody[0].transform.GetChild(0).GetChild(1).transform.position;
			rightFootPosition0.position = RM.allBikeBody[0].transform.GetChild(0).GetChild(3).transform.position;
			hips.position = hipsPosition0.position;
			leftHandIndex1.position = leftHandPosition0.position;
			RightHandIndex1.position = rightHandPosition0.position;
			leftFoot.position = leftFootPosition0.position;
			rightFoot.position = rightFootPosition0.position;
		}
		else if (RM.BikeBodyIndex == 1)
		{
			
			hipsPosition1.position = RM.allBikeBody[1].transform.GetChild(0).GetChild(0).transform.position;
			leftHandPosition1.position = RM.allBikeBody[1].transform.GetChild(0).GetChild(2).transform.position;
			rightHandPosition1.position = RM.allBikeBody[1].transform.GetChild(0).GetChild(4).transform.position;
			leftFootPosition1.position = RM.allBikeBody[1].transform.GetChild(0).GetChild(1).transform.position;
			rightFootPosition1.position = RM.allBikeBody[1].transform.GetChild(0).GetChild(3).transform.position;

			// Body 1 gets a different rider pose. Spine, shoulders, forearms and legs receive
			// fixed local positions and rotations before the pinned bones are moved onto the
			// body-1 markers.
			spine.localPosition = new Vector3(0, 0.02f, 0.001f);
			spine.localRotation = Quaternion.Euler(6.991f, 0, 0);
			RightSholder.localPosition = new Vector3(0.077f, 0.114f, 0.032f);
			RightSholder.localRotation = Quaternion.Euler(-4.78f, 15.629f, 1.46f);
			RightSholder.localScale = new Vector3(1, 1, 0.74f);
			RightForeArm.localPosition = new Vector3(0.262f, -0.032f, -0.006f);
			RightForeArm.localRotation = Quaternion.Euler(0, -38.142f, 0);
			LeftSholder.localPosition = new Vector3(-0.077f, 0.114f, -0.032f);
			LeftSholder.localRotation = Quaternion.Euler(-4.78f, -15.629f, 1.46f);
			LeftSholder.localScale = new Vector3(1, 1, 0.74f);
			LeftForeArm.localPosition = new Vector3(-0.262f, -0.032f, -0.006f);
			LeftForeArm.localRotation = Quaternion.Euler(0, 38.142f, 0);

			// The upper legs mirror each other, differing only in the sign of the x position and
			// of the y and z rotations. The lower legs share one local position and differ only in
			// the sign of the y rotation.
			rightUpLeg.localPosition = new Vector3(0.11792f, -0.032f, -0.0374f);
			rightUpLeg.localRotation = Quaternion.Euler(-68.12f, -34f, 58.103f);
			rightleg.localPosition = new Vector3(0.029f, -0.433f, 0.065f);
			rightleg.localRotation = Quaternion.Euler(66.2f, 24.118f, -6.9f);

			LeftUpLeg.localPosition = new Vector3(-0.11792f, -0.032f, -0.0374f);
			LeftUpLeg.localRotation = Quaternion.Euler(-68.12f, 34f, -58.103f);
			leftleg.localPosition = new Vector3(0.029f, -0.433f, 0.065f);
			leftleg.localRotation = Quaternion.Euler(66.2f, -24.118f, -6.9f);

			hips.position = hipsPosition1.position;
			leftHandIndex1.position = leftHandPosition1.position;
			RightHandIndex1.position = rightHandPosition1.position;
			leftFoot.position = leftFootPosition1.position;
			rightFoot.position = rightFootPosition1.position;
		}
		else
		{
			// Any index other than 0 or 1 uses allBikeBody[2] and the *Position3 markers, so
			// allBikeBody needs at least three entries.
			hipsPosition3.position = RM.allBikeBody[2].transform.GetChild(0).GetChild(0).transform.position;
			leftHandPosition3.position = RM.allBikeBody[2].transform.GetChild(0).GetChild(2).transform.position;
			rightHandPosition3.position = RM.allBikeBody[2].transform.GetChild(0).GetChild(4).transform.position;
			leftFootPosition3.position = RM.allBikeBody[2].transform.GetChild(0).GetChild(1).transform.position;
			rightFootPosition3.position = RM.allBikeBody[2].transform.GetChild(0).GetChild(3).transform.position;

			// Body 2 re-poses only the shoulders and upper arms; spine and legs keep the pose they
			// already had.
			RightSholder.localPosition = new Vector3(0.061f, 0.071f, 0.04f);
			RightSholder.localRotation = Quaternion.Euler(-4.328f, 4.744f, -2.603f);
			RightArm.localPosition = new Vector3(0.242013f, -0.01456f, -0.028f);
			RightArm.localRotation = Quaternion.Euler(-12.107f, -65.119f, -2.871f);
			LeftSholder.localPosition = new Vector3(-0.061f, 0.071f, 0.04f);
			LeftSholder.localRotation = Quaternion.Euler(4.328f, -4.744f, 2.603f);
			leftArm.localPosition = new Vector3(-0.242013f, -0.01456f, -0.028f);
			leftArm.localRotation = Quaternion.Euler(12.107f, 65.119f, -2.871f);

			hips.position = hipsPosition3.position;
			leftHandIndex1.position = leftHandPosition3.position;
			RightHandIndex1.position = rightHandPosition3.position;
			leftFoot.position = leftFootPosition3.position;
			rightFoot.position = rightFootPosition3.position;
		}
	} // start

	void Update()
	{
		// Nothing inside this check runs until RM.showCountdown turns false, so during the
		// countdown the rider is not pinned and the score text is not refreshed. The speed banding
		// after this block runs on every frame regardless.
		if (RM.showCountdown == false)
		{
			movement = new Vector3(speed1.x * direction.x, speed1.y * direction.y, speed1.z * direction.z);
			// The score is redrawn every frame once the countdown is over, including after a
			// crash.
			ScoreText.text = Score.ToString();
			// crash stays true once set, so this branch runs on every frame after the hit.
			// RoadSpeed drops by 15 per frame and is clamped at 0. Example: from 100 it reads 85,
			// 70, 55, 40, 25, 10, then -5, which is clamped to 0 on the seventh frame.
			if (crash == true)
			{
				StartCoroutine(StopParticleEffect());
				RM.RoadSpeed -= 15;
				if (RM.RoadSpeed <= 0)
				{
					RM.RoadSpeed = 0;
				}
				// Only the active body is released to physics, chosen by the same index rule as in
				// Start.
				if (RM.BikeBodyIndex == 0)
				{
					RM.allBikeBody[0].GetComponent<Rigidbody>().isKinematic = false;
				}
				else if (RM.BikeBodyIndex == 1)
				{
					RM.allBikeBody[1].GetComponent<Rigidbody>().isKinematic = false;
				}
				else
				{
					RM.allBikeBody[2].GetComponent<Rigidbody>().isKinematic = false;
				}

				// Turning kinematic off hands these fifteen bones to the physics engine, so the
				// rider falls as a ragdoll. From here on the else branches below no longer pin
				// them to the markers.
				hips.GetComponent<Rigidbody>().isKinematic = false;
				leftFoot.GetComponent<Rigidbody>().isKinematic = false;
				rightFoot.GetComponent<Rigidbody>().isKinematic = false;
				LeftUpLeg.GetComponent<Rigidbody>().isKinematic = false;
				leftleg.GetComponent<Rigidbody>().isKinematic = false;
				rightUpLeg.GetComponent<Rigidbody>().isKinematic = false;
				rightleg.GetComponent<Rigidbody>().isKinematic = false;
				spine.GetComponent<Rigidbody>().isKinematic = false;
				leftArm.GetComponent<Rigidbody>().isKinematic = false;
				LeftForeArm.GetComponent<Rigidbody>().isKinematic = false;
				leftHandIndex1.GetComponent<Rigidbody>().isKinematic = false;
				head.GetComponent<Rigidbody>().isKinematic = false;
				RightArm.GetComponent<Rigidbody>().isKinematic = false;
				RightForeArm.GetComponent<Rigidbody>().isKinematic = false;
				RightHandIndex1.GetComponent<Rigidbody>().isKinematic = false;
			}
			else if (RM.BikeBodyIndex == 0)
			{
				// Not crashed: the hips, hand tips and feet are pinned to body 0's markers every
				// frame so the rider follows the moving body.
				hips.position = hipsPosition0.position;
				leftHandIndex1.position = leftHandPosition0.position;
				RightHandIndex1.position = rightHandPosition0.position;
				leftFoot.position = leftFootPosition0.position;
				rightFoot.position = rightFootPosition0.position;
			}
			else if (RM.BikeBodyIndex == 1)
			{
				hips.position = hipsPosition1.position;
				leftHandIndex1.position = leftHandPosition1.position;
				RightHandIndex1.position = rightHandPosition1.position;
				leftFoot.position = leftFootPosition1.position;
				rightFoot.position = rightFootPosition1.position;
			}
			else
			{
				hips.position = hipsPosition3.position;
				leftHandIndex1.position = leftHandPosition3.position;
				RightHandIndex1.position = rightHandPosition3.position;
				leftFoot.position = leftFootPosition3.position;
				rightFoot.position = rightFootPosition3.position;
			}
		}


		// Slerp-rate bands by road speed. Below 60 gives 12; each 20-wide band from 60 up to 140
		// adds 2, giving 14, 16, 18 and 20. Then 140 to 150 gives 22, 150 to 160 gives 24, and 160
		// or more gives 27. Example: RoadSpeed 95 falls in [80, 100) and gives 16; exactly 60
		// gives 14.
		if (RM.RoadSpeed < 60)
		{
			BikeMoveLeftRight = 12;
		}
		else if (RM.RoadSpeed >= 60 && RM.RoadSpeed < 80)
		{
			BikeMoveLeftRight = 14;
		}
		else if (RM.RoadSpeed >= 80 && RM.RoadSpeed < 100)
		{
			BikeMoveLeftRight = 16;
		}
		else if (RM.RoadSpeed >= 100 && RM.RoadSpeed < 120)
		{
			BikeMoveLeftRight = 18;
		}
		else if (RM.RoadSpeed >= 120 && RM.RoadSpeed < 140)
		{
			BikeMoveLeftRight = 20;
		}
		else if (RM.RoadSpeed >= 140 && RM.RoadSpeed < 150)
		{
			BikeMoveLeftRight = 22;
		}
		else if (RM.RoadSpeed >= 150 && RM.RoadSpeed < 160)
		{
			BikeMoveLeftRight = 24;
		}
		else if (RM.RoadSpeed >= 160)
		{
			BikeMoveLeftRight = 27;
		}
	} //Updatee

	void FixedUpdate()
	{
		// Steering runs only after the countdown and while RM.playf is true. RetryGame clears
		// playf, which stops this whole block.
		if (RM.showCountdown == false && RM.playf == true)
		{
			// Tilt maps straight to the target angles, scaled by -100 for z and 50 for y; only z
			// is clamped, to ±30.
			rotateDir.z = Input.acceleration.x * -100;
			rotateDir.y = Input.acceleration.x * 50;

			if (rotateDir.z > 30)
				rotateDir.z = 30;
			else if (rotateDir.z < -30)
				rotateDir.z = -30;

			if (RM.RoadSpeed > 20)
			{
				if (speed >= 30)
					speed = 30;
				else
					speed += 1;
			}
			else
				speed = 15;

			// While not crashed, the body is moved kinematically each physics step: sideways by
			// half the tilt reading, and forward by 0.7 of RM.RoadSpeed per second. Example:
			// RoadSpeed 100 with a 0.02 s step gives 1.4 units forward, and a tilt of 0.4 adds 0.2
			// sideways. After a crash the else branch zeroes the body's velocity each step
			// instead.
			if (crash == false)
			{
				Vector3 pos = new Vector3(Input.acceleration.x * 0.5f, 0, RM.RoadSpeed * Time.fixedDeltaTime * 0.7f);
				GetComponent<Rigidbody>().MovePosition(GetComponent<Rigidbody>().position + pos);
				// Slerps from the current rotation toward the tilt rotation by Time.deltaTime
				// times BikeMoveLeftRight. Inside FixedUpdate, Time.deltaTime equals the fixed
				// step, so with a 0.02 s step and a factor of 16 the body covers 32% of the
				// remaining angle per step.
				GetComponent<Rigidbody>().rotation = Quaternion.Slerp(transform.rotation, Quaternion.Euler(rotateDir),
					Time.deltaTime * BikeMoveLeftRight);

				// Wheels turn about their local x axis by RoadSpeed × 10 degrees per second; for
				// example, 100 × 10 × 0.02 = 20 degrees a step. Only the pair belonging to the
				// active body turns.
				if (RM.BikeBodyIndex == 0)
				{
					Wheels[0].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
					Wheels[1].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
				}
				else if (RM.BikeBodyIndex == 1)
				{
					Wheels[2].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
					Wheels[3].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
				}
				else
				{
					Wheels[4].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
					Wheels[5].Rotate(RM.RoadSpeed * 10 * Time.deltaTime, 0, 0);
				}
			}
			else
				GetComponent<Rigidbody>().velocity = Vector3.zero;
		} // if
	}

	/// <summary>
	/// Steers car1 once it is near the bike. It waits 60 seconds, then loops once per frame. Beyond
	/// range, the car's lamps and halos go dark and rotateDir1 is zeroed. Within range it checks
	/// three conditions: car1's own IgnoreCarCollision flags overlap, CheckForMoveCar1 is 1, and c1
	/// differs from the car's x. If all hold, the car slides toward c1 and the lamp on the side it
	/// moves toward lights; otherwise the lamps go dark. Car2Movement to Car10Movement repeat this
	/// for cars 2 to 10 with lamp indices 1 to 9.
	/// </summary>
	IEnumerator Car1Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{

			CarmoveMentF = false;
			// WaitForEndOfFrame resumes after the frame has been drawn, so car moves made in this
			// pass show on the next frame.
			yield return new WaitForEndOfFrame();

			distance1 = Vector3.Distance(RM.car1.transform.position, transform.position);
			// Car1 treats exactly 70 as far (>=), while the other nine coroutines use > 70, so at
			// exactly 70 they take the near branch.
			if (distance1 >= 70)
			{
				rotateDir1 = Vector3.zero;
				Right_side_light[0].material = lighting_off;
				Left_side_light[0].material = lighting_off;

				// Halo has no public script type in Unity, so it is looked up by name and cast to
				// Behaviour to switch it on or off.
				Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car1.GetComponent<IgnoreCarCollision>().CarOverLap1 == true)
				{
					if (c1 != RM.car1.transform.position.x)
					{
						if (CheckForMoveCar1 == 1)
						{
							// A zero c1 is read as no target yet: the car's current x is captured,
							// so the MoveTowards below moves it nothing this frame.
							if (c1 == 0)
							{
								c1 = RM.car1.transform.position.x;
							}
							else
							{
								// The car is left of its target and must move toward +x, so the
								// right lamp lights and rotateDir1.y rises by 10 degrees per
								// second of frame time.
								if (RM.car1.transform.position.x < c1)
								{
									Left_side_light[0].material = lighting_off;
									Right_side_light[0].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
									halo2.enabled = false;

									rotateDir1.y += 10 * Time.deltaTime;
								}
								else if (RM.car1.transform.position.x > c1)
								{
									// The car is right of its target and must move toward -x, so
									// the left lamp lights and rotateDir1.y falls.
									Right_side_light[0].material = lighting_off;
									Left_side_light[0].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[0].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[0].GetComponent("Halo");
									halo2.enabled = false;

									rotateDir1.y -= 10 * Time.deltaTime;
								}
								else
								{
									rotateDir1 = Vector3.zero;

									Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
									halo2.enabled = false;

									Right_side_light[0].material = lighting_off;
									Left_side_light[0].material = lighting_off;
								}
							}

							// Slides along x only, at 5 units per second, keeping y and z.
							// Example: from x 2 toward a c1 of 6 with 0.016 s frames, the car
							// moves 0.08 a frame and arrives after 50 frames. After that c1 equals
							// x, the outer test fails, and the lamps are reset below.
							Vector3 currentPosition = RM.car1.transform.position;
							Vector3 newPosition = new Vector3(c1, RM.car1.transform.position.y, RM.car1.transform.position.z);
							RM.car1.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							// continue skips the lamp reset below, so the lamp just lit stays on
							// while the car is still sliding.
							continue;
						}
					}
				}

				print("AK@79");
				// Reached whenever the steering conditions fail within range: both halos and both
				// lamp materials for car1 are switched off.
				Behaviour halo3 = (Behaviour)Right_side_light[0].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[0].GetComponent("Halo");
				halo4.enabled = false;

				Right_side_light[0].material = lighting_off;
				Left_side_light[0].material = lighting_off;
				RM.car1.transform.Translate(0, 0, 0);
			}
		}
	}
	/// <summary>
	/// Same steering as Car1Movement, applied to car2 with lamp index 1. The differences: far means
	/// strictly more than 70, and rotateDir1 is never touched.
	/// </summary>
	IEnumerator Car2Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			// Measured every frame, from car2's position to this bike's position.
			distance2 = Vector3.Distance(RM.car2.transform.position, transform.position);

			if (distance2 > 70)
			{
				Right_side_light[1].material = lighting_off;
				Left_side_light[1].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
				halo2.enabled = false;
			}
			else
			{
				if (RM.car2.GetComponent<IgnoreCarCollision>().CarOverLap2 == true)
				{
					// Steering car2 needs three things at once: its own IgnoreCarCollision reports
					// CarOverLap2, c2 differs from the car's x, and CheckForMoveCar2 is 1.
					if (c2 != RM.car2.transform.position.x)
					{
						if (CheckForMoveCar2 == 1)
						{
							// A zero c2 means no target yet; the current x is captured, so this
							// frame's slide is zero.
							if (c2 == 0)
							{
								c2 = RM.car2.transform.position.x;
							}
							else
							{
								if (RM.car2.transform.position.x < c2)
								{
									Left_side_light[1].material = lighting_off;
									Right_side_light[1].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car2.transform.position.x > c2)
								{
									Right_side_light[1].material = lighting_off;
									Left_side_light[1].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[1].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[1].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[1].material = lighting_off;
									Left_side_light[1].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// Slides toward c2 at 5 units a second, then continues so that the
							// lamp just set stays lit for this frame.
							Vector3 currentPosition = RM.car2.transform.position;
							Vector3 newPosition = new Vector3(c2, RM.car2.transform.position.y, RM.car2.transform.position.z);
							RM.car2.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[1].material = lighting_off;
				Left_side_light[1].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[1].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[1].GetComponent("Halo");
				halo4.enabled = false;
				RM.car2.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Car3 counterpart of Car2Movement, using CarOverLap3, c3, CheckForMoveCar3 and lamp index 2.
	/// </summary>
	IEnumerator Car3Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance3 = Vector3.Distance(RM.car3.transform.position, transform.position);

			if (distance3 > 70)
			{
				Right_side_light[2].material = lighting_off;
				Left_side_light[2].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car3.GetComponent<IgnoreCarCollision>().CarOverLap3 == true)
				{
					// Once car3 sits exactly on c3, this test fails and the lamps are switched off
					// below.
					if (c3 != RM.car3.transform.position.x)
					{
						if (CheckForMoveCar3 == 1)
						{
							if (c3 == 0)
							{
								c3 = RM.car3.transform.position.x;
							}
							else
							{
								if (RM.car3.transform.position.x < c3)
								{
									Left_side_light[2].material = lighting_off;
									Right_side_light[2].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car3.transform.position.x > c3)
								{
									Right_side_light[2].material = lighting_off;
									Left_side_light[2].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[2].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[2].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[2].material = lighting_off;
									Left_side_light[2].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// Moves only the x of car3 toward c3; y and z are copied from the car,
							// so its road position is untouched.
							Vector3 currentPosition = RM.car3.transform.position;
							Vector3 newPosition = new Vector3(c3, RM.car3.transform.position.y, RM.car3.transform.position.z);
							RM.car3.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[2].material = lighting_off;
				Left_side_light[2].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[2].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[2].GetComponent("Halo");
				halo4.enabled = false;
				RM.car3.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Car4 counterpart of Car2Movement, using CarOverLap4, c4, CheckForMoveCar4 and lamp index 3.
	/// </summary>
	IEnumerator Car4Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance4 = Vector3.Distance(RM.car4.transform.position, transform.position);

			if (distance4 > 70)
			{
				Right_side_light[3].material = lighting_off;
				Left_side_light[3].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car4.GetComponent<IgnoreCarCollision>().CarOverLap4 == true)
				{
					// The c4 guard stops steering as soon as the car reaches its target x, which
					// hands control to the lamp reset below.
					if (c4 != RM.car4.transform.position.x)
					{
						if (CheckForMoveCar4 == 1)
						{
							if (c4 == 0)
							{
								c4 = RM.car4.transform.position.x;
							}
							else
							{
								if (RM.car4.transform.position.x < c4)
								{
									Left_side_light[3].material = lighting_off;
									Right_side_light[3].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car4.transform.position.x > c4)
								{
									Right_side_light[3].material = lighting_off;
									Left_side_light[3].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[3].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[3].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[3].material = lighting_off;
									Left_side_light[3].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// At 5 units per second, a lane change of 4 units takes 0.8 seconds of
							// frame time.
							Vector3 currentPosition = RM.car4.transform.position;
							Vector3 newPosition = new Vector3(c4, RM.car4.transform.position.y, RM.car4.transform.position.z);
							RM.car4.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[3].material = lighting_off;
				Left_side_light[3].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[3].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[3].GetComponent("Halo");
				halo4.enabled = false;
				RM.car4.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Car5 counterpart of Car2Movement, using CarOverLap5, c5, CheckForMoveCar5 and lamp index 4.
	/// </summary>
	IEnumerator Car5Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance5 = Vector3.Distance(RM.car5.transform.position, transform.position);

			if (distance5 > 70)
			{
				Right_side_light[4].material = lighting_off;
				Left_side_light[4].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car5.GetComponent<IgnoreCarCollision>().CarOverLap5 == true)
				{
					// The steering conditions are tested in this order: overlap flag, target
					// mismatch, then CheckForMoveCar5.
					if (c5 != RM.car5.transform.position.x)
					{
						if (CheckForMoveCar5 == 1)
						{
							if (c5 == 0)
							{
								c5 = RM.car5.transform.position.x;
							}
							else
							{
								if (RM.car5.transform.position.x < c5)
								{
									Left_side_light[4].material = lighting_off;
									Right_side_light[4].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car5.transform.position.x > c5)
								{
									Right_side_light[4].material = lighting_off;
									Left_side_light[4].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[4].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[4].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[4].material = lighting_off;
									Left_side_light[4].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// Slides car5 along x toward c5, then skips the reset so lamp index 4
							// keeps its lit state.
							Vector3 currentPosition = RM.car5.transform.position;
							Vector3 newPosition = new Vector3(c5, RM.car5.transform.position.y, RM.car5.transform.position.z);
							RM.car5.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[4].material = lighting_off;
				Left_side_light[4].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[4].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[4].GetComponent("Halo");
				halo4.enabled = false;
				RM.car5.transform.Translate(0, 0, 0);
			}
		}
	}
	/// <summary>
	/// Car6 counterpart of Car2Movement, using CarOverLap6, c6, CheckForMoveCar6 and lamp index 5.
	/// </summary>
	IEnumerator Car6Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance6 = Vector3.Distance(RM.car6.transform.position, transform.position);

			if (distance6 > 70)
			{
				Right_side_light[5].material = lighting_off;
				Left_side_light[5].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car6.GetComponent<IgnoreCarCollision>().CarOverLap6 == true)
				{
					// When car6's x equals c6, the car is treated as settled and its lamps go dark
					// below.
					if (c6 != RM.car6.transform.position.x)
					{
						if (CheckForMoveCar6 == 1)
						{
							if (c6 == 0)
							{
								c6 = RM.car6.transform.position.x;
							}
							else
							{
								if (RM.car6.transform.position.x < c6)
								{
									Left_side_light[5].material = lighting_off;
									Right_side_light[5].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car6.transform.position.x > c6)
								{
									Right_side_light[5].material = lighting_off;
									Left_side_light[5].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[5].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[5].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[5].material = lighting_off;
									Left_side_light[5].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// Slides car6 along x toward c6 at 5 units per second.
							Vector3 currentPosition = RM.car6.transform.position;
							Vector3 newPosition = new Vector3(c6, RM.car6.transform.position.y, RM.car6.transform.position.z);
							RM.car6.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[5].material = lighting_off;
				Left_side_light[5].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[5].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[5].GetComponent("Halo");
				halo4.enabled = false;
				RM.car6.transform.Translate(0, 0, 0);
			}
		}
	}
	/// <summary>
	/// Car7 counterpart of Car2Movement, using CarOverLap7, c7, CheckForMoveCar7 and lamp index 6.
	/// </summary>
	IEnumerator Car7Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance7 = Vector3.Distance(RM.car7.transform.position, transform.position);

			if (distance7 > 70)
			{
				Right_side_light[6].material = lighting_off;
				Left_side_light[6].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car7.GetComponent<IgnoreCarCollision>().CarOverLap7 == true)
				{
					// Steering car7 needs its overlap flag, a target different from its x, and
					// CheckForMoveCar7 equal to 1.
					if (c7 != RM.car7.transform.position.x)
					{
						if (CheckForMoveCar7 == 1)
						{
							if (c7 == 0)
							{
								c7 = RM.car7.transform.position.x;
							}
							else
							{
								if (RM.car7.transform.position.x < c7)
								{
									Left_side_light[6].material = lighting_off;
									Right_side_light[6].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car7.transform.position.x > c7)
								{
									Right_side_light[6].material = lighting_off;
									Left_side_light[6].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[6].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[6].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[6].material = lighting_off;
									Left_side_light[6].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
									halo2.enabled = false;
								}
							}

							// Slides car7 along x toward c7 and skips the lamp reset for this
							// frame.
							Vector3 currentPosition = RM.car7.transform.position;
							Vector3 newPosition = new Vector3(c7, RM.car7.transform.position.y, RM.car7.transform.position.z);
							RM.car7.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[6].material = lighting_off;
				Left_side_light[6].material = lighting_off;
				Behaviour halo3 = (Behaviour)Right_side_light[6].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[6].GetComponent("Halo");
				halo4.enabled = false;
				RM.car7.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Car8 counterpart of Car2Movement, using CarOverLap8, c8, CheckForMoveCar8 and lamp index 7.
	/// </summary>
	IEnumerator Car8Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance8 = Vector3.Distance(RM.car8.transform.position, transform.position);

			if (distance8 > 70)
			{
				Right_side_light[7].material = lighting_off;
				Left_side_light[7].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car8.GetComponent<IgnoreCarCollision>().CarOverLap8 == true)
				{
					// When car8's x equals c8, the lamps are reset below instead of steering.
					if (c8 != RM.car8.transform.position.x)
					{
						if (CheckForMoveCar8 == 1)
						{
							if (c8 == 0)
							{
								c8 = RM.car8.transform.position.x;
							}
							else
							{
								if (RM.car8.transform.position.x < c8)
								{
									Left_side_light[7].material = lighting_off;
									Right_side_light[7].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car8.transform.position.x > c8)
								{
									Right_side_light[7].material = lighting_off;
									Left_side_light[7].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[7].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[7].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[7].material = lighting_off;
									Left_side_light[7].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
									halo2.enabled = false;
								}
							}
							// Slides car8 along x toward c8 at 5 units per second.
							Vector3 currentPosition = RM.car8.transform.position;
							Vector3 newPosition = new Vector3(c8, RM.car8.transform.position.y, RM.car8.transform.position.z);
							RM.car8.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}

				Right_side_light[7].material = lighting_off;
				Left_side_light[7].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[7].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[7].GetComponent("Halo");
				halo4.enabled = false;
				RM.car8.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Car9 counterpart of Car2Movement, using CarOverLap9, c9, CheckForMoveCar9 and lamp index 8.
	/// </summary>
	IEnumerator Car9Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance9 = Vector3.Distance(RM.car9.transform.position, transform.position);

			if (distance9 > 70)
			{
				Right_side_light[8].material = lighting_off;
				Left_side_light[8].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
				halo2.enabled = false;

			}
			else
			{
				if (RM.car9.GetComponent<IgnoreCarCollision>().CarOverLap9 == true)
				{
					// Steering car9 needs its overlap flag, a target different from its x, and
					// CheckForMoveCar9 equal to 1.
					if (c9 != RM.car9.transform.position.x)
					{
						if (CheckForMoveCar9 == 1)
						{
							if (c9 == 0)
							{
								c9 = RM.car9.transform.position.x;
							}
							else
							{
								if (RM.car9.transform.position.x < c9)
								{
									Left_side_light[8].material = lighting_off;
									Right_side_light[8].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car9.transform.position.x > c9)
								{
									Right_side_light[8].material = lighting_off;
									Left_side_light[8].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[8].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[8].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[8].material = lighting_off;
									Left_side_light[8].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
									halo2.enabled = false;
								}
							}
							// Slides car9 along x toward c9 and skips the lamp reset.
							Vector3 currentPosition = RM.car9.transform.position;
							Vector3 newPosition = new Vector3(c9, RM.car9.transform.position.y, RM.car9.transform.position.z);
							RM.car9.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}
				Right_side_light[8].material = lighting_off;
				Left_side_light[8].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[8].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[8].GetComponent("Halo");
				halo4.enabled = false;
				RM.car9.transform.Translate(0, 0, 0);
			}
		}
	}
	/// <summary>
	/// Car10 counterpart of Car2Movement, using CarOverLap10, c10, CheckForMoveCar10 and lamp index
	/// 9, the last entry each lamp array needs.
	/// </summary>
	IEnumerator Car10Movement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForEndOfFrame();

			distance10 = Vector3.Distance(RM.car10.transform.position, transform.position);

			if (distance10 > 70)
			{
				Right_side_light[9].material = lighting_off;
				Left_side_light[9].material = lighting_off;


				Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
				halo2.enabled = false;
			}
			else
			{
				if (RM.car10.GetComponent<IgnoreCarCollision>().CarOverLap10 == true)
				{
					// When car10's x equals c10, the lamps are reset below.
					if (c10 != RM.car10.transform.position.x)
					{
						if (CheckForMoveCar10 == 1)
						{
							if (c10 == 0)
							{
								c10 = RM.car10.transform.position.x;
							}
							else
							{
								if (RM.car10.transform.position.x < c10)
								{
									Left_side_light[9].material = lighting_off;
									Right_side_light[9].material = lighting;

									Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
									halo2.enabled = false;
								}
								else if (RM.car10.transform.position.x > c10)
								{
									Right_side_light[9].material = lighting_off;
									Left_side_light[9].material = lighting;

									Behaviour halo = (Behaviour)Left_side_light[9].GetComponent("Halo");
									halo.enabled = true;

									Behaviour halo2 = (Behaviour)Right_side_light[9].GetComponent("Halo");
									halo2.enabled = false;
								}
								else
								{
									Right_side_light[9].material = lighting_off;
									Left_side_light[9].material = lighting_off;

									Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
									halo.enabled = false;

									Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
									halo2.enabled = false;
								}
							}
							// Slides car10 along x toward c10 at 5 units per second.
							Vector3 currentPosition = RM.car10.transform.position;
							Vector3 newPosition = new Vector3(c10, RM.car10.transform.position.y, RM.car10.transform.position.z);
							RM.car10.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
							continue;
						}
					}
				}
				Right_side_light[9].material = lighting_off;
				Left_side_light[9].material = lighting_off;

				Behaviour halo3 = (Behaviour)Right_side_light[9].GetComponent("Halo");
				halo3.enabled = false;

				Behaviour halo4 = (Behaviour)Left_side_light[9].GetComponent("Halo");
				halo4.enabled = false;
				RM.car10.transform.Translate(0, 0, 0);
			}
		}
	}

	/// <summary>
	/// Handles all ten cars in one loop. It waits 60 seconds first, then makes about one pass per
	/// frame, because a WaitForSeconds shorter than a frame resumes on the next frame. A car more
	/// than 70 away gets dark lamps, then either a new target lane drawn from x_pos, when overlap
	/// is flagged, or a random nudge along z. A car within range with overlap flagged slides toward
	/// its target and lights a side lamp, as in the per-car coroutines but with no CheckForMoveCar
	/// gate; any other car gets dark lamps.
	/// </summary>
	IEnumerator CarMovement()
	{
		yield return new WaitForSeconds(60);
		while (true)
		{
			CarmoveMentF = false;
			yield return new WaitForSeconds(0.00001f);

			// All ten distances are refreshed first; each car then gets the same three-way choice
			// in turn.
			distance1 = Vector3.Distance(RM.car1.transform.position, transform.position);
			distance2 = Vector3.Distance(RM.car2.transform.position, transform.position);
			distance3 = Vector3.Distance(RM.car3.transform.position, transform.position);
			distance4 = Vector3.Distance(RM.car4.transform.position, transform.position);
			distance5 = Vector3.Distance(RM.car5.transform.position, transform.position);
			distance6 = Vector3.Distance(RM.car6.transform.position, transform.position);
			distance7 = Vector3.Distance(RM.car7.transform.position, transform.position);
			distance8 = Vector3.Distance(RM.car8.transform.position, transform.position);
			distance9 = Vector3.Distance(RM.car9.transform.position, transform.position);
			distance10 = Vector3.Distance(RM.car10.transform.position, transform.position);


			// In the far case only the lamp materials are set; the halos keep whatever state they
			// last had.
			if (distance1 > 70)
			{
				Right_side_light[0].material = lighting_off;
				Left_side_light[0].material = lighting_off;

				// Overlap is read here from the static IgnoreCarCollision.instance, not from
				// car1's own IgnoreCarCollision component as in Car1Movement.
				if (IgnoreCarCollision.instance.CarOverLap1 == true)
				{
					// A new lane is drawn on every pass while the car stays far and overlapped, so
					// c1 keeps changing until the car comes within 70.
					c1 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car1.transform.position;
					Vector3 newPosition = new Vector3(RM.car1.transform.position.x, RM.car1.transform.position.y, RM.car1.transform.position.z - 10);
					// MoveTowards with a random int step of -50 to 49 per second. A positive draw
					// moves the car toward z - 10; a negative one pushes it away, toward +z.
					// Example: with 0.02 s frames, a draw of 30 moves 0.6 units in -z and a draw
					// of -20 moves 0.4 units in +z. The target is always 10 units off, so at
					// normal frame rates no single step reaches it.
					RM.car1.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap1 == true)
			{
				// A zero c1 is captured from the car's x here too, but there is no c1 != x guard,
				// so the slide below runs on every near pass and moves nothing once the car sits
				// on c1.
				if (c1 == 0)
				{
					c1 = RM.car1.transform.position.x;
				}
				else if (RM.car1.transform.position.x < c1)
				{
					Left_side_light[0].material = lighting_off;
					Right_side_light[0].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car1.transform.position.x > c1)
				{
					Right_side_light[0].material = lighting_off;
					Left_side_light[0].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[0].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[0].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
					halo2.enabled = false;

					Right_side_light[0].material = lighting_off;
					Left_side_light[0].material = lighting_off;
				}

				// Slides car1 along x toward c1 at 5 units per second.
				Vector3 currentPosition = RM.car1.transform.position;
				Vector3 newPosition = new Vector3(c1, RM.car1.transform.position.y, RM.car1.transform.position.z);
				RM.car1.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				print("AK@79");
				Behaviour halo = (Behaviour)Right_side_light[0].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[0].GetComponent("Halo");
				halo2.enabled = false;

				Right_side_light[0].material = lighting_off;
				Left_side_light[0].material = lighting_off;
			}

			// Cars 2 to 10 repeat the car1 handling exactly, with lamp indices 1 to 9 and their
			// own c and distance fields.
			if (distance2 > 70)
			{
				Right_side_light[1].material = lighting_off;
				Left_side_light[1].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap2 == true)
				{
					// A fresh lane for car2 is drawn on each pass while it is far and the shared
					// overlap flag is set.
					c2 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car2.transform.position;
					Vector3 newPosition = new Vector3(RM.car2.transform.position.x, RM.car2.transform.position.y, RM.car2.transform.position.z - 10);
					// Example of the random z nudge: a draw of 0 leaves car2 where it is for this
					// frame.
					RM.car2.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap2 == true)
			{
				if (c2 == 0)
				{
					c2 = RM.car2.transform.position.x;
				}
				else if (RM.car2.transform.position.x < c2)
				{
					Left_side_light[1].material = lighting_off;
					Right_side_light[1].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car2.transform.position.x > c2)
				{
					Right_side_light[1].material = lighting_off;
					Left_side_light[1].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[1].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[1].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[1].material = lighting_off;
					Left_side_light[1].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car2.transform.position;
				Vector3 newPosition = new Vector3(c2, RM.car2.transform.position.y, RM.car2.transform.position.z);
				RM.car2.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[1].material = lighting_off;
				Left_side_light[1].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[1].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[1].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car3 block: same three-way choice, using distance3, CarOverLap3, c3 and lamp index
			// 2.
			if (distance3 > 70)
			{
				Right_side_light[2].material = lighting_off;
				Left_side_light[2].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap3 == true)
				{
					c3 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car3.transform.position;
					Vector3 newPosition = new Vector3(RM.car3.transform.position.x, RM.car3.transform.position.y, RM.car3.transform.position.z - 10);
					RM.car3.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}

			}
			else if (IgnoreCarCollision.instance.CarOverLap3 == true)
			{
				if (c3 == 0)
				{
					c3 = RM.car3.transform.position.x;
				}
				else if (RM.car3.transform.position.x < c3)
				{
					Left_side_light[2].material = lighting_off;
					Right_side_light[2].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car3.transform.position.x > c3)
				{
					Right_side_light[2].material = lighting_off;
					Left_side_light[2].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[2].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[2].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[2].material = lighting_off;
					Left_side_light[2].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car3.transform.position;
				Vector3 newPosition = new Vector3(c3, RM.car3.transform.position.y, RM.car3.transform.position.z);
				RM.car3.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[2].material = lighting_off;
				Left_side_light[2].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[2].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[2].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car4 block: same three-way choice, using distance4, CarOverLap4, c4 and lamp index
			// 3.
			if (distance4 > 70)
			{
				Right_side_light[3].material = lighting_off;
				Left_side_light[3].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap4 == true)
				{
					c4 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car4.transform.position;
					Vector3 newPosition = new Vector3(RM.car4.transform.position.x, RM.car4.transform.position.y, RM.car4.transform.position.z - 10);
					RM.car4.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}

			}
			else if (IgnoreCarCollision.instance.CarOverLap4 == true)
			{
				if (c4 == 0)
				{
					c4 = RM.car4.transform.position.x;
				}
				else if (RM.car4.transform.position.x < c4)
				{
					Left_side_light[3].material = lighting_off;
					Right_side_light[3].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car4.transform.position.x > c4)
				{
					Right_side_light[3].material = lighting_off;
					Left_side_light[3].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[3].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[3].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[3].material = lighting_off;
					Left_side_light[3].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car4.transform.position;
				Vector3 newPosition = new Vector3(c4, RM.car4.transform.position.y, RM.car4.transform.position.z);
				RM.car4.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[3].material = lighting_off;
				Left_side_light[3].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[3].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[3].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car5 block: same three-way choice, using distance5, CarOverLap5, c5 and lamp index
			// 4.
			if (distance5 > 70)
			{
				Right_side_light[4].material = lighting_off;
				Left_side_light[4].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap5 == true)
				{
					c5 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car5.transform.position;
					Vector3 newPosition = new Vector3(RM.car5.transform.position.x, RM.car5.transform.position.y, RM.car5.transform.position.z - 10);
					RM.car5.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap5 == true)
			{
				if (c5 == 0)
				{
					c5 = RM.car5.transform.position.x;
				}
				else if (RM.car5.transform.position.x < c5)
				{
					Left_side_light[4].material = lighting_off;
					Right_side_light[4].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car5.transform.position.x > c5)
				{
					Right_side_light[4].material = lighting_off;
					Left_side_light[4].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[4].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[4].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[4].material = lighting_off;
					Left_side_light[4].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car5.transform.position;
				Vector3 newPosition = new Vector3(c5, RM.car5.transform.position.y, RM.car5.transform.position.z);
				RM.car5.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[4].material = lighting_off;
				Left_side_light[4].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[4].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[4].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car6 block: same three-way choice, using distance6, CarOverLap6, c6 and lamp index
			// 5.
			if (distance6 > 70)
			{
				Right_side_light[5].material = lighting_off;
				Left_side_light[5].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap6 == true)
				{
					c6 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car6.transform.position;
					Vector3 newPosition = new Vector3(RM.car6.transform.position.x, RM.car6.transform.position.y, RM.car6.transform.position.z - 10);
					RM.car6.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap6 == true)
			{
				if (c6 == 0)
				{
					c6 = RM.car6.transform.position.x;
				}
				else if (RM.car6.transform.position.x < c6)
				{
					Left_side_light[5].material = lighting_off;
					Right_side_light[5].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car6.transform.position.x > c6)
				{
					Right_side_light[5].material = lighting_off;
					Left_side_light[5].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[5].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[5].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[5].material = lighting_off;
					Left_side_light[5].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car6.transform.position;
				Vector3 newPosition = new Vector3(c6, RM.car6.transform.position.y, RM.car6.transform.position.z);
				RM.car6.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[5].material = lighting_off;
				Left_side_light[5].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[5].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[5].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car7 block: same three-way choice, using distance7, CarOverLap7, c7 and lamp index
			// 6.
			if (distance7 > 70)
			{
				Right_side_light[6].material = lighting_off;
				Left_side_light[6].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap7 == true)
				{
					c7 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car7.transform.position;
					Vector3 newPosition = new Vector3(RM.car7.transform.position.x, RM.car7.transform.position.y, RM.car7.transform.position.z - 10);
					RM.car7.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap7 == true)
			{
				if (c7 == 0)
				{
					c7 = RM.car7.transform.position.x;
				}
				else if (RM.car7.transform.position.x < c7)
				{
					Left_side_light[6].material = lighting_off;
					Right_side_light[6].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car7.transform.position.x > c7)
				{
					Right_side_light[6].material = lighting_off;
					Left_side_light[6].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[6].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[6].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[6].material = lighting_off;
					Left_side_light[6].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
					halo2.enabled = false;
				}

				Vector3 currentPosition = RM.car7.transform.position;
				Vector3 newPosition = new Vector3(c7, RM.car7.transform.position.y, RM.car7.transform.position.z);
				RM.car7.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[6].material = lighting_off;
				Left_side_light[6].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[6].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[6].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car8 block: same three-way choice, using distance8, CarOverLap8, c8 and lamp index
			// 7.
			if (distance8 > 70)
			{
				Right_side_light[7].material = lighting_off;
				Left_side_light[7].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap8 == true)
				{
					c8 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car8.transform.position;
					Vector3 newPosition = new Vector3(RM.car8.transform.position.x, RM.car8.transform.position.y, RM.car8.transform.position.z - 10);
					RM.car8.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap8 == true)
			{
				if (c8 == 0)
				{
					c8 = RM.car8.transform.position.x;
				}
				else if (RM.car8.transform.position.x < c8)
				{
					Left_side_light[7].material = lighting_off;
					Right_side_light[7].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car8.transform.position.x > c8)
				{
					Right_side_light[7].material = lighting_off;
					Left_side_light[7].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[7].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[7].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[7].material = lighting_off;
					Left_side_light[7].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
					halo2.enabled = false;
				}
				Vector3 currentPosition = RM.car8.transform.position;
				Vector3 newPosition = new Vector3(c8, RM.car8.transform.position.y, RM.car8.transform.position.z);
				RM.car8.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[7].material = lighting_off;
				Left_side_light[7].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[7].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[7].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car9 block: same three-way choice, using distance9, CarOverLap9, c9 and lamp index
			// 8.
			if (distance9 > 70)
			{
				Right_side_light[8].material = lighting_off;
				Left_side_light[8].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap9 == true)
				{
					c9 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car9.transform.position;
					Vector3 newPosition = new Vector3(RM.car9.transform.position.x, RM.car9.transform.position.y, RM.car9.transform.position.z - 10);
					RM.car9.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap9 == true)
			{
				if (c9 == 0)
				{
					c9 = RM.car9.transform.position.x;
				}
				else if (RM.car9.transform.position.x < c9)
				{
					Left_side_light[8].material = lighting_off;
					Right_side_light[8].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car9.transform.position.x > c9)
				{
					Right_side_light[8].material = lighting_off;
					Left_side_light[8].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[8].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[8].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[8].material = lighting_off;
					Left_side_light[8].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
					halo2.enabled = false;
				}
				Vector3 currentPosition = RM.car9.transform.position;
				Vector3 newPosition = new Vector3(c9, RM.car9.transform.position.y, RM.car9.transform.position.z);
				RM.car9.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[8].material = lighting_off;
				Left_side_light[8].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[8].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[8].GetComponent("Halo");
				halo2.enabled = false;
			}

			// Car10 block, the last in each pass: same three-way choice, using distance10,
			// CarOverLap10, c10 and lamp index 9.
			if (distance10 > 70)
			{
				Right_side_light[9].material = lighting_off;
				Left_side_light[9].material = lighting_off;

				if (IgnoreCarCollision.instance.CarOverLap10 == true)
				{
					// As with the other cars, the drawn lane only becomes car10's target once it
					// comes within 70 with overlap still flagged.
					c10 = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
				}
				else
				{
					Vector3 currentPosition = RM.car10.transform.position;
					Vector3 newPosition = new Vector3(RM.car10.transform.position.x, RM.car10.transform.position.y, RM.car10.transform.position.z - 10);
					// Random z nudge for car10, with the same -50 to 49 per-second step as the
					// other cars.
					RM.car10.transform.position = Vector3.MoveTowards(currentPosition, newPosition, UnityEngine.Random.Range(-50, 50) * Time.deltaTime);
				}
			}
			else if (IgnoreCarCollision.instance.CarOverLap10 == true)
			{
				if (c10 == 0)
				{
					c10 = RM.car10.transform.position.x;
				}
				else if (RM.car10.transform.position.x < c10)
				{
					Left_side_light[9].material = lighting_off;
					Right_side_light[9].material = lighting;

					Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
					halo2.enabled = false;
				}
				else if (RM.car10.transform.position.x > c10)
				{
					Right_side_light[9].material = lighting_off;
					Left_side_light[9].material = lighting;

					Behaviour halo = (Behaviour)Left_side_light[9].GetComponent("Halo");
					halo.enabled = true;

					Behaviour halo2 = (Behaviour)Right_side_light[9].GetComponent("Halo");
					halo2.enabled = false;
				}
				else
				{
					Right_side_light[9].material = lighting_off;
					Left_side_light[9].material = lighting_off;

					Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
					halo.enabled = false;

					Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
					halo2.enabled = false;
				}
				// Slides car10 along x toward c10 at 5 units per second; the loop then goes back
				// to its short wait.
				Vector3 currentPosition = RM.car10.transform.position;
				Vector3 newPosition = new Vector3(c10, RM.car10.transform.position.y, RM.car10.transform.position.z);
				RM.car10.transform.position = Vector3.MoveTowards(currentPosition, newPosition, 5 * Time.deltaTime);
			}
			else
			{
				Right_side_light[9].material = lighting_off;
				Left_side_light[9].material = lighting_off;

				Behaviour halo = (Behaviour)Right_side_light[9].GetComponent("Halo");
				halo.enabled = false;

				Behaviour halo2 = (Behaviour)Left_side_light[9].GetComponent("Halo");
				halo2.enabled = false;
			}
		}
	}

	/// <summary>
	/// Waits five seconds of scaled time, then sets Time.timeScale to 0, which halts scaled time
	/// and physics until something sets it back, as RetryGame does.
	/// </summary>
	IEnumerator StopCharacterMoving()
	{
		yield return new WaitForSeconds(5);
		Time.timeScale = 0;
	}

	IEnumerator StopParticleEffect()
	{
		yield return new WaitForSeconds(1);
	}

	/// <summary>
	/// Every 3 to 5 seconds (the int Random.Range excludes 6) it picks a lane x from x_pos, stores
	/// it in x and writes (x, 0, 0) into movement. Update recomputes movement every frame once the
	/// countdown is over, so this lane vector holds only until the next Update.
	/// </summary>
	IEnumerator waitForSide()
	{
		while (true)
		{
			yield return new WaitForSeconds(UnityEngine.Random.Range(3, 6));
			x = x_pos[UnityEngine.Random.Range(0, x_pos.Length)];
			newCarPos = new Vector3(x, 0, 0);
			movement = newCarPos;
		}
	}


	/// <summary>
	/// BikeRotateOff flips rotateToggle every 3 or 4 seconds; the int Random.Range excludes 5.
	/// </summary>
	IEnumerator BikeRotateOff() // for smooth move bike
	{
		while (true)
		{   
			yield return new WaitForSeconds(UnityEngine.Random.Range(3, 5));
			if (rotateToggle == true)
				rotateToggle = false;
			else
				rotateToggle = true;
		}
	}

	/// <summary>
	/// Ends the run when this object's trigger touches an object named Destroy, Walking, BridgePart
	/// or Divider; any other name is ignored. It then adds a floor collider, hides the camera and
	/// pause buttons, settles the high score, schedules the game-over panel, handles the crash
	/// sounds, and finally disables this object's own colliders.
	/// </summary>
	void OnTriggerEnter(Collider oth)
	{
		if (oth.gameObject.name == "Destroy" || oth.gameObject.name == "Walking" || oth.gameObject.name == "BridgePart" || oth.gameObject.name == "Divider")
		{
			// GetComponent returns the first BoxCollider on BottomCollider, which is the one just
			// added only if it had no BoxCollider before.
			BottomCollider.gameObject.AddComponent<BoxCollider>();
			BottomCollider.gameObject.GetComponent<BoxCollider>().size = new Vector3(13, 1, 75);
			BottomCollider.gameObject.GetComponent<BoxCollider>().center = new Vector3(-6.55f, -7.530001f, 25.61177f);

			RM.cameraBtn.gameObject.SetActive(false);
			RM.PauseBtn.gameObject.SetActive(false);

			// Collected before any state changes, so both loops below act on the same set of this
			// object's colliders.
			Collider[] cols = gameObject.GetComponents<Collider>();

			// Reconciles the stored best with RM.highscore_from_leader, and the larger wins. When
			// the stored value is not lower, it is reported and saved again. Example: stored 120
			// and leader 150 gives 150; stored 150 and leader 150 reports and saves 150.
			highscore = PlayerPrefs.GetInt("HighScore", 0);
			if (highscore < RM.highscore_from_leader)
			{
				highscore = Convert.ToInt32(RM.highscore_from_leader);
			}
			else
			{
				RM.ReportScore(highscore, leaderBoardID);
				PlayerPrefs.SetInt("HighScore", highscore);
			}

			// A new record is saved, read back into highscore and reported. Example: with
			// highscore 150, a Score of 200 stores and reports 200, while a Score of 100 leaves
			// 150 for the panel.
			if (Score > highscore)
			{
				PlayerPrefs.SetInt("HighScore", Score);
				highscore = PlayerPrefs.GetInt("HighScore", 0);
				RM.ReportScore(Score, leaderBoardID);
			}
			
			// Started here, but it reads Score and highscore only after its three-second wait, so
			// both values are final by then.
			StartCoroutine(WaitForRestartPanel());

			// The colliders stop being triggers so they collide physically; the last loop then
			// disables them, which also ends further trigger events from them.
			foreach (Collider c in cols)
				c.isTrigger = false;

			// Update and FixedUpdate see this from their next call, giving the ragdoll release,
			// the road slow-down and the zero velocity.
			crash = true;
			StopForce = true;

			// An RM.SoundOnOff of 0 plays the crash and death clips once and stops RM's four
			// engine sources; any other value only stops this object's AudioSource.
			if (RM.SoundOnOff == 0)
			{
				audiosource_bike_crash.clip = bike_crash_Sound;
				audiosource_bike_crash.volume = 0.6f;
				audiosource_bike_crash.loop = false;
				audiosource_bike_crash.Play();

				ManDeathAudioSource.clip = ManDeathAudio;
				ManDeathAudioSource.loop = false;
				ManDeathAudioSource.Play();
				RM.audioSource_Bike_accelarator.Stop();
				RM.audioSource_Bike_accelarator1.Stop();
				RM.audioSource_Bike_sound_cont.Stop();
				RM.audioSource_Bike_start.Stop();
			}
			else
			{
				GetComponent<AudioSource>().Stop();
			}
			foreach (Collider c in cols)
				c.enabled = false;
		}
	}

	/// <summary>
	/// Sets Time.timeScale to 0, which freezes scaled time and physics; resuming needs code that
	/// sets it back, as RetryGame does.
	/// </summary>
	void PauseAndResume()
	{
		Time.timeScale = 0;
	}

	/// <summary>
	/// WaitForRestartPanel waits three seconds so the crash can play out, then requests the
	/// interstitial ad, hides the in-game HUD and shows the game-over panel. It finally fills in
	/// the game-over score texts from the Score and highscore values settled in OnTriggerEnter.
	/// </summary>
	public IEnumerator WaitForRestartPanel()
	{  

		// WaitForSeconds counts scaled time, so while Time.timeScale is 0 the panel does not
		// appear until the scale is raised again.
		yield return new WaitForSeconds(3);
		GoogleMobileAdsDemoScript.Instance.ShowInterstitial(1);
		RM.cameraBtn.gameObject.SetActive(false);
		RM.SpeedoMeter.gameObject.SetActive(false);
		RM.Score.gameObject.SetActive(false);
		RM.Progressbar.gameObject.SetActive(false);
		RM.rightUi.gameObject.SetActive(false);
		RM.Round.gameObject.SetActive(false);
		RM.PauseBtn.gameObject.SetActive(false);
		RM.LeftUi.gameObject.SetActive(false);
		GameOverPanel.gameObject.SetActive(true);

		YourScorenum.text = Score.ToString();
		HighScoreNUm.text = highscore.ToString();
	}

	/// <summary>
	/// Leaves the game-over screen to reload build index 2. It hides the ready and countdown texts
	/// and clears RM.playf so FixedUpdate stops steering. It then shows the loader, stores Restart
	/// = 1 in PlayerPrefs and starts the async load.
	/// </summary>
	public void RetryGame()
	{   
		RM.GetRedyText.gameObject.SetActive(false);
		RM.countdownnum.gameObject.SetActive(false);
		RM.btnClickSound();
		RM.playf = false;
		GameOverPanel.gameObject.SetActive(false);
		LoaderPanel.gameObject.SetActive(true);
		PlayerPrefs.SetInt("Restart", 1);
		StartCoroutine(SceneloadRetry());
		// Time.timeScale is global and survives a scene load, so restoring 1 here lets the loaded
		// scene run at normal speed even if the game had been paused.
		Time.timeScale = 1;
	}
	/// <summary>
	/// Loads build index 1 asynchronously after storing GameCenter_Login = 1 in PlayerPrefs;
	/// Restart is set to 0 once the load has been started.
	/// </summary>
	public void MainMenu()
	{   
		PlayerPrefs.SetInt("GameCenter_Login", 1);
		RM.GetRedyText.gameObject.SetActive(false);
		RM.countdownnum.gameObject.SetActive(false);
		RM.btnClickSound();
		GameOverPanel.gameObject.SetActive(false);
		LoaderPanel.gameObject.SetActive(true);
		StartCoroutine(SceneloadMain());
		PlayerPrefs.SetInt("Restart", 0);
	}

	/// <summary>
	/// Runs on every GUI event, so the Loading text is recentred repeatedly and the progress bar
	/// appears as soon as a load starts. The bar sits 100 px above the screen bottom, since GUI y
	/// counts from the top, and is 30 px tall with a width of Screen.width × progress. Example:
	/// 1080 px at progress 0.5 draws 540 px.
	/// </summary>
	void OnGUI()
	{
		// Screen.width / 2 is integer division, so an odd width rounds the centre down by half a
		// pixel.
		Loading.GetComponent<RectTransform>().position = new Vector3(Screen.width / 2, 140, 0); //Bottom
		if (async != null)// if instantiate async
		{
			GUI.DrawTexture(new Rect(0, Screen.height - 100, Screen.width * async.progress, 30), fullProgressBar);//generate dynamic loadingbar in progress
		}
	}

	/// <summary>
	/// Keeps the AsyncOperation in async so OnGUI can draw its progress; the yield resumes once the
	/// load of build index 1 finishes.
	/// </summary>
	IEnumerator SceneloadMain()
	{
		async = Application.LoadLevelAsync(1);
		yield return async;
	}
	/// <summary>
	/// Same as SceneloadMain but for build index 2; RetryGame starts it.
	/// </summary>
	IEnumerator SceneloadRetry()
	{
		async = Application.LoadLevelAsync(2);
		yield return async;
	}
}
