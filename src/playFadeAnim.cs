using UnityEngine;
using UnityEngine.UI;

public class playFadeAnim : MonoBehaviour {

    public Animation leaderboardFadeAnim;

    // Use this for initialization
    void Start () {
        // Start runs once per component, so the fade plays on first activation and not on
        // re-enable.
        leaderboardFadeAnim.Play();
	}
	
	// Update is called once per frame
	void Update () {
	}
}
