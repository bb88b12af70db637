/*
 * An empty component with no-op Start and Update.
 */
using UnityEngine;

public class ToolsBehavior : MonoBehaviour
{
    
    void Start()
    {
        
    }

    void Update()
    {

    }
}
