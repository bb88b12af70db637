using UnityEngine;

public class FlyingNextLevelText : MonoBehaviour
{
    // Update is called once per frame
    private void Update()
    {
        // Removed on the first frame with no clip playing.
        if (!gameObject.GetComponent<Animation>().isPlaying)
        {
            Destroy(this.gameObject);
        }
    }
}
