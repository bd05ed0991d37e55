using UnityEngine;

/// <summary>
/// On the car: shows a skin on its SpriteRenderer. playerInt is the skin in play, taken from the saved
/// "character" at start.
/// </summary>
public class CustomizeCharacter2 : MonoBehaviour
{
public SpriteRenderer spriteRend;
public Sprite[] thisSprite;

public static int playerInt;

void Start ()
	{
	playerInt = PlayerPrefs.GetInt("character");
	ChangeCharacter(playerInt);
	}

public void ChangeCharacter(int skinNum)
	{
	spriteRend.sprite = thisSprite[skinNum];
	}
}
