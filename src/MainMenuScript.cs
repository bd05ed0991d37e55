/*
 * Runs the main menu. OnEnable sets the sound-effect and music toggles from PlayerPrefs. Start
 * shows gamepad prompts when a joystick is attached and launches coroutines that wait for the
 * Photon connection, show the saved high score, and reload scene 1 if still offline after about
 * fifteen seconds. Panel handlers swap between the main canvas, credits and character select with
 * half-second fades. The play, credits and character-select handlers refuse to start while
 * oneRoomBool is set. Play loads scene 2 online or scene 3 in Photon offline mode. Share, rate and
 * leaderboard buttons open outside pages and grant one-time unlocks saved under the keys Unlock1
 * to Unlock5.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenuScript : MonoBehaviour
{

		/// <summary>
		/// Gamepad prompt objects. Start activates these ten (not CharacterSelectGO) only when
		/// Input.GetJoystickNames returns at least one entry.
		/// </summary>
		public GameObject StartButton_MM;
		public GameObject A_MM;
		public GameObject X_MM;
		public GameObject LeftBumper_MM;
		public GameObject B_C;
		public GameObject CharacterSelectGO;
		public GameObject X_CS;
		public GameObject Y_CS;
		public GameObject RightBumper_CS;
		public GameObject LeftBumper_CS;
		public GameObject B_CS;


		//SOCIAL MEDIA
		private const string Address = "http://twitter.com/intent/tweet";
		/// <summary>
		/// Dialog base URL and app id that ShareToFacebook puts in front of its escaped query
		/// string.
		/// </summary>
		private const string FACEBOOK_APP_ID = "YOUR_FACEBOOK_APP_ID";
		private const string FACEBOOK_URL = "http://www.facebook.com/dialog/feed";

		public GameObject DownloadAndroidLink;
		public GameObject publisherGO;

		public Text shareTxt;

		public Animation playButtonAnim;
		public Animation offlinePlayButtonAnim;
		public GameObject MAINCANVASgameObject;
		public Animation mainCanvasAnim;
		public GameObject CREDITSgameObject;
		public Animation creditsAnim;
		public GameObject CHARACTERSELECTgameObject;
		public Animation characterselectAnim;
		public Text txt;
		public Animation textAnim;

		public Animation canvasAnim;
		public Animation UIPlaceholderAnim;

		public GameObject leaderboardsGO;

		public GameObject RemoveAdsGO;
		public GameObject RestoreAdsGO;

		public GameObject playButtonGO;
		public GameObject offlinePlayerButtonGO;

		public GameObject RateGO;

		public Animation androidAnim;

		/// <summary>
		/// Set when DisplayPlayButton sees a Photon connection, which ends its polling loop.
		/// </summary>
		private bool checkConnect;
		public GameObject connectText;

		public AudioSource audioSource;

		public GameObject CheckWifi;
		/// <summary>
		/// Looked up by tag only just before it is destroyed, ahead of a reload of scene 1.
		/// </summary>
		private GameObject MainMenuCam;
		private string leaderboardID = "YOUR_LEADERBOARD_ID";

		public GameObject CanvasGO;
		public GameObject CarGO;

		public static bool onceForever = false;
	
		public Animation worldCanvasAnim;
		public Animation MainMenuCamAnim;

		public AudioClip playButtonSound;

		public Image audioImage;
		/// <summary>
		/// Follows the saved "sfx" value. SFXButton flips the flag and the saved int together.
		/// </summary>
		private bool audioBool;
		public Sprite audioOn;
		public Sprite audioOff;

		public Image musicImage;
		private bool musicBool;
		public Sprite musicOn;
		public Sprite musicOff;

		public GameObject AudioGO;

		private bool getOnce;


		/// <summary>
		/// Busy flag. A play or panel transition sets it when it starts. Panel transitions clear it
		/// after their fade; the play coroutines leave it set because they load another scene.
		/// </summary>
		private bool oneRoomBool;


		private bool inCharacterSelect;
		private bool inMainMenu;
		private bool inCredits;

		public GameObject PlayerCarGO;

		/// <summary>
		/// Mobile control scheme chosen in character select. The Set* methods leave at most one of
		/// these true, and CharacterSelectBackEnum saves them to PlayerPrefs.
		/// </summary>
		private bool leftRightBool;
		private bool SwipeBool;
		private bool controllerBool;

		/// <summary>
		/// The two PC layouts, kept separately from the three mobile schemes.
		/// </summary>
		private bool pcControl01Bool;
		private bool pcControl02Bool;

		public GameObject highlightControlsGO;

		public GameObject characterSelectGear;

		public GameObject adGameObject;

		public Purchaser purchaser;

		/// <summary>
		/// Runs each time the component is enabled. Any saved value other than 1, including an
		/// unset key (GetInt returns 0), shows the off sprite.
		/// </summary>
		void OnEnable ()
		{
			if (PlayerPrefs.GetInt ("sfx") == 1) {



				audioBool = true;
				audioImage.sprite = audioOn;
			} else {
				audioBool = false;
				audioImage.sprite = audioOff;
			}

			if (PlayerPrefs.GetInt ("music") == 1) {
				
				musicBool = true;
				musicImage.sprite = musicOn;
			} else {
				musicBool = false;
				musicImage.sprite = musicOff;
			}
		}



		void Start ()
		{
		
			inMainMenu = true;

			if (Input.GetJoystickNames ().Length > 0) {
				StartButton_MM.SetActive (true);
				A_MM.SetActive (true);
				X_MM.SetActive (true);
				LeftBumper_MM.SetActive (true);
				B_C.SetActive (true);
				X_CS.SetActive (true);
				Y_CS.SetActive (true);
				RightBumper_CS.SetActive (true);
				LeftBumper_CS.SetActive (true);
				B_CS.SetActive (true);
			}




			// The AudioGO set in the Inspector is replaced by the object tagged "Music".
			// MUSICButton later calls DontDestroyMusic.SetMusic on it.
			if (!getOnce) {
				AudioGO = GameObject.FindGameObjectWithTag ("Music");
				getOnce = true;
			}

			// These coroutines run side by side. DisplayPlayButton and ShareTextEnum both depend
			// on PhotonNetwork.connected.
			StartCoroutine ("AchievementCheckEnum");

			StartCoroutine ("DisplayPlayButton");
			StartCoroutine ("displayOfflineButton");

			StartCoroutine ("ShareTextEnum");

			if (PlayerPrefs.GetInt ("removeads") == 1) {
				UIPlaceholderAnim.Play ();


			}

			// Hidden on every start, whatever the purchase state.
			RestoreAdsGO.SetActive (false);
		}


		IEnumerator AchievementCheckEnum()
		{
			yield return new WaitForSeconds (0.5f);
			Debug.Log ("working");
		}

		/// <summary>
		/// Both store buttons open an external listing through Application.OpenURL: Google Play
		/// here, the iOS App Store below.
		/// </summary>
		public void DownloadLinkAndroid()
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.belrovo.racecario");
		}

		public void DownloadLinkiOS()
		{
			Application.OpenURL ("https://itunes.apple.com/us/app/racecar.io/id1106688545?ls=1&mt=8");
		}

		/// <summary>
		/// Checks the connection about every 2.17 s (a 2 s wait, plus 0.168 s before the button01
		/// pulse). Once connected, it waits one more second, hides the connecting text and fades
		/// the play button in. Example: if the connection comes at 3 s, the check at about 4.17 s
		/// sees it and the button appears near 5.17 s.
		/// </summary>
		IEnumerator DisplayPlayButton ()
		{
			while (!checkConnect) {
				yield return new WaitForSeconds (2f);
				if (PhotonNetwork.connected == true) {
					yield return new WaitForSeconds (1);
					connectText.SetActive (false);
					playButtonGO.SetActive (true);

					playButtonAnim.Play ("FadeInCanvas");
					checkConnect = true;
					yield break;
				}
				// Runs on every pass before the connection; the pass that fades the button in ends
				// above, so "FadeInCanvas" plays out.
				yield return new WaitForSeconds (0.168f);
				playButtonAnim.Play ("button01");
			}
		}

		/// <summary>
		/// Turns the offline play button back on every frame while this component runs coroutines.
		/// Anything that hides it is undone on the next frame.
		/// </summary>
		IEnumerator displayOfflineButton()
		{
			while (true) {
				offlinePlayerButtonGO.SetActive (true);
				yield return null;
			}
		}

		IEnumerator ShareTextEnum ()
		{

			// After 2 s the share label is reused to show the saved high score, or 0 when none is
			// saved.
			yield return new WaitForSeconds (2f);

			shareTxt.fontSize = 25;
			shareTxt.text = "Highscore: " + PlayerPrefs.GetInt ("HighScore");

			yield return new WaitForSeconds (13f);



			// About 15 s after Start, if still not connected: destroy the tagged menu camera,
			// clear PhotonJoin.isSet and reload scene 1.
			if (!PhotonNetwork.connected) {
				MainMenuCam = GameObject.FindGameObjectWithTag ("MainMenuCamera");
				Destroy (MainMenuCam);
				PhotonJoin.isSet = false;
				SceneManager.LoadScene (1);
			}
		}

		/// <summary>
		/// Does nothing while UIController.canUseName is true. When connected, it starts the online
		/// load unless oneRoomBool is set. When disconnected, it starts RestartEnum, and each
		/// further press starts another one.
		/// </summary>
		public void PlayButtonDown ()
		{
			if (!UIController.canUseName) {
				playButtonAnim.Play ("button01");
				if (PhotonNetwork.connected) { 
					if (!oneRoomBool) {
						StartCoroutine (PlayButtonEnum ());
					}

				} else {
					StartCoroutine ("RestartEnum");
				}
			}
		}

		/// <summary>
		/// Does nothing while UIController.canUseName is true. Otherwise it starts the offline load
		/// unless a transition is already running.
		/// </summary>
		public void OfflinePlayButtonDown()
		{
			if (!UIController.canUseName) {
				offlinePlayButtonAnim.Play ("button01");

				if (!oneRoomBool) {
					StartCoroutine (OfflinePlayButtonEnum ());
				}


			}
		}

		/// <summary>
		/// The same reset as the ShareTextEnum timeout, run 3 s after the press, with an explicit
		/// Photon disconnect added.
		/// </summary>
		IEnumerator RestartEnum()
		{
			yield return new WaitForSeconds (3f);
			MainMenuCam = GameObject.FindGameObjectWithTag ("MainMenuCamera");
			Destroy (MainMenuCam);
			PhotonNetwork.Disconnect ();
			PhotonJoin.isSet = false;
			SceneManager.LoadScene (1);
		}

		public void PlayButtonUp ()
		{
				playButtonAnim.Play ("button02");

		}

		public void OfflinePlayButtonUp ()
		{
			offlinePlayButtonAnim.Play ("button02");
		}

		/// <summary>
		/// Saves 0 or 1 at once. The play sounds in this class read the saved "sfx" value, not
		/// audioBool.
		/// </summary>
		public void SFXButton ()
		{
			if (audioBool) {

				audioBool = false;
				audioImage.sprite = audioOff;
				PlayerPrefs.SetInt ("sfx", 0);

			} else {
				audioBool = true;
				audioImage.sprite = audioOn;
				PlayerPrefs.SetInt ("sfx", 1);
			}
		}

		/// <summary>
		/// In both branches the preference is written before SetMusic is called on the music object
		/// found in Start.
		/// </summary>
		public void MUSICButton ()
		{
			if (musicBool) {
				musicBool = false;
				musicImage.sprite = musicOff;
				PlayerPrefs.SetInt ("music", 0);



				AudioGO.GetComponent<DontDestroyMusic> ().SetMusic ();

			} else {
				musicBool = true;
				musicImage.sprite = musicOn;
				PlayerPrefs.SetInt ("music", 1);

				AudioGO.GetComponent<DontDestroyMusic> ().SetMusic ();
			}
		}



		IEnumerator PlayButtonEnum ()
		{



			// oneRoomBool is set here, before the first yield, so further play, credits or
			// character-select presses are refused from now on.
			if (!oneRoomBool) {
				if (PlayerPrefs.GetInt ("sfx") == 1) {
					audioSource.PlayOneShot (playButtonSound);
				}


				MainMenuCamAnim.Play ();
				oneRoomBool = true;
				canvasAnim.Play ();
				worldCanvasAnim.Play ();
				CarGO.SetActive (false);

			}


			// The 0.5 s wait lets the camera and canvas animations run before the canvas is hidden
			// and scene 2 loads with offline mode off.
			yield return new WaitForSeconds (0.5f);
			CanvasGO.SetActive (false);
			PhotonNetwork.offlineMode = false;
			SceneManager.LoadScene (2);

		}

		public void disconnectMe ()
		{
			PhotonNetwork.offlineMode = true;
			PhotonNetwork.Disconnect ();
		}

		/// <summary>
		/// Plays audioSource's own clip instead of a PlayOneShot of playButtonSound. After the same
		/// 0.5 s fade it disconnects, switches Photon to offline mode, clears PhotonJoin.isSet and
		/// loads scene 3.
		/// </summary>
		IEnumerator OfflinePlayButtonEnum ()
		{
			if (PlayerPrefs.GetInt ("sfx") == 1) {
				audioSource.Play ();
			}


			MainMenuCamAnim.Play ();
			oneRoomBool = true;
			canvasAnim.Play ();
			worldCanvasAnim.Play ();
			CarGO.SetActive (false);

			yield return new WaitForSeconds (0.5f);
			CanvasGO.SetActive (false);
			PhotonNetwork.Disconnect ();
			PhotonNetwork.offlineMode = true;
			PhotonJoin.isSet = false;
			SceneManager.LoadScene (3);

		}

		public void CreditsButton ()
		{
			if (!oneRoomBool) {
				StartCoroutine (CreditsEnum ());
			}
		}

		/// <summary>
		/// Fades the main canvas out, swaps to the credits panel after 0.5 s and fades it in.
		/// oneRoomBool stays set for that half second so no other forward transition starts during
		/// the fade.
		/// </summary>
		IEnumerator CreditsEnum ()
		{
			oneRoomBool = true;
			mainCanvasAnim.Play ("fadeOutCanvasGroup");
			inMainMenu = false;
			yield return new WaitForSeconds (0.5f);
			inCredits = true;
			CREDITSgameObject.SetActive (true);
			MAINCANVASgameObject.SetActive (false);
			creditsAnim.Play ("fadeInCanvasGroup");
			oneRoomBool = false;
		}

		/// <summary>
		/// Not checked against oneRoomBool. It reverses CreditsEnum with the same 0.5 s swap.
		/// </summary>
		public void CreditsBackButton ()
		{
			StartCoroutine (CreditsBackEnum ());
		}

		IEnumerator CreditsBackEnum ()
		{
			creditsAnim.Play ("fadeOutCanvasGroup");
			inCredits = false;
			yield return new WaitForSeconds (0.5f);
			inMainMenu = true;
			CREDITSgameObject.SetActive (false);
			MAINCANVASgameObject.SetActive (true);
			mainCanvasAnim.Play ("fadeInCanvasGroup");
		}

		public void CharacterSelectButton ()
		{
			// Also blocked while DestroyNewUnlocks.clicked is true.
			if (!DestroyNewUnlocks.clicked && !oneRoomBool) {
				StartCoroutine (CharacterSelectEnum ());
			}	
		}

		/// <summary>
		/// The same half-second swap as CreditsEnum, but to the character-select panel.
		/// </summary>
		IEnumerator CharacterSelectEnum ()
		{
			oneRoomBool = true;
			mainCanvasAnim.Play ("fadeOutCanvasGroup");
			inMainMenu = false;
			yield return new WaitForSeconds (0.5f);
			inCharacterSelect = true;
			CHARACTERSELECTgameObject.SetActive (true);
			MAINCANVASgameObject.SetActive (false);
			characterselectAnim.Play ("fadeInCanvasGroup");
			oneRoomBool = false;
		}

		/// <summary>
		/// Leaving is allowed only when CharacterSelectScript.canPlay is true. Otherwise the
		/// warning text animates and the panel stays open.
		/// </summary>
		public void CharacterSelectBackButton ()
		{
			if (CharacterSelectScript.canPlay) {
				StartCoroutine (CharacterSelectBackEnum ());
			} else {
				txt.text = "NOT UNLOCKED!";
				textAnim.Play ();
			}

		}

		/// <summary>
		/// Each control setter notifies HighlightControls, then makes its own scheme the only true
		/// flag. Nothing is saved until CharacterSelectBackEnum runs.
		/// </summary>
		public void SetLeftRight()
		{

			highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
			leftRightBool = true;
			SwipeBool = false;
			controllerBool = false;
		}

		public void SetSwipe()
		{
			highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
			leftRightBool = false;
			SwipeBool = true;
			controllerBool = false;
		}

		public void SetController()
		{
			
			highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
			leftRightBool = false;
			SwipeBool = false;
			controllerBool = true;
		}

		public void SetPCControls01()
		{
			highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
			pcControl01Bool = true;
			pcControl02Bool = false;
		}

		public void SetPCControls02()
		{
			highlightControlsGO.GetComponent<HighlightControls> ().Changed ();
			pcControl01Bool = false;
			pcControl02Bool = true;
		}

		/// <summary>
		/// Saves the selected skin and passes it to CustomizeCharacter2.playerInt, then refreshes
		/// the trail number and the preview. If no setter has run since load, every control flag is
		/// false and no control keys are written, so earlier saved values stay.
		/// </summary>
		IEnumerator CharacterSelectBackEnum ()
		{
			inCharacterSelect = false;
			PlayerPrefs.SetInt ("character", CharacterSelectScript.skinNumber);
			CustomizeCharacter2.playerInt = PlayerPrefs.GetInt ("character");
			characterselectAnim.Play ("fadeOutCanvasGroup");
			PlayerCarGO.GetComponent<CustomizeTrail2> ().DisplayNumber ();
			characterSelectGear.GetComponent<CustomizeCharacter3> ().ChangeCharacter ();

			if (leftRightBool) {
				PlayerPrefs.SetInt ("LeftRight", 1);
				PlayerPrefs.SetInt ("Swipe", 0);
				PlayerPrefs.SetInt ("Controller", 0);


			}

			if (SwipeBool) {
				PlayerPrefs.SetInt ("LeftRight", 0);
				PlayerPrefs.SetInt ("Swipe", 1);
				PlayerPrefs.SetInt ("Controller", 0);

			}
		
			if (controllerBool) {
				PlayerPrefs.SetInt ("LeftRight", 0);
				PlayerPrefs.SetInt ("Swipe", 0);
				PlayerPrefs.SetInt ("Controller", 1);
			}

			if (pcControl01Bool) {
				PlayerPrefs.SetInt ("PCControl01", 1);
				PlayerPrefs.SetInt ("PCControl02", 0);
			}

			if (pcControl02Bool) {
				PlayerPrefs.SetInt ("PCControl01", 0);
				PlayerPrefs.SetInt ("PCControl02", 1);
			}

			// Waits for the fade-out before swapping panels, as CreditsBackEnum does.
			yield return new WaitForSeconds (0.5f);
			inMainMenu = true;
			CHARACTERSELECTgameObject.SetActive (false);
			MAINCANVASgameObject.SetActive (true);
			mainCanvasAnim.Play ("fadeInCanvasGroup");

		}

		/// <summary>
		/// The score report and leaderboard UI need an authenticated local user. The Unlock4 check
		/// runs either way.
		/// </summary>
		public void PostHighscore ()
		{
			if (Social.localUser.authenticated)
			{


				Social.ReportScore(PlayerPrefs.GetInt("HighScore"), leaderboardID, (bool success) =>
				{

				});

				Social.ShowLeaderboardUI();
			}

			if (PlayerPrefs.GetInt ("Unlock4") == 0) {
				StartCoroutine (PostHighscoreEnum ());
			}
		}

		/// <summary>
		/// Each unlock coroutine waits 0.2 s and checks its key again. It then loads
		/// Resources/Unlocks/UnlockN, parents it to the main canvas with worldPositionStays false,
		/// and sets the key to 1. Because of the second check, two quick presses spawn only one
		/// reward.
		/// </summary>
		IEnumerator PostHighscoreEnum ()
		{

			yield return new WaitForSeconds (.2f);
			if (PlayerPrefs.GetInt ("Unlock4") == 0) {
				GameObject unlockPrefab = Resources.Load ("Unlocks/Unlock4") as GameObject;
				GameObject unlockInstance = Instantiate (unlockPrefab, new Vector3 (0f, 1.1f, -3.9f), transform.rotation) as GameObject;
				unlockInstance.transform.SetParent (MAINCANVASgameObject.transform, false);
				PlayerPrefs.SetInt ("Unlock4", 1);
			}
		}

		/// <summary>
		/// Opens a tweet intent whose escaped message includes the saved high score. Unlock3 is
		/// granted whether or not anything is posted.
		/// </summary>
		public void twitterButton ()
		{
			Application.OpenURL ("http://twitter.com/intent/tweet?text=" + WWW.EscapeURL ("OMG! New Addicting Game Racecar.io - My Highscore is " + PlayerPrefs.GetInt ("HighScore") + "! Can you beat it? https://play.google.com/store/apps/details?id=com.belrovo.racecario") + "&amp;url=" + WWW.EscapeURL (string.Empty) + "&amp;related=" + WWW.EscapeURL (string.Empty) + "&amp;lang=" + WWW.EscapeURL ("en"));
			if (PlayerPrefs.GetInt ("Unlock3") == 0) {
				StartCoroutine (TwitterEnum ());
			}
		}

		/// <summary>
		/// Same pattern as PostHighscoreEnum, using the key Unlock3.
		/// </summary>
		IEnumerator TwitterEnum ()
		{

			yield return new WaitForSeconds (.2f);
			if (PlayerPrefs.GetInt ("Unlock3") == 0) {
				GameObject unlockPrefab = Resources.Load ("Unlocks/Unlock3") as GameObject;
				GameObject unlockInstance = Instantiate (unlockPrefab, new Vector3 (0f, 1.1f, -3.9f), transform.rotation) as GameObject;
				unlockInstance.transform.SetParent (MAINCANVASgameObject.transform, false);
				PlayerPrefs.SetInt ("Unlock3", 1);
			}
		}

		/// <summary>
		/// Opens the feed dialog with the fixed share fields below. Unlock2 is granted without
		/// waiting for a share.
		/// </summary>
		public void FacebookButton ()
		{
			ShareToFacebook (linkParameter, nameParameter, captionParameter, descriptionParameter, pictureParameter, redirectParameter);

			if (PlayerPrefs.GetInt ("Unlock2") == 0) {
				StartCoroutine (FacebookEnum ());
			}
		}

		/// <summary>
		/// Fixed share fields that FacebookButton passes in. ShareToFacebook escapes each one.
		/// </summary>
		private string linkParameter = "https://play.google.com/store/apps/details?id=com.belrovo.racecario";

		private string nameParameter = "The smash hit game! Race people around the world and become the fastest!";

		private string captionParameter = "This game is going viral!";

		private string descriptionParameter = "Play with thousands of people online, become the fastest racecar! How long can you last?";

		private string pictureParameter = "http://images.example/share-picture?AccessKeyId=YOUR_ACCESS_KEY_ID&disposition=0&alloworigin=1";

		private string redirectParameter = "http://www.facebook.com/";

		/// <summary>
		/// The parameters hide the fields of the same names. Only the constant URL and app id go
		/// into the query unescaped.
		/// </summary>
		private void ShareToFacebook (string linkParameter, string nameParameter, string captionParameter, string descriptionParameter, string pictureParameter, string redirectParameter)
		{
			Application.OpenURL (FACEBOOK_URL + "?app_id=" + FACEBOOK_APP_ID + "&link=" + WWW.EscapeURL (linkParameter) + "&name=" + WWW.EscapeURL (nameParameter) + "&caption=" + WWW.EscapeURL (captionParameter) + "&description=" + WWW.EscapeURL (descriptionParameter) + "&picture=" + WWW.EscapeURL (pictureParameter) + "&redirect_uri=" + WWW.EscapeURL (redirectParameter));
		}

		/// <summary>
		/// Same pattern as PostHighscoreEnum, using the key Unlock2.
		/// </summary>
		IEnumerator FacebookEnum ()
		{

			yield return new WaitForSeconds (.2f);

			if (PlayerPrefs.GetInt ("Unlock2") == 0) {
				GameObject unlockPrefab = Resources.Load ("Unlocks/Unlock2") as GameObject;
				GameObject unlockInstance = Instantiate (unlockPrefab, new Vector3 (0f, 1.1f, -3.9f), transform.rotation) as GameObject;
				unlockInstance.transform.SetParent (MAINCANVASgameObject.transform, false);
				PlayerPrefs.SetInt ("Unlock2", 1);
			}
		}

		/// <summary>
		/// Opens the store page and grants Unlock1 through RateEnum.
		/// </summary>
		public void RateButton ()
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.belrovo.racecario");
			if (PlayerPrefs.GetInt ("Unlock1") == 0) {
				StartCoroutine (RateEnum ());
			}
		}


		IEnumerator RateEnum ()
		{

			yield return new WaitForSeconds (.2f);

			if (PlayerPrefs.GetInt ("Unlock1") == 0) {
				GameObject unlockPrefab = Resources.Load ("Unlocks/Unlock1") as GameObject;
				GameObject unlockInstance = Instantiate (unlockPrefab, new Vector3 (0f, 1.1f, -3.9f), transform.rotation) as GameObject;
				unlockInstance.transform.SetParent (MAINCANVASgameObject.transform, false);
				PlayerPrefs.SetInt ("Unlock1", 1);
			}
		}


		/// <summary>
		/// Opens the channel's subscription page and grants Unlock5 through YouTubeEnum.
		/// </summary>
		public void YouTubeButton ()
		{
			Application.OpenURL ("https://www.youtube.com/subscription_center?add_user=belrovo");

			if (PlayerPrefs.GetInt ("Unlock5") == 0) {
				StartCoroutine (YouTubeEnum ());
			}
		}

		IEnumerator YouTubeEnum ()
		{

			yield return new WaitForSeconds (.2f);
			if (PlayerPrefs.GetInt ("Unlock5") == 0) {
				GameObject unlockPrefab = Resources.Load ("Unlocks/Unlock5") as GameObject;
				GameObject unlockInstance = Instantiate (unlockPrefab, new Vector3 (0f, 1.1f, -3.9f), transform.rotation) as GameObject;
				unlockInstance.transform.SetParent (MAINCANVASgameObject.transform, false);
				PlayerPrefs.SetInt ("Unlock5", 1);
			}
		}

		/// <summary>
		/// Both purchase buttons pass straight to the Purchaser assigned in the Inspector.
		/// </summary>
		public void restoreButton ()
		{
			purchaser.RestorePurchases ();
		}

		public void removeAdsButton ()
		{
			purchaser.BuyNoAds ();
		}
}
