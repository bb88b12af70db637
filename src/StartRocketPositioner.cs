/*
 * An empty component with no-op Start and Update.
 */
using UnityEngine;

public class StartRocketPositioner : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
