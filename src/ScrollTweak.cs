using UnityEngine;

public class ScrollTweak : MonoBehaviour {

	private Vector3 startPos;

	// Use this for initialization
	void Start () {
		startPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		// Snaps back to the start position whenever x goes past it, so the list cannot scroll
		// beyond it.
		if (transform.position.x > startPos.x)
						transform.position = startPos;
	}
}
