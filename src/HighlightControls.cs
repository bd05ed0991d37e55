/*
 * Each call to Changed plays the assigned animation.
 */
using UnityEngine;

public class HighlightControls : MonoBehaviour
{
public Animation highlightAnim;

public void Changed()
	{
	highlightAnim.Play();
	}
}
