/*
 * Drives a computer-controlled racer that moves only in the four grid directions. Awake wires a
 * new mesh and collider into the trail, places the body at (-50, 50) heading up, and starts two
 * endless coroutines. chooseDirection rolls a new heading every half second, and MovePlayer
 * rotates the transform and steps the rigidbody along that heading every frame, so the two
 * coroutines share only the direction field. Touching any of the listed tags stops the racer,
 * clears its trail and respawns it at the start point.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon;

public class PlayerAIWanderer9 : Photon.PunBehaviour {
	// Player variables
	public bool isDead;
	public GameObject playerSprite;
	public GameObject bot9;
	public GameObject bot9Trail;
	/// <summary>
	/// Written by chooseDirection and Wait2sec and read by MovePlayer every frame; it always holds
	/// one of the four fixed vectors below.
	/// </summary>
	private Vector2 direction;

	// Trail
	public Trail myTrail;
	public CustomizeTrail customTrail;

	// Rigidbody
	public Rigidbody2D myRigidBody;

	// Particle System
	public ParticleSystem particle;

	// Animation System
	public Animation playerAnim;

	// Transform
	public Transform myTransform;

	// Directions
	private Vector2 aiUP = new Vector2(0f, 1f);
	/// <summary>
	/// MovePlayer compares direction against these vectors, so direction must be assigned one of
	/// them for the rotation to follow.
	/// </summary>
	private Vector2 aiDOWN = new Vector2(0f, -1f);
	private Vector2 aiLEFT = new Vector2(-1f, 0f);
	private Vector2 aiRIGHT = new Vector2(1f, 0f);

	// Counters
	private int leftTurnCounter = 0;
	/// <summary>
	/// Each counter counts back-to-back repeats of its own direction and blocks that direction once
	/// it reaches 2; accepting any direction resets the other three counters.
	/// </summary>
	private int rightTurnCounter = 0;
	private int upTurnCounter = 0;
	private int downTurnCounter = 0;

	// Color
	public GameObject[] playerTrails;

	// Audio Source
	public AudioSource audioSource;

	public AudioClip pop;
	public AudioClip speedUp;
	public AudioClip death;

	// Speed of player
	public float playerSpeed = 0.17f;

	// AI variables
	private bool goingUp = false;
	/// <summary>
	/// These flags mark the current heading so that the opposite direction can be refused; a
	/// horizontal pick clears both vertical flags, and a vertical pick clears both horizontal
	/// flags.
	/// </summary>
	private bool goingDown = false;
	private bool goingLeft = false;
	private bool goingRight = false;

	void Awake () {

		// Custom Trail
		myTrail.lifeTime = 0;
		myTrail.transform.position = bot9Trail.transform.position;
		// The same Mesh instance is assigned to the bot's MeshFilter and to myTrail.mesh, while
		// lifeTime stays 0 during this wiring.
		Mesh mesh = new Mesh();
		bot9Trail.GetComponent<MeshFilter>().mesh = mesh;
		myTrail.mesh = mesh;
		myTrail.trailMaterial = bot9Trail.GetComponent<Renderer>().material;
		myTrail.collider = bot9Trail.GetComponent<PolygonCollider2D>();
		myTrail.collider.SetPath(0,null);

		customTrail.DisplayNumber (2);
		// The lifetime is raised to 4 seconds only after setup; a respawn in Wait2sec sets it to 5
		// instead.
		myTrail.lifeTime = 4f;

		// Get transform
		myTransform = transform;

		// Set initial position
		myRigidBody.position = new Vector2 (-50f, 50f);

		// Set initial direction
		direction = aiUP;

		// Start running player courutine
		StartCoroutine ("MovePlayer");
		StartCoroutine ("chooseDirection");
	}

	void OnTriggerEnter2D(Collider2D c) {
		// Tags must match exactly, and a second hit while a respawn is running starts another
		// Wait2sec alongside the first.
		if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone" || c.tag == "BotTrail2" || c.tag == "BotTrail3" || c.tag == "BotTrail4" || c.tag == "BotTrail5" || c.tag == "BotTrail6" || c.tag == "BotTrail7" || c.tag == "BotTrail8" || c.tag == "BotTrail9" || c.tag == "BotTrail10" || c.tag == "BotTrail11") {
			StartCoroutine ("Wait2sec");
		}
	}

	/// <summary>
	/// After a hit the racer stops for 2 s, has its trail cleared, waits 1 s, jumps to (-50, 50)
	/// heading up, and gets its trail lifetime back 1 s later, 4 s in all.
	/// </summary>
	IEnumerator Wait2sec() {
		playerSpeed = 0f;
		yield return new WaitForSeconds (2f);
		myTrail.lifeTime = 0;
		yield return new WaitForSeconds (1f);
		myRigidBody.MovePosition (new Vector2 (-50f, 50f));
		direction = aiUP;
		// After a respawn the speed is 0.2 per frame rather than the initial 0.17.
		playerSpeed = 0.2f;
		yield return new WaitForSeconds (1f);
		myTrail.lifeTime = 5;
	}

	/// <summary>
	/// prevInt keeps the last roll even when that roll was refused, so a counter grows only on
	/// identical consecutive rolls; after a left turn, rolls 0,0,0,0 take upTurnCounter from 0 to 1
	/// to 2, and the fourth roll is refused.
	/// </summary>
	IEnumerator chooseDirection() {
		var prevInt = 0;
		while (true) {
			yield return new WaitForSeconds (0.5f);
			// With int arguments Random.Range excludes the maximum, so randomInt is 0 to 3.
			var randomInt = Random.Range (0,4);
			if (randomInt == 0) {
				// A refused roll leaves the heading and the counters unchanged, and the racer
				// keeps going straight.
				if (!goingDown && upTurnCounter < 2) {
					direction = aiUP;
					goingRight = false;
					goingLeft = false;
					goingUp = true;
					if (prevInt == 0) {
						upTurnCounter += 1;
					}
					rightTurnCounter = 0;
					leftTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			else if (randomInt == 1) {
				if (!goingUp && downTurnCounter < 2) {
					direction = aiDOWN;
					goingRight = false;
					goingLeft = false;
					goingDown = true;
					if (prevInt == 1) {
						downTurnCounter += 1;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					leftTurnCounter = 0;
				}
			}
			else if (randomInt == 2) {
				if (!goingRight && leftTurnCounter < 2) {
					direction = aiLEFT;
					goingDown = false;
					goingUp = false;
					goingLeft = true;
					if (prevInt == 2) {
						leftTurnCounter += 1;
					}
					rightTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			else if (randomInt == 3) {
				if (!goingLeft && rightTurnCounter < 2) {
					direction = aiRIGHT;
					goingDown = false;
					goingUp = false;
					goingRight = true;
					if (prevInt == 3) {
						rightTurnCounter += 1;
					}
					leftTurnCounter = 0;
					upTurnCounter = 0;
					downTurnCounter = 0;
				}
			}
			prevInt = randomInt;
		}
	}

	/// <summary>
	/// This runs once per frame, so speed depends on the frame rate: at 60 fps and 0.17 per step
	/// the racer covers about 10.2 units a second.
	/// </summary>
	IEnumerator MovePlayer() {
		while (true) {
			if (direction == aiUP) {
				// The Z angles are 0 for up, 90 for left, 180 for down and 270 for right.
				myTransform.rotation = Quaternion.Euler (0f, 0f, 0f);
			}
			if (direction == aiDOWN) {
				myTransform.rotation = Quaternion.Euler (0f, 0f, 180f);
			}
			if (direction == aiLEFT) {
				myTransform.rotation = Quaternion.Euler (0f, 0f, 90f);
			}
			if (direction == aiRIGHT) {
				myTransform.rotation = Quaternion.Euler (0f, 0f, 270f);
			}

			// Move player
			myRigidBody.MovePosition (myRigidBody.position + direction * playerSpeed);

			yield return null;
		}
	}

}
