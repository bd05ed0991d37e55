using UnityEngine;

/// <summary>
/// On the car: the power-up glow, coloured by skin, or by the colour a boost sends.
/// </summary>
public class CustomizePowerUpColor : MonoBehaviour
{
public SpriteRenderer thisRenderer;
public Color[] skinColor;

void Start ()
	{
	ChangeCharacter();
	}

public void ChangeCharacter()
	{
	thisRenderer.color = skinColor[CharacterSelectScript.skinNumber];
	}

public void ChangeCharacterColor(Color c)
	{
	thisRenderer.color = c;
	}
}
