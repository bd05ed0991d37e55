using UnityEngine;

/// <summary>
/// The character-select screen. Skins 1 to 5 are the rewards saved as "Unlock1" to "Unlock5" and stay
/// locked until their key is 1; every other skin is free. canPlay tells whether the skin picked may be
/// kept.
/// </summary>
public class CharacterSelectScript : MonoBehaviour
{
public static bool canPlay;
public static int skinNumber;

void Start ()
	{
	skinNumber = PlayerPrefs.GetInt("character");
	canPlay = true;
	}

public void SelectSkin(int skinNum)
	{
	skinNumber = skinNum;
	canPlay = skinNum < 1 || skinNum > 5 || PlayerPrefs.GetInt("Unlock" + skinNum) == 1;
	}
}
