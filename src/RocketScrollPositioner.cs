using UnityEngine;

public class RocketScrollPositioner : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
		// Fixed start x of 1000 in local space, keeping y and z.
		gameObject.transform.localPosition = new Vector3 (1000, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
