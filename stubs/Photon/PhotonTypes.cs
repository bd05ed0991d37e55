// Stand-in for Photon PUN classic 1.x (not rebuilt): its behaviours, views, players, rooms and stream,
// compiled with the game's scripts as Unity compiles PUN's.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Photon
{
	public class MonoBehaviour : UnityEngine.MonoBehaviour
	{
		public PhotonView photonView => GetComponent<PhotonView>();
	}

	public class PunBehaviour : MonoBehaviour { }
}

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object> { }
}

public class PunRPC : Attribute { }

public enum PhotonTargets { All, Others }

public enum DisconnectCause { ExceptionOnConnect, DisconnectByServer }

public class PhotonView : Photon.MonoBehaviour
{
	public int viewID;
	/// <summary>Null for a view of the scene's, which this client controls.</summary>
	public PhotonPlayer owner;
	internal object[] sent;

	/// <summary>
	/// A view with no owner counts as mine in this stub; in PUN, such a scene view is mine only on
	/// the master client.
	/// </summary>
	public bool isMine => owner == null || owner == PhotonNetwork.player;

	public void RPC(string methodName, PhotonTargets target, params object[] parameters)
	{
		// Here All only runs the method locally, and Others only prints a line, or nothing
		// offline. PUN would also send both to the other clients.
		if (target == PhotonTargets.All)
			Run(methodName, parameters);
		else if (!PhotonNetwork.offlineMode)
			Host.Output.WriteLine("rpc " + methodName + " -> " + target + " (" + string.Join(", ", parameters) + ")");
	}

	public void RPC(string methodName, PhotonPlayer targetPlayer, params object[] parameters)
	{
		if (targetPlayer == PhotonNetwork.player)
			Run(methodName, parameters);
		else
			Host.Output.WriteLine("rpc " + methodName + " -> " + targetPlayer.name + " (" + string.Join(", ", parameters) + ")");
	}

	/// <summary>Runs the method (an RPC, or the stream's serializer) on each component of this view's object that has it.</summary>
	internal void Run(string methodName, object[] parameters)
	{
		foreach (var c in gameObject.components.ToArray())
			if (Host.Method(c.GetType(), methodName) != null)
				Host.Call(c, methodName, parameters);
	}
}

public class PhotonPlayer
{
	public string name { get; set; } = "";
	public string userId { get; internal set; }
	public int ID { get; internal set; } = -1;
	public readonly ExitGames.Client.Photon.Hashtable customProperties = new ExitGames.Client.Photon.Hashtable();
	internal int views;

	public void SetCustomProperties(ExitGames.Client.Photon.Hashtable properties)
	{
		foreach (var p in properties)
			customProperties[p.Key] = p.Value;
	}

	public int GetScore() => customProperties.TryGetValue("score", out var s) ? (int)s : 0;

	public void SetScore(int score) => customProperties["score"] = score;
}

public class RoomInfo
{
	internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
	internal int nextActor = 1;
	public string name { get; internal set; }
	public byte maxPlayers { get; internal set; }
	public int playerCount => players.Count;
}

public class Room : RoomInfo { }

public class RoomOptions
{
	public bool IsVisible;
	public byte MaxPlayers;
}

public class TypedLobby
{
	public static readonly TypedLobby Default = new TypedLobby();
}

public class PhotonStream
{
	readonly List<object> data;
	int read;

	public PhotonStream(bool write, object[] incoming)
	{
		isWriting = write;
		data = new List<object>(incoming ?? new object[0]);
	}

	public bool isWriting { get; }

	public void SendNext(object obj) => data.Add(obj);

	public object ReceiveNext() => data[read++];

	internal object[] ToArray() => data.ToArray();
}

public struct PhotonMessageInfo { }

public static class PhotonExtensions
{
	public static PhotonView GetPhotonView(this GameObject go) => go.GetComponent<PhotonView>();
}
