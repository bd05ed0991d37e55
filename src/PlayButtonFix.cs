/*
 * Two seconds after Start, activates the minimap camera object and plays the leaderboard fade
 * animation.
 */
using UnityEngine;
using System.Collections;

public class PlayButtonFix : MonoBehaviour
{
public GameObject minimapCam;
public Animation leaderboardFadeAnim;
void Start ()
	{
	StartCoroutine("startDelay");
	}
	
	IEnumerator startDelay()
	{
	yield return new WaitForSeconds(2f);
	minimapCam.SetActive(true);
	leaderboardFadeAnim.Play();
	}
}
