using UnityEngine;

/// <summary>
/// Carries no behaviour yet; both Unity callbacks are empty.
/// </summary>
public class RocketBrockenIconBehavior:MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
