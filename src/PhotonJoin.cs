using UnityEngine;

/// <summary>
/// Connects the menu to the game server once; MainMenuScript clears isSet to connect again.
/// </summary>
public class PhotonJoin : MonoBehaviour
{
public static bool isSet;
public string gameVersion = "1.0";

void Start ()
	{
	if (!isSet)
		{
		PhotonNetwork.ConnectUsingSettings(gameVersion);
		isSet = true;
		}
	}
}
