/*
 * Handles a bot player. On Awake it finds objects tagged BotTrail and, for the one matching
 * bot1Trail, points its Trail component at that object's new mesh, material and collider, then
 * calls DisplayNumber with CustomizeCharacter2.playerInt. Touching a Trail, PlayerControl or
 * Deadzone collider marks the bot dead and plays its particle effect. The MovePlayer coroutine
 * started in Awake only yields every frame. moveLeft, moveRight and moveDown each push the
 * rigidbody by playerSpeed once per frame.
 */
using UnityEngine;
using System.Collections;

public class PlayerAI : Photon.PunBehaviour {
    public bool isDead;
    public GameObject playerSprite;
    public GameObject bot1;
    public GameObject bot1Trail;
    public OfflinePlayer seekTarget;
    public Rigidbody2D seekTargetRB;
    public Trail myTrail;
    public CustomizeTrail customTrail;
    public Rigidbody2D myRigidBody;
    public ParticleSystem particle;
    public Animation playerAnim;
    public Transform myTransform;


    public Camera cam;
    public GameObject[] playerTrails;
    public AudioSource audioSource;
    public AudioClip pop;
    public AudioClip speedUp;
    public AudioClip death;
    public float playerSpeed = 0.17f;


    // Use this for initialization
    void Awake() {
        playerTrails = GameObject.FindGameObjectsWithTag("BotTrail");
        //Set My Trail To The Previous Trail
        foreach (GameObject trail in playerTrails) {
            if (trail == bot1Trail) {
                // lifeTime is held at 0 while the mesh, material and collider are swapped, then
                // set to 4 once they are in place.
                myTrail.lifeTime = 0;
                myTrail.transform.position = trail.transform.position;
                // The chained assignment gives one new Mesh to both the MeshFilter and
                // myTrail.mesh, so they share it.
                myTrail.mesh = trail.GetComponent<MeshFilter>().mesh
                    = new Mesh();
                myTrail.trailMaterial = trail.GetComponent<Renderer>().material;
                myTrail.collider = trail.GetComponent<PolygonCollider2D>();
                myTrail.collider.SetPath(0, null);
                customTrail.DisplayNumber(CustomizeCharacter2.playerInt);
                myTrail.lifeTime = 4;

            }
        }
        myTransform = transform;
        StartCoroutine("MovePlayer");
    }


    void OnTriggerEnter2D(Collider2D c) {
        if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone") {
            isDead = true;
            particle.Play();
        }
    }


    IEnumerator moveLeft() {
        float goingLeftCount = 0;
        // The counter runs from 0 to 15000 inclusive, so the loop moves the bot 15001 times, one
        // step per rendered frame rather than per physics step.
        while (goingLeftCount <= 15000) {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.left * playerSpeed);
            goingLeftCount++;
            yield return null;
        }
    }
    IEnumerator moveRight() {
        float goingRightCount = 0;
        while (goingRightCount <= 15000) {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.right * playerSpeed);
            goingRightCount++;
            yield return null;
        }
    }
    IEnumerator moveDown() {
        float goingDownCount = 0;
        while (goingDownCount <= 15000) {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.down * playerSpeed);
            goingDownCount++;
            yield return null;
        }
    }

    IEnumerator MovePlayer() {
        while (true) {
            yield return null;
        }
    }
}
