/*
 * Moves one networked player across the board on a four-way grid, turns it from on-screen buttons,
 * controller buttons or touch swipes, and handles pickups, deaths and a top-three scoreboard in a
 * Photon room. Start launches three coroutines: activateTrails keeps re-sending trail, name tag
 * and skin RPCs to the other clients; updateScoreBoard rebuilds the leaderboard every 4 seconds;
 * and Wait4sec ends the early turn throttle. Collecting WhiteGrid pickups advances a multiplier
 * that raises playerSpeed and runs the AnimateCamera zoom. A deadly collision, or the rigidbody
 * staying still for five physics steps, leads to LoadMainMenu, which leaves the room and loads
 * scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;

public class Player : Photon.PunBehaviour {
    public bool isDead;
    public GameObject playerSprite;
    public GameObject myTrail;
    public Rigidbody2D myRigidBody;
    public ParticleSystem particle;
    public Animation playerAnim;
    public Transform myTransform;
    /// <summary>
    /// Turn methods keep exactly one of these four flags true by clearing the old direction before
    /// setting the new one. Start sets goingUp, and MovePlayer tests them in the order up, right,
    /// down, left.
    /// </summary>
    bool goingUp;
    bool goingDown;
    bool goingLeft;
    bool goingRight;

    public Camera cam;
    public Animation scoreAnim;
    public Animation maxSpeedAnim;
    public Animation TrailKillAnim;
    public Text speedText;
    public Text TrailKillText;

    /// <summary>
    /// previousPositionCount counts consecutive physics steps with an unchanged rigidbody position.
    /// previousListSize is the room's player count at the last scoreboard reset.
    /// </summary>
    int previousPositionCount=0, previousListSize=0;
    /// <summary>
    /// Once this is true, InitDisplays skips the tag lookups.
    /// </summary>
    bool dispInit=false;
    Text firstPlaceDisp, secondPlaceDisp, thirdPlaceDisp;
    Text firstPlaceScore, secondPlaceScore, thirdPlaceScore;
    public Text playerNameText;


    string firstPlayer, secondPlayer, thirdPlayer;
    /// <summary>
    /// Scoreboard places are worked out again from every player's score on each refresh; the texts go
    /// back to blank when the player count changes.
    /// </summary>
    int firstPlaceScoreNum = -1, secondPlaceScoreNum = -1, thirdPlaceScoreNum = -1;
    /// <summary>
    /// Both arrays are created again on every scoreboard pass, so they only hold the latest
    /// ranking.
    /// </summary>
    string[] topThreeNames;
    int[] topThreeScores;

    public PlayerScoreManager playerScoreMgr;

    public GameObject[] playerTrails;
    GameObject MainMenuCam;

    public AudioSource audioSource;
    public AudioClip pop;
    public AudioClip maxSpeed;
    public AudioClip death;
    /// <summary>
    /// Distance in world units added to the rigidbody position on each FixedUpdate step. Boosts add
    /// 0.00875 to it, and AnimateCamera multiplies it by 1.25 for a while.
    /// </summary>
    public float playerSpeed = 0.17f;
    /// <summary>
    /// Player count at the last time the trail, name and skin RPCs were sent. It is a float
    /// compared against the int array length.
    /// </summary>
    float prevListSizeForTrails = 0;
    /// <summary>
    /// Set when MAX SPEED is reached. After that, pickups only add score and no longer change the
    /// multiplier, the speed or the camera.
    /// </summary>
    bool playOnce;
    public Animation playerSpriteAnim;
    public Animation powerUpAnim;
    Vector2 previousPlayerPos;
    /// <summary>
    /// Number of ordinary speed boosts so far. When it is 9, the next full multiplier triggers MAX
    /// SPEED instead.
    /// </summary>
    int speedUpInt;
    public CustomizePowerUpColor pwrUp;
    public Animation newBestAnim;

    public GameObject CameraGO;
    public GameObject CanvasGO;


    /// <summary>
    /// True while TapFix is running. The left and right buttons ignore presses while it is set.
    /// </summary>
    bool isSet = false;
    /// <summary>
    /// False for the first 4 seconds. Until then, each button turn starts TapFix.
    /// </summary>
    bool wait4;
    float fingerStartTime = 0.0f;
    Vector2 fingerStartPos = Vector2.zero;
    bool isSwipe = false;

    /// <summary>
    /// Swipe limits: the finger must travel more than 50 pixels and lift within 0.5 seconds.
    /// </summary>
    float minSwipeDist = 50.0f;
    float maxSwipeTime = 0.5f;
    bool ifFirstJoin = true;
    /// <summary>
    /// Pickup multiplier, running from 1 to 10. Reaching 10 and then collecting one more pickup
    /// triggers a boost.
    /// </summary>
    int thisInt = 1;
    float distance;
    bool hasSwiped = false;

    public GameObject leftButtonGO;
    public GameObject rightButtonGO;
    public GameObject controllerGO;

    Touch initialTouch = new Touch();


    // Use this for initialization
    void Start() {
        // The trail is revealed only after the first 4-second wait, and turn input is throttled
        // until Wait4sec ends, also 4 seconds in.
        StartCoroutine("activateTrails");
        StartCoroutine("Wait4sec");

        // Finds the object tagged MainMenuCamera and destroys it when this player starts.
        MainMenuCam = GameObject.FindGameObjectWithTag("MainMenuCamera");
        Destroy(MainMenuCam);

        //Displays Appropriate Buttons depending on player preferences
        if (PlayerPrefs.GetInt("LeftRight") == 1)
        {
            leftButtonGO.SetActive(true);
            rightButtonGO.SetActive(true);
        }
        // PlayerPrefs.GetInt returns 0 for a missing key, so these controls stay hidden unless the
        // preference was saved as 1.
        if (PlayerPrefs.GetInt("Controller") == 1)
        {
            controllerGO.SetActive(true);
        }
        // These tag lookups replace any references set in the inspector. speedText and
        // maxSpeedAnim come from the same tagged object.
        scoreAnim = GameObject.FindGameObjectWithTag("ScoreText").GetComponent<Animation>();
        maxSpeedAnim = GameObject.FindGameObjectWithTag("MaxSpeedText").GetComponent<Animation>();
        speedText = GameObject.FindGameObjectWithTag("MaxSpeedText").GetComponent<Text>();
        // Without a direction flag, MovePlayer would not move the rigidbody at all.
        goingUp = true;
        myTransform = transform;
        StartCoroutine("updateScoreBoard");
    }
    //Activate The Players Tail 4 Seconds After Game Start
    IEnumerator activateTrails() {
        // Only the owning client enters the loop; on other clients the coroutine ends at once. On
        // the first pass prevListSizeForTrails is still 0, so the block below also fires, and the
        // three RPCs go out twice.
        if (photonView.isMine) {
            while (true) {
                yield return new WaitForSeconds(4f);
                if (ifFirstJoin == true) {
                    photonView.RPC("activateMyTrail", PhotonTargets.Others, new object[] { });
                    photonView.RPC("playerNameTag", PhotonTargets.Others, new object[] { PlayerPrefs.GetString("Player Name") });
                    photonView.RPC("changePlayerSkin", PhotonTargets.Others, new object[] { CustomizeCharacter2.playerInt });
                    ifFirstJoin = false;
                }
                //If Someone New Joins Activate Trail Again For New Players Only
                if (PhotonNetwork.playerList.Length != prevListSizeForTrails) {
                    photonView.RPC("activateMyTrail", PhotonTargets.Others, new object[] { });
                    photonView.RPC("playerNameTag", PhotonTargets.Others, new object[] { PlayerPrefs.GetString("Player Name") });
                    photonView.RPC("changePlayerSkin", PhotonTargets.Others, new object[] { CustomizeCharacter2.playerInt });

                    // Storing the count means the resend happens once per change rather than every
                    // 4 seconds.
                    prevListSizeForTrails = PhotonNetwork.playerList.Length;
                }
            }
        }

    }
    //Initialize The Displays
    void InitDisplays() {
        // Called on every scoreboard pass, but the six tag lookups run only the first time.
        if (dispInit == false) {
            firstPlaceDisp = GameObject.FindGameObjectWithTag("FirstDisplay").GetComponent<Text>();
            secondPlaceDisp = GameObject.FindGameObjectWithTag("SecondDisplay").GetComponent<Text>();
            thirdPlaceDisp = GameObject.FindGameObjectWithTag("ThirdDisplay").GetComponent<Text>();
            firstPlaceScore = GameObject.FindGameObjectWithTag("FirstScore").GetComponent<Text>();
            secondPlaceScore = GameObject.FindGameObjectWithTag("SecondScore").GetComponent<Text>();
            thirdPlaceScore = GameObject.FindGameObjectWithTag("ThirdScore").GetComponent<Text>();
            dispInit = true;
        }

    }

    //Constantly Updates The Top 3 Players
    IEnumerator updateScoreBoard() {
        // Runs for the object's lifetime and refreshes every 4 seconds. The first refresh comes 4
        // seconds after Start.
        while (true) {
            yield return new WaitForSeconds(4f);
            InitDisplays();
            topThreeNames = new string[3];
            topThreeScores = new int[3];

            //Resets Leaderboard On Any New Join Or Disconnect
            if (previousListSize != PhotonNetwork.playerList.Length) {
                firstPlaceDisp.text = "1. ";
                firstPlaceScore.text = string.Empty;
                secondPlaceDisp.text = "2. ";
                secondPlaceScore.text = string.Empty;
                thirdPlaceDisp.text = "3. ";
                thirdPlaceScore.text = string.Empty;
                previousListSize = PhotonNetwork.playerList.Length;

            }
            // Slot scores start at 0 on every pass, and the comparisons below are strict. A player
            // with a score of 0 or less therefore never fills a slot.
            firstPlayer = string.Empty;
            firstPlaceScoreNum = 0;
            secondPlayer = string.Empty;
            secondPlaceScoreNum = 0;
            thirdPlayer = string.Empty;
            thirdPlaceScoreNum = 0;
            List<int> playerScoresList = new List<int>();
            List<string> playerNamesList = new List<string>();
            
            //Get all score and names from all players
            foreach (PhotonPlayer p in PhotonNetwork.playerList) {
                playerScoresList.Add(p.GetScore());
                playerNamesList.Add(p.name);
            }
            //Organizer Scores In Order From 1st Place To Last
            for (int i = 0; i < PhotonNetwork.playerList.Length; i++) {
                if (playerScoresList[i] > firstPlaceScoreNum) {
                    thirdPlaceScoreNum = secondPlaceScoreNum;
                    thirdPlayer = secondPlayer;
                    secondPlaceScoreNum = firstPlaceScoreNum;
                    secondPlayer = firstPlayer;
                    firstPlaceScoreNum = playerScoresList[i];
                    firstPlayer = playerNamesList[i];
                } else if (playerScoresList[i] <= firstPlaceScoreNum && playerScoresList[i] > secondPlaceScoreNum) {
                    thirdPlaceScoreNum = secondPlaceScoreNum;
                    thirdPlayer = secondPlayer;
                    secondPlaceScoreNum = playerScoresList[i];
                    secondPlayer = playerNamesList[i];
                } else if (playerScoresList[i] <= secondPlaceScoreNum && playerScoresList[i] > thirdPlaceScoreNum) {
                    thirdPlaceScoreNum = playerScoresList[i];
                    thirdPlayer = playerNamesList[i];
                }
            }
            topThreeNames[0] = firstPlayer;
            topThreeNames[1] = secondPlayer;
            topThreeNames[2] = thirdPlayer;
            topThreeScores[0] = firstPlaceScoreNum;
            topThreeScores[1] = secondPlaceScoreNum;
            topThreeScores[2] = thirdPlaceScoreNum;
            //Updates The Text View Display
            //If Statements Prevent Out Of Index Nullreferences
            if (firstPlayer != null) {
                firstPlaceDisp.text = "1. " + topThreeNames[0];
                firstPlaceScore.text = topThreeScores[0].ToString();
            }
            // The second row is written only when its name differs from first place. When two
            // players share a name, the row keeps its previous text.
            if (secondPlayer != null && topThreeNames[1] != topThreeNames[0]) {
                secondPlaceDisp.text = "2. " + topThreeNames[1];
                secondPlaceScore.text = topThreeScores[1].ToString();
            }
            // The third row's name is compared only with the second row's name.
            if (thirdPlayer != null && topThreeNames[2] != topThreeNames[1]) {

                thirdPlaceDisp.text = "3. " + topThreeNames[2];
                thirdPlaceScore.text = topThreeScores[2].ToString();
            }
        }
    }

    //On Trigger Enter Calls The Animations For Collect Or For If Killed
    void OnTriggerEnter2D(Collider2D c) {
        //Death And Play Timer and Player Crack Animation
        if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone") {
            // This check runs before the ownership test, so the explosion can play on any client
            // that detects the hit.
            if (!isDead) {
                particle.Play();//Explosion Effect
            }
        }
        //Allows For Local Player Manipulation
        if (photonView.isMine) {
            //Collect Trail
            if (c.tag == "WhiteGrid") {
                //Set Increasing Multiplier
                if (thisInt < 10 && playOnce == false) {
                    // Each pickup raises thisInt until it reaches 10, and the next pickup then
                    // boosts. Starting from 1, pickups 10, 20 and so on up to 90 give the nine
                    // ordinary boosts (speedUpInt 1 to 9). Pickup 100 gives MAX SPEED.
                    thisInt++;
                } else if (thisInt == 10 && playOnce == false) {
                    if (speedUpInt == 9 && playOnce == false) {
                        speedText.text = "MAX SPEED!";
                        maxSpeedAnim.Play();
                        playOnce = true;
                        //AllColor Change Animation
                        powerUpAnim.Play();
                        //Send An Animation Call To Others
                        // The colour travels as a Vector3 because PUN serializes Vector3 natively
                        // as an RPC argument.
                        Vector3 v = new Vector3(pwrUp.thisRenderer.color.r, pwrUp.thisRenderer.color.g, pwrUp.thisRenderer.color.b);
                        // Sends the current power-up colour to the other clients so they can play
                        // the same colour change.
                        photonView.RPC("PowerUpAnim", PhotonTargets.Others, v);
                        //Increase Player Speed
                        playerSpeed = playerSpeed + 0.00875f;
                        //Increase Camera Zoom
                        cam.orthographicSize = cam.orthographicSize + 0.2f;
                        StartCoroutine("AnimateCamera");
                    } else {//Before Multiplier 
                        // An ordinary boost. It permanently adds 0.00875 to playerSpeed and 0.2 to
                        // the camera size, and it resets thisInt to 1 so the next ten pickups are
                        // counted again.
                        speedUpInt++;
                        //AllColor Change Animation
                        powerUpAnim.Play();
                        //Send An Animation Call To Others
                        Vector3 v = new Vector3(pwrUp.thisRenderer.color.r, pwrUp.thisRenderer.color.g, pwrUp.thisRenderer.color.b);
                        photonView.RPC("PowerUpAnim", PhotonTargets.Others, v);
                        //Increase Player Speed
                        playerSpeed = playerSpeed + 0.00875f;
                        //Display and Activate Animation To Player
                        speedText.text = "Speed Boost!";
                        maxSpeedAnim.Play();

                        thisInt = 1;
                        //Increase Camera Zoom
                        cam.orthographicSize = cam.orthographicSize + 0.2f;
                        StartCoroutine("AnimateCamera");

                    }
                }
              
                // Score and the text animation apply to every WhiteGrid pickup, whatever the
                // multiplier state.
                playerScoreMgr.scorePickup();//Increase Score
                scoreAnim.Play("ScaleText");

            }
            //Kill Player
            if (c.tag == "Trail" || c.tag == "PlayerControl" || c.tag == "Deadzone") {
                // The isDead guard means later deadly contacts do nothing, so death handling and
                // LoadMainMenu start once per life.
                if (!isDead) {
                    isDead = true;
                    //Only Give Score To Other Player If Collided With
                    if (c.gameObject.GetComponent<PhotonView>() != null && c.gameObject.GetComponent<PhotonView>().owner != photonView.owner) {
                        photonView.RPC("giveScore", c.gameObject.GetComponent<PhotonView>().owner, PhotonNetwork.player.name);
                    }
                    // The death sound plays only when the "sfx" preference is exactly 1; a missing
                    // key reads as 0.
                    if (PlayerPrefs.GetInt("sfx") == 1) {
                        audioSource.PlayOneShot(death, 1f);//Play Of Death SFX
                    }
                    // Setting the speed to 0 stops MovePlayer from moving the rigidbody any
                    // further.
                    playerSpeed = 0f;//Stop Player On Collision
                    playerSpriteAnim.Play("FadeSpriteOut");//Animation of Player Crack
                    //Removes All RPC Calls From The Player
                    PhotonNetwork.RemoveRPCs(PhotonNetwork.player);
                    StartCoroutine(LoadMainMenu());
                }
            }
        }
    }
    //Animate Camera Zoom
    IEnumerator AnimateCamera() {
        // During the 20 zoom-in steps, the speed is 1.25 times higher. For example, 0.17 becomes
        // 0.2125.
        playerSpeed = playerSpeed * 1.25f;//Increase Speed Along Animation
        cam.orthographicSize = cam.orthographicSize + 0.2f;//Increase Camera
        yield return new WaitForSeconds(0.025f);//Loop At Given Time
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize + 0.2f;
        yield return new WaitForSeconds(0.025f);

        //Decrease Back To Normal From Original Speed After Delay
        playerSpeed = playerSpeed / 1.25f;
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);
        cam.orthographicSize = cam.orthographicSize - 0.2f;
        yield return new WaitForSeconds(0.025f);

    }
    //Bonus 10 Points For Killing An Opponent
    [PunRPC]
    void giveScore(string name) {
        // Runs on the client that received the RPC and adds to the score manager referenced there.
        playerScoreMgr.addScoreAmount();
        TrailKillText.text = "+10";
        TrailKillAnim.Play();
    }

    IEnumerator LoadMainMenu() {
        // The 2-second delay comes before LeaveRoom. The scene is then loaded by build index 1,
        // not by name.
        yield return new WaitForSeconds(2f);

        PhotonNetwork.LeaveRoom();

        SceneManager.LoadScene(1);
        
    }

    IEnumerator Wait4sec() {
        yield return new WaitForSeconds(4f);
        // From now on, button turns no longer start TapFix, so they are not throttled.
        wait4 = true;
    }

    /// <summary>
    /// For 0.3 seconds after a turn, further turns are ignored. It is started only during the first
    /// 4 seconds, when wait4 is still false.
    /// </summary>
    IEnumerator TapFix() {
        isSet = true;
        yield return new WaitForSeconds(0.3f);
        isSet = false;
    }

    //Left TurnButton
    public void OnPointerDownLeft() {
        // Left turns rotate counterclockwise: Up → Left → Down → Right → Up. The if/else chain
        // applies exactly one step per press.
        if (!isDead && !isSet) {
            if (wait4 == false) {
                //Swipe Error Prevention
                StartCoroutine("TapFix");
            }
            if (goingUp) {
                goingUp = false;
                goingLeft = true;
                playerAnim.Play("TurnLeftFromUp");

            } else if (goingRight) {
                goingRight = false;
                goingUp = true;
                playerAnim.Play("TurnLeftFromRight");
            } else if (goingDown) {
                goingDown = false;
                goingRight = true;
                playerAnim.Play("TurnLeftFromDown");

            } else if (goingLeft) {
                goingLeft = false;
                goingDown = true;
                playerAnim.Play("TurnLeftFromLeft");
            }
        }
    }
    //Right Turn button
    public void OnPointerDownRight() {
        // Right turns rotate clockwise: Up → Right → Down → Left → Up.
        if (!isDead && !isSet) {
            if (wait4 == false) {
                //Swipe Error Prevention
                StartCoroutine("TapFix");
            }
            if (goingUp) {
                goingUp = false;
                goingRight = true;
                playerAnim.Play("TurnRightFromUp");

            } else if (goingRight) {
                goingRight = false;
                goingDown = true;
                playerAnim.Play("TurnRightFromRight");
            } else if (goingDown) {
                goingDown = false;
                goingLeft = true;
                playerAnim.Play("TurnRightFromDown");

            } else if (goingLeft) {
                goingLeft = false;
                goingUp = true;
                playerAnim.Play("TurnRightFromLeft");
            }
        }
    }
    //Allow Animate and Moving Separately
    void FixedUpdate() {
        // Only the owner moves its rigidbody here.
        if (photonView.isMine) {
            MovePlayer();
        }
    }
    //Move And Checks If Player IDLE1
    public void MovePlayer() {
        //Checks if Player Stuck And Tells
        if(myRigidBody.position == previousPlayerPos) {
            previousPositionCount++;
            if(previousPositionCount== 5) {
                StartCoroutine(LoadMainMenu());
            }

        } else {
            previousPositionCount = 0;
        }

        if (goingUp) {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.up * playerSpeed);
        } else if (goingRight) {
            myRigidBody.MovePosition(myRigidBody.position + Vector2.right * playerSpeed);
        } else if (goingDown) {
            myRigidBody.MovePosition(myRigidBody.position - Vector2.up * playerSpeed);
        } else if (goingLeft) {
            myRigidBody.MovePosition(myRigidBody.position - Vector2.right * playerSpeed);
        }
        // MovePosition takes effect in the physics step, so this stores the position before the
        // move. The next call compares against it.
        previousPlayerPos = myRigidBody.position;

    }

    // Function For Controller Button
    public void ControllerLeft() {
        // Controller turns only go to a perpendicular direction. Pressing the current direction or
        // its opposite changes nothing. The dead check and the isSet throttle used by the buttons
        // are not applied here.
        if (goingUp) {
            goingUp = false;
            goingLeft = true;
            playerAnim.Play("TurnLeftFromUp");

        }
        else if (goingDown) {
            goingDown = false;
            goingLeft = true;
            playerAnim.Play("TurnRightFromDown");
        }
    
    }
    
    // Function For Controller Button
    public void ControllerRight()
    {
        if (goingUp)
        {
            goingUp = false;
            goingRight = true;
            playerAnim.Play("TurnRightFromUp");

        }
        else if (goingDown)
        {
            goingDown = false;
            goingRight = true;
            playerAnim.Play("TurnLeftFromDown");
        }

    }
    // Function For Controller Button
    public void ControllerUp()
    {
        if (goingLeft)
        {
            goingLeft = false;
            goingUp = true;
            playerAnim.Play("TurnRightFromLeft");

        }
        else if (goingRight)
        {
            goingRight = false;
            goingUp = true;
            playerAnim.Play("TurnLeftFromRight");
        }

    }
    // Function For Controller Button
    public void ControllerDown()
    {
        if (goingLeft)
        {
            goingLeft = false;
            goingDown = true;
            playerAnim.Play("TurnLeftFromLeft");

        }
        else if (goingRight)
        {
            goingRight = false;
            goingDown = true;
            playerAnim.Play("TurnRightFromRight");
        }

    }

    // Update is called once per frame
    void Update() {
        // Swipe input works only when the "Swipe" preference is 1 and the player is alive. The
        // turns below skip the isSet throttle. All touches share one start time and position.
        if (Input.touchCount > 0 && PlayerPrefs.GetInt("Swipe") == 1 && !isDead) {
            foreach (Touch t in Input.touches) {
                switch (t.phase) {
                    case TouchPhase.Began:
                        isSwipe = true;
                        fingerStartTime = Time.time;
                        fingerStartPos = t.position;
                        break;
                    case TouchPhase.Canceled:
                        isSwipe = false;
                        break;
                    case TouchPhase.Ended:
                        // For example, a finger that moves 120 px right and 30 px up in 0.2 s
                        // covers about 123.7 px. That is over 50 px and under 0.5 s, and since |x|
                        // > |y| it counts as a right swipe.
                        float gestureTime = Time.time - fingerStartTime;
                        float gestureDist = (t.position - fingerStartPos).magnitude;

                        if (isSwipe && gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
                            Vector2 direction = t.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;

                            // When |x| equals |y|, the swipe counts as vertical.
                            if (Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
                                //direction: right  Horizontal Swipe
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            } else {
                                //direction: up  Vertical Swipe
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // swipeType has only one non-zero component, so at most one of the two
                            // blocks below runs. As with the controller, only perpendicular turns
                            // are accepted.
                            if (swipeType.x != 0.0f) {
                                if (swipeType.x > 0.0f) {

                                    // MOVE RIGHT
                                    if (goingUp) {
                                        goingUp = false;
                                        goingRight = true;
                                        playerAnim.Play("TurnRightFromUp");

                                    } else if (goingDown) {
                                        goingDown = false;
                                        goingRight = true;
                                        playerAnim.Play("TurnLeftFromDown");
                                    }

                                } else {
                                    // MOVE LEFT
                                    if (goingUp) {
                                        goingUp = false;
                                        goingLeft = true;
                                        playerAnim.Play("TurnLeftFromUp");

                                    } else if (goingDown) {
                                        goingDown = false;
                                        goingLeft = true;
                                        playerAnim.Play("TurnRightFromDown");
                                    }
                                }
                            }
                            if (swipeType.y != 0.0f) {
                                if (swipeType.y > 0.0f) {
                                    //MOVE UP
                                    if (goingLeft) {
                                        goingLeft = false;
                                        goingUp = true;
                                        playerAnim.Play("TurnRightFromLeft");

                                    } else if (goingRight) {
                                        goingRight = false;
                                        goingUp = true;
                                        playerAnim.Play("TurnLeftFromRight");
                                    }
                                } else {
                                    //MOVE DOWN
                                    if (goingLeft) {
                                        goingLeft = false;
                                        goingDown = true;
                                        playerAnim.Play("TurnLeftFromLeft");

                                    } else if (goingRight) {
                                        goingRight = false;
                                        goingDown = true;
                                        playerAnim.Play("TurnRightFromRight");
                                    }
                                }
                            }
                        }
                        break;
                }
            }
        }
    }
}
