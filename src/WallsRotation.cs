using UnityEngine;

public class WallsRotation : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Turns 0.5 degrees per frame, not per second, so the spin speed follows the frame rate.
        gameObject.transform.eulerAngles += new Vector3(0f, 0f, -0.5f);
	}
}
