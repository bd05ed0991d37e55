// Stand-in for PUN classic's PhotonNetwork and for the game server (not rebuilt): the server runs in this
// process with no sockets. Callbacks go by name to every active behaviour on the frame step after the call.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class PhotonNetwork
{
	internal static readonly List<Action> later = new List<Action>();
	static bool offline;

	static PhotonNetwork()
	{
		Host.FrameStart += Tick;
	}

	public static ConnectionState connectionState { get; private set; }
	public static bool connected => connectionState == ConnectionState.Connected;
	public static PhotonPlayer player { get; internal set; } = new PhotonPlayer();
	public static Room room { get; private set; }
	public static bool autoCleanUpPlayerObjects { get; set; } = true;
	/// <summary>The server's clock, in seconds.</summary>
	public static double time => Host.Time;
	public static PhotonPlayer[] playerList => room != null ? room.players.ToArray() : new[] { player };

	public static bool offlineMode
	{
		get => offline;
		set {
			if (value == offline)
				return;
			offline = value;
			room = null;
			connectionState = value ? ConnectionState.Connected : ConnectionState.Disconnected;
			if (value)
				Callback("OnConnectedToMaster");
		}
	}

	public static bool ConnectUsingSettings(string gameVersion)
	{
		offline = false;
		room = null;
		connectionState = ConnectionState.Connecting;
		later.Add(() => {
			if (PhotonServer.up) {
				connectionState = ConnectionState.Connected;
				player.userId = Guid.NewGuid().ToString();
				Host.Broadcast("OnConnectedToMaster");
			} else {
				connectionState = ConnectionState.Disconnected;
				Host.Broadcast("OnFailedToConnectToPhoton", DisconnectCause.ExceptionOnConnect);
			}
		});
		return true;
	}

	public static bool JoinLobby()
	{
		if (connected)
			Callback("OnJoinedLobby");
		return connected;
	}

	public static RoomInfo[] GetRoomList() => offline ? new RoomInfo[0] : PhotonServer.rooms.ToArray();

	public static bool JoinRandomRoom()
	{
		var open = offline ? null : PhotonServer.rooms.Find(r => r.playerCount < r.maxPlayers);
		if (open == null)
			Callback("OnPhotonRandomJoinFailed");
		else
			Enter(open);
		return connected;
	}

	public static bool CreateRoom(string roomName, RoomOptions roomOptions, TypedLobby typedLobby)
	{
		if (!offline && PhotonServer.rooms.Exists(r => r.name == roomName)) {
			Callback("OnPhotonCreateRoomFailed");
			return false;
		}
		var created = new Room { name = roomName, maxPlayers = roomOptions.MaxPlayers };
		if (!offline)
			PhotonServer.rooms.Add(created);
		Callback("OnCreatedRoom");
		Enter(created);
		return true;
	}

	/// <summary>Joins the room; the players already in it have their car and trail spawned here.</summary>
	static void Enter(Room joined)
	{
		player.ID = joined.nextActor++;
		player.views = 0;
		joined.players.Add(player);
		room = joined;
		later.Add(() => {
			foreach (var p in joined.players.ToArray())
				if (p != player)
					PhotonServer.SpawnCar(p);
			Host.Broadcast("OnJoinedRoom");
		});
	}

	public static GameObject Instantiate(string prefabName, Vector3 position, Quaternion rotation, byte group)
	{
		return Spawn(prefabName, position, rotation, player);
	}

	/// <summary>Builds the Resources prefab, its view owned by owner and numbered actor x 1000 + n, before Awake.</summary>
	internal static GameObject Spawn(string prefabName, Vector3 position, Quaternion rotation, PhotonPlayer owner)
	{
		return Host.Instantiate((GameObject)Resources.Load(prefabName), position, rotation, go => {
			var view = go.GetComponent<PhotonView>();
			view.owner = owner;
			view.viewID = owner.ID * 1000 + ++owner.views;
		});
	}

	public static void Disconnect()
	{
		if (!connected)
			return;
		Leave();
		connectionState = ConnectionState.Disconnected;
		Host.Broadcast("OnDisconnectedFromPhoton");
	}

	public static bool LeaveRoom()
	{
		if (room == null)
			return false;
		Leave();
		Callback("OnLeftRoom");
		return true;
	}

	static void Leave()
	{
		room?.players.Remove(player);
		if (room != null && room.playerCount == 0)
			PhotonServer.rooms.Remove(room);
		room = null;
	}

	/// <summary>No RPC is buffered here, so there is none to remove.</summary>
	public static void RemoveRPCs(PhotonView targetPhotonView) { }

	public static void RemoveRPCs(PhotonPlayer targetPlayer) { }

	internal static void Callback(string name, params object[] args)
	{
		later.Add(() => Host.Broadcast(name, args));
	}

	/// <summary>The server lost us: the connection fails and drops on the next step.</summary>
	internal static void Lost()
	{
		if (!connected || offline)
			return;
		Leave();
		connectionState = ConnectionState.Disconnected;
		Callback("OnConnectionFail", DisconnectCause.DisconnectByServer);
		Callback("OnDisconnectedFromPhoton");
	}

	static void Tick()
	{
		var now = later.ToArray();
		later.Clear();
		foreach (var a in now)
			a();
		if (room == null || Host.frame % 5 != 0)
			return;
		foreach (var mb in Host.Behaviours())
			if (mb is PhotonView view && view.isMine && view.gameObject.activeSelf) {
				var stream = new PhotonStream(true, null);
				view.Run("OnPhotonSerializeView", new object[] { stream, new PhotonMessageInfo() });
				view.sent = stream.ToArray();
			}
	}
}
