/*
 * Plays the object's Animation once at Start, then a coroutine replays it forever at random waits
 * of 1.5 to 3 seconds.
 */
using UnityEngine;

public class BonusFlowController : MonoBehaviour
{
    private void Start()
    {
        gameObject.GetComponent<Animation>().Play();
        StartCoroutine(animationPlay());

    }
    System.Collections.IEnumerator animationPlay()
    {
        while (true)
        {

            yield return new WaitForSeconds(Random.Range(1.5f,3));
            gameObject.GetComponent<Animation>().Play();
        }

    }
}
