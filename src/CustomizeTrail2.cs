/*
 * Reads the saved "character" index from PlayerPrefs at Start and shows the matching sprite and
 * texture from two parallel arrays.
 */
using UnityEngine;


public class CustomizeTrail2 : MonoBehaviour
{
public SpriteRenderer spriteRend;
public Material mat;
public Sprite[] thisSprite;
public Texture[]  thisTexture;

public static int textureNum;

void Start ()
{
	DisplayNumber();
}

public void DisplayNumber()
{
	textureNum = PlayerPrefs.GetInt("character");
			spriteRend.sprite = thisSprite[textureNum];
			mat.mainTexture = thisTexture[textureNum];
}


}
