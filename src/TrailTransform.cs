/*
 * Moves this object to a Rigidbody2D's position every frame; z becomes 0.
 */
using UnityEngine;
using UnityEngine.UI;

public class TrailTransform : MonoBehaviour {

    public Rigidbody2D followThis;

    void Update () {
        transform.position = followThis.position;
    }
}
