using UnityEngine;

public class FlyingMoneyAnimController : MonoBehaviour
{
    private float startYpos;
    // Start is called before the first frame update
    private void Start()
    {
        startYpos = gameObject.transform.position.y;
    }

    // Update is called once per frame
    private void Update()
    {
        // Rises 0.01 and grows 0.02 per frame until 0.3 above its start, about 30 frames.
        if (gameObject.transform.position.y < startYpos + 0.3f)
        {
            gameObject.transform.position += new Vector3(0, 0.01f, 0);
            gameObject.transform.localScale += new Vector3(0.02f, 0.02f, 0);

        }
        else {
            Destroy(this.gameObject);
        }
    }
}
