using UnityEngine;

/// <summary>
/// The gear preview in character select: shows the saved "character" skin.
/// </summary>
public class CustomizeCharacter3 : MonoBehaviour
{
public SpriteRenderer spriteRend;
public Sprite[] thisSprite;

void Start ()
	{
	ChangeCharacter();
	}

public void ChangeCharacter()
	{
	spriteRend.sprite = thisSprite[PlayerPrefs.GetInt("character")];
	}
}
