/*
 * When enabled with a stored HighScore below 5, plays the swipe animation and hides the swipe
 * object one second later; otherwise it hides the object at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class DisappearAfter3Seconds : MonoBehaviour
{
public GameObject swipe;
public GameObject left;
public GameObject right;

public Animation swipeAnim;
public Animation leftAnim;
public Animation rightAnim;

 void OnEnable ()
	{
	if(PlayerPrefs.GetInt("HighScore") < 5)
	StartCoroutine("After1Enum");
	else
	swipe.SetActive(false);
	}
	
	IEnumerator After1Enum()
	{
	swipeAnim.Play();
	yield return new WaitForSeconds(1f);
	swipe.SetActive(false);
	}
}
