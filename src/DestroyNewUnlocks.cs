/*
 * Keeps the static clicked flag true for 2.5 seconds after this object wakes, then clears it and
 * destroys the object.
 */
using UnityEngine;
using System.Collections;

public class DestroyNewUnlocks : MonoBehaviour
{

public static bool clicked = false;
 
void Awake ()
	{
	StartCoroutine(ThisEnum());
	}

IEnumerator ThisEnum()
		{
		clicked = true;
		yield return new WaitForSeconds(2.5f);
		clicked = false;
		Destroy(this.gameObject);
		}
}
