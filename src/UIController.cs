using UnityEngine;

/// <summary>
/// The player's name entry. canUseName is set while the name is being typed, and play taps wait
/// until it is saved as "Player Name".
/// </summary>
public class UIController : MonoBehaviour
{
public static bool canUseName;

public void EditName()
	{
	canUseName = true;
	}

public void SetName(string playerName)
	{
	PlayerPrefs.SetString("Player Name", playerName);
	canUseName = false;
	}
}
