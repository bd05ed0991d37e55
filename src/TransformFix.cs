/*
 * Stores the starting rotation in Start and reapplies it every LateUpdate.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransformFix : MonoBehaviour {
	Quaternion rot2;
	Vector3 OGPosition;
    // Use this for initialization
    void Start () {
		rot2 = transform.rotation;
	}
	public void FixTransformFunc(){
		Debug.Log("working");
		transform.rotation = rot2;
	}
	
	void LateUpdate(){
		// LateUpdate runs after Update, so rotation changes made earlier this frame are undone.
		transform.rotation = rot2;
	}
}
