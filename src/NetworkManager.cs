/*
 * Handles matchmaking once Photon is connected. Awake joins the lobby if a connection already
 * exists. Joining the lobby either joins a random room, when any room is listed, or creates one
 * named "Racecario" plus the player's userId. Each room creation first sets default Score and
 * PlayerName custom properties. Joining a room spawns the car and trail prefabs over the network.
 * Each connection or room-creation failure disconnects and reloads scene 1.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class NetworkManager : Photon.MonoBehaviour
{

		public static bool offlineMode;

		RoomInfo[] roomsList;
		//The prefab to be spawned for the player:
		public string playerPrefabName = "PlayerCar";
		public string trailPrefabName = "Trail";
		string roomName = "Racecario";
		public static bool checkWifi = false;

		void Awake ()
		{

			if (PhotonNetwork.connectionState == ConnectionState.Connected) {
				PhotonNetwork.JoinLobby ();
			}

		}

		void GetRoomListUpdate ()
		{
			roomsList = PhotonNetwork.GetRoomList ();
		}


		void OnJoinedLobby ()
		{
			if (PhotonNetwork.room == null) {
				GetRoomListUpdate ();
				// An empty list goes straight to room creation. A non-empty list can still fail to
				// join, which ends up in OnPhotonRandomJoinFailed.
				if (roomsList.Length > 0) {
					Debug.Log ("Joining random room");
					PhotonNetwork.JoinRandomRoom ();
				} else {
					Debug.Log ("no rooms, creating new room");



					ExitGames.Client.Photon.Hashtable playerHashTable = new ExitGames.Client.Photon.Hashtable ();
					playerHashTable.Add ("Score", 0);
					playerHashTable.Add ("PlayerName", "Name");
					PhotonNetwork.player.SetCustomProperties (playerHashTable);


					PhotonNetwork.autoCleanUpPlayerObjects = true;


					// Rooms created on this path allow 20 players. The fallback in
					// OnPhotonRandomJoinFailed allows 15.
					RoomOptions newRoomOptions = new RoomOptions ()
					{ 
						IsVisible = true, 
						MaxPlayers = 20
					};
		
					PhotonNetwork.CreateRoom (roomName + PhotonNetwork.player.userId, newRoomOptions, TypedLobby.Default);
				}





			}
		
		}

		/// <summary>
		/// NetworkPlayer.Start pairs each car with the trail whose view ID is one higher. That
		/// pairing relies on this car-then-trail order.
		/// </summary>
		void OnJoinedRoom ()
		{

			//Now, spawn the player GameObject prefab to all clients
			PhotonNetwork.Instantiate (playerPrefabName, new Vector3 (0f, 0f, 0f), 
				Quaternion.identity, 0);
			PhotonNetwork.Instantiate (trailPrefabName, new Vector3 (0f, 0f, 0f), 
				Quaternion.identity, 0);

		}


		void OnPhotonRandomJoinFailed ()
		{



			ExitGames.Client.Photon.Hashtable playerHashTable = new ExitGames.Client.Photon.Hashtable ();
			playerHashTable.Add ("Score", 0);
			playerHashTable.Add ("PlayerName", "Name");
			PhotonNetwork.player.SetCustomProperties (playerHashTable);
		

			PhotonNetwork.autoCleanUpPlayerObjects = true;

			RoomOptions newRoomOptions = new RoomOptions () { 
					IsVisible = true, 
					MaxPlayers = 15
				};

			PhotonNetwork.CreateRoom (roomName + PhotonNetwork.player.userId, newRoomOptions, TypedLobby.Default);

		}

		void OnFailedToConnectToPhoton (DisconnectCause cause)
		{

			Debug.Log ("Failed to connect to photon");
			PhotonNetwork.Disconnect ();
			SceneManager.LoadScene (1);
		
		}

		void OnConnectionFail ()
		{

			Debug.Log ("Connection Failed");

			PhotonNetwork.RemoveRPCs (photonView);
			PhotonNetwork.Disconnect ();

			SceneManager.LoadScene (1);
		}

		void OnDisconnectedFromPhoton ()
		{

			Debug.Log ("Disconnected from photon");

			PhotonNetwork.RemoveRPCs (photonView);
			PhotonNetwork.Disconnect ();

			SceneManager.LoadScene (1);

		}

		void OnPhotonCreateRoomFailed ()
		{

			Debug.Log ("Failed to create room");
			PhotonNetwork.Disconnect ();
			SceneManager.LoadScene (1);

		}

		/// <summary>
		/// These set only the static flag. PhotonNetwork.offlineMode is not changed here.
		/// </summary>
		public static void setOfflineModeTrue ()
		{

			offlineMode = true;

		}

		public static void setOfflineModeFalse ()
		{
			offlineMode = false;
		}

}
