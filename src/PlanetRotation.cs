using UnityEngine;

/// <summary>
/// Carries no behaviour yet; Start and Update are empty.
/// </summary>
public class PlanetRotation : MonoBehaviour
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
