/*
 * At Start, stores the scene object named "playerCar 1(Clone)", or null if none is found.
 */
using UnityEngine;

public class MainCanvasScript : MonoBehaviour
{
public GameObject thisGameObject;

void Start ()
	{
	thisGameObject = GameObject.Find("playerCar 1(Clone)");
	}
}
