/*
 * Sets up one networked car. Start pairs it with the trail object whose Photon view ID is one
 * above its own and connects that trail's mesh, material and collider to trailController. The
 * camera, canvas and controllers are enabled only for the locally owned car. Local cars send
 * position, velocity and rotation when serialized. Remote copies receive these and, in Update,
 * move toward a predicted position. RPC handlers apply skin, power-up colour, trail activation and
 * name tag changes.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NetworkPlayer : Photon.PunBehaviour
{

		public GameObject myCamera;
		public GameObject myCanvas;
		public GameObject nameCanvas;

		public Text nameText;
		public Animation powerUpAnim;

		public Player playerController;
		public Trail trailController;

		public Rigidbody2D thisRigidBody;
		public PolygonCollider2D playerPolygonCollider2D;

		public CustomizeCharacter2 customChar;
		public CustomizeTrail customTrail;

		public CustomizePowerUpColor customPowerUpColor;

		Vector2 pos;

		Quaternion rot;

		double lastSynchronizationTime = 0d; 

		double syncDelay = 0d;

		double syncTime = 0d;

		Vector2 syncEndPosition = Vector2.zero;

		IEnumerator ActivateBoxCollider ()
		{
			// The local car's collider turns on 4 s after start. Remote copies keep the prefab's
			// setting.
			yield return new WaitForSeconds (4f);
			if (photonView.isMine) {
				playerPolygonCollider2D.enabled = true;
			}
		}

		//**NON RPC FUNCTIONS

		void Start ()
		{
			StartCoroutine ("ActivateBoxCollider");
			playerController.playerTrails = GameObject.FindGameObjectsWithTag ("Trail");
			foreach (GameObject individualTrail in playerController.playerTrails) {
				if (individualTrail.GetPhotonView ().viewID - 1 == photonView.viewID) { 

					// lifeTime starts at 0, and trailActivate raises it to 4 after 1 s.
					trailController.lifeTime = 0f;
					trailController.transform.position = individualTrail.transform.position;
					trailController.mesh = new Mesh ();
					individualTrail.GetComponent<MeshFilter> ().mesh = trailController.mesh;
					trailController.trailMaterial = individualTrail.GetComponent<Renderer> ().material;
					trailController.collider = individualTrail.GetComponent<PolygonCollider2D> ();
					trailController.collider.SetPath (0, null);
					customTrail.DisplayNumber (CustomizeCharacter2.playerInt);
				
				}

			}

			if (photonView.isMine) {
				myCamera.SetActive (true);
				myCanvas.SetActive (true);
				playerController.enabled = true;
				trailController.enabled = true;


				nameText.enabled = false;

			}

			StartCoroutine ("trailActivate");



		}

		IEnumerator trailActivate ()
		{
			yield return new WaitForSeconds (1f);
			trailController.lifeTime = 4f;
		}



		void Update ()
		{
			if (!photonView.isMine) {
				SyncedMovement ();
			}
		}

		private void SyncedMovement ()
		{

			syncTime += Time.deltaTime;

			// syncTime/syncDelay grows from 0 past 1 during each update interval, and Lerp clamps
			// it at 1. With a 0.1 s delay and 30 ms frames the factor is 0.3 after one frame. With
			// a delay of 0, as after the first packet, the car snaps to the target.
			thisRigidBody.position = Vector2.Lerp (thisRigidBody.position, syncEndPosition, (float) (syncTime / syncDelay));
			// playerSpeed is used directly as the Slerp factor, which Slerp clamps to 0..1.
			transform.rotation = Quaternion.Slerp (transform.rotation, rot, playerController.playerSpeed);


		}


		void OnPhotonSerializeView (PhotonStream stream, PhotonMessageInfo info)
		{

			Vector2 syncVelocity = Vector2.zero;

			if (stream.isWriting) {

				stream.SendNext (thisRigidBody.position);
				stream.SendNext (thisRigidBody.velocity);
				stream.SendNext (transform.rotation);


			} else {

				pos = (Vector2)stream.ReceiveNext ();

				syncVelocity = (Vector2)stream.ReceiveNext ();

				rot = (Quaternion)stream.ReceiveNext ();

				syncTime = 0d; 


				// Delay is measured between successive receive calls using the shared Photon
				// clock; the first receive counts from itself, so its delay is 0.
				if (lastSynchronizationTime == 0d) {
					lastSynchronizationTime = PhotonNetwork.time;
				}
				syncDelay = PhotonNetwork.time - lastSynchronizationTime;

				lastSynchronizationTime = PhotonNetwork.time;

				// Extrapolates over the measured interval. A car sent at (2,0) moving at (10,0)
				// with a 0.1 s delay gets a target of (3,0).
				syncEndPosition = pos + syncVelocity * (float) syncDelay;


			}
		}





		[PunRPC]
		public void changePlayerSkin (int skinNum)
		{
			CharacterSelectScript.skinNumber = skinNum;
			customChar.ChangeCharacter (skinNum);
			customTrail.DisplayNumber (skinNum);
			customPowerUpColor.ChangeCharacter ();


		}

		[PunRPC]
		void PowerUpAnim (Vector3 clr)
		{
			customPowerUpColor.ChangeCharacterColor (new Color (clr.x, clr.y, clr.z));
			powerUpAnim.Play ();
		}

		[PunRPC]
		private void activateMyTrail ()
		{
			trailController.enabled = true;
		}

		[PunRPC]
		void playerNameTag (string myName)
		{
			nameText.text = myName;
		}
}
