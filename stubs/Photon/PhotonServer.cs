// Stand-in for the game server's side (not rebuilt): a small public API for the start and the tests to play
// the other players. It holds the rooms, takes the server down or up, and delivers remote players' joins,
// leaves, scores, RPCs and car states.
using System.Collections.Generic;
using UnityEngine;

public static class PhotonServer
{
	internal static readonly List<Room> rooms = new List<Room>();
	internal static bool up = true;

	/// <summary>Forgets rooms and connection; the server is up.</summary>
	public static void Reset()
	{
		rooms.Clear();
		up = true;
		PhotonNetwork.offlineMode = false;
		PhotonNetwork.Disconnect();
		PhotonNetwork.later.Clear();
		PhotonNetwork.player = new PhotonPlayer();
	}

	/// <summary>Down loses a live connection; up lets the next connect through.</summary>
	public static void SetUp(bool isUp)
	{
		up = isUp;
		if (!isUp)
			PhotonNetwork.Lost();
	}

	/// <summary>A room another player holds.</summary>
	public static void HoldRoom(string roomName, string playerName, int score)
	{
		var held = new Room { name = roomName, maxPlayers = 20 };
		rooms.Add(held);
		held.players.Add(NewPlayer(held, playerName, score));
	}

	/// <summary>The room is full: it is listed, but a random join cannot enter it.</summary>
	public static void Fill(string roomName)
	{
		var full = rooms.Find(r => r.name == roomName);
		full.maxPlayers = (byte)full.playerCount;
	}

	/// <summary>A remote player joins our room: their car and trail are spawned here, owned by them.</summary>
	public static void Join(string playerName, int score)
	{
		var room = PhotonNetwork.room;
		var p = NewPlayer(room, playerName, score);
		room.players.Add(p);
		SpawnCar(p);
		PhotonNetwork.Callback("OnPhotonPlayerConnected", p);
	}

	/// <summary>A remote player leaves our room: their objects go with them.</summary>
	public static void Leave(string playerName)
	{
		var p = Find(playerName);
		PhotonNetwork.room.players.Remove(p);
		foreach (var mb in Host.Behaviours())
			if (mb is PhotonView view && view.owner == p)
				Object.Destroy(view.gameObject);
		PhotonNetwork.Callback("OnPhotonPlayerDisconnected", p);
	}

	public static void SetScore(string playerName, int score) => Find(playerName).SetScore(score);

	/// <summary>A remote RPC arrives on the view.</summary>
	public static void Rpc(int viewId, string method, params object[] args) => View(viewId).Run(method, args);

	/// <summary>A remote car's state arrives: its view's OnPhotonSerializeView reads the values.</summary>
	public static void State(int viewId, params object[] values)
	{
		View(viewId).Run("OnPhotonSerializeView", new object[] { new PhotonStream(false, values), new PhotonMessageInfo() });
	}

	/// <summary>What the local view last wrote to its stream.</summary>
	public static object[] Sent(int viewId) => View(viewId).sent;

	public static PhotonView View(int viewId)
	{
		foreach (var mb in Host.Behaviours())
			if (mb is PhotonView view && view.viewID == viewId)
				return view;
		return null;
	}

	internal static void SpawnCar(PhotonPlayer p)
	{
		PhotonNetwork.Spawn("PlayerCar", new Vector3(), Quaternion.identity, p);
		PhotonNetwork.Spawn("Trail", new Vector3(), Quaternion.identity, p);
	}

	static PhotonPlayer NewPlayer(Room room, string playerName, int score)
	{
		var p = new PhotonPlayer { name = playerName, ID = room.nextActor++, userId = playerName };
		p.SetScore(score);
		return p;
	}

	static PhotonPlayer Find(string playerName) => System.Array.Find(PhotonNetwork.playerList, p => p.name == playerName) ?? throw new System.ArgumentException("no player " + playerName);
}
