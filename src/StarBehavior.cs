/*
 * Places a collectible star at a random offset from its start and spins it to a random angle, then
 * replays its animation every few seconds. When an object tagged "Rocket" touches it, the star
 * credits the current scene's money counter from the parent StarsSpawner's starMoney and
 * starLevel, shows a floating "+$" label, and hides itself. After secondToRespawn seconds it
 * reappears near where it was.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class StarBehavior : MonoBehaviour
{
    public GameObject flyingMoney;
    GameObject flyingMoneyInst;
    public int secondToRespawn;
    public float deltaSpawn;
    float randomSpawnX;
    float randomSpawnY;
    float randomTimeAnim;

    void Start()
    {
        // The offset is drawn per axis within ±deltaSpawn of the current position. With x = 2 and
        // deltaSpawn = 0.5, x lands in [1.5, 2.5].
        randomSpawnX = Random.Range(this.gameObject.transform.position.x - deltaSpawn, this.gameObject.transform.position.x + deltaSpawn);
        randomSpawnY = Random.Range(this.gameObject.transform.position.y - deltaSpawn, this.gameObject.transform.position.y + deltaSpawn);
        this.gameObject.transform.position = new Vector3(randomSpawnX, randomSpawnY, this.gameObject.transform.position.z);

        this.gameObject.transform.eulerAngles = new Vector3(this.transform.eulerAngles.x, this.transform.eulerAngles.y, Random.Range(0f, 360f));

        StartCoroutine(starAnimDelay());
    }
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Rocket")
        {
            // The star must be a child of an object with a StarsSpawner, because level and reward
            // are read from there.
            StarsSpawner parentObject = this.gameObject.transform.parent.GetComponent<StarsSpawner>();
            // With integer division this branch covers levels 0 to 9, which pay starMoney ×
            // starLevel.
            if (parentObject.starLevel / 10 == 0)
            {
                MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] += (ulong)(parentObject.starMoney * parentObject.starLevel);
                flyingMoneyInst = Instantiate(flyingMoney, this.gameObject.transform);
                flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
                flyingMoneyInst.GetComponent<TextMesh>().text = "+$" + MoneyCut.MoneyCutter((ulong)(parentObject.starMoney * parentObject.starLevel));
                flyingMoneyInst.GetComponent<TextMesh>().characterSize = 0.08f;
            }
            else
            {
                // From level 10 up, the reward gains a factor of (starLevel / 10) × 5. For
                // example, starMoney 3 at level 12 gives 3 × 12 × 5 = 180, and at level 25 gives 3
                // × 25 × 10 = 750.
                MoneyCounter.money[SceneManager.GetActiveScene().buildIndex] += (ulong)(parentObject.starMoney * parentObject.starLevel * (parentObject.starLevel / 10 * 5));
                flyingMoneyInst = Instantiate(flyingMoney, this.gameObject.transform);
                flyingMoneyInst.transform.eulerAngles = new Vector3(0, 0, 0);
                flyingMoneyInst.GetComponent<TextMesh>().text = "+$" + MoneyCut.MoneyCutter((ulong)(parentObject.starMoney * parentObject.starLevel * (parentObject.starLevel / 10 * 5)));
                flyingMoneyInst.GetComponent<TextMesh>().characterSize = 0.08f;
            }
            // Saves the balance under "Money" plus the build index, so each scene keeps its own
            // total.
            PlayerPrefs.SetFloat("Money" + SceneManager.GetActiveScene().buildIndex, MoneyCounter.money[SceneManager.GetActiveScene().buildIndex]);

            // Hiding the sprite and disabling the collider stops another collection until
            // StarDelay turns them back on.
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            this.gameObject.GetComponent<BoxCollider2D>().enabled = false;

            StartCoroutine(StarDelay());
        }
    }
    IEnumerator StarDelay()
    {
        yield return new WaitForSeconds(secondToRespawn);

        // The new position is offset from the current position, not the original one, so repeated
        // respawns can move the star step by step.
        randomSpawnX = Random.Range(this.gameObject.transform.position.x - deltaSpawn, this.gameObject.transform.position.x + deltaSpawn);
        randomSpawnY = Random.Range(this.gameObject.transform.position.y - deltaSpawn, this.gameObject.transform.position.y + deltaSpawn);
        this.gameObject.transform.position = new Vector3(randomSpawnX, randomSpawnY, this.gameObject.transform.position.z);

        this.gameObject.GetComponent<SpriteRenderer>().enabled = true;
        this.gameObject.GetComponent<BoxCollider2D>().enabled = true;
    }
    IEnumerator starAnimDelay()
    {
        while (true)
        {
            // Each loop waits a fresh random 3–7 seconds after starting the animation.
            randomTimeAnim = Random.Range(3f, 7f);
            this.gameObject.GetComponent<Animation>().Play();

            yield return new WaitForSeconds(randomTimeAnim);
        }

    }
}
