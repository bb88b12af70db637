/*
 * Runs an endless coroutine that, whenever some spawn point is free, picks a random free point,
 * parents a random bonus prefab there at local origin and marks the point activated. The wait
 * between passes grows with the number of points already activated.
 */
using System.Collections;
using UnityEngine;

public class BonusSpawner : MonoBehaviour
{
    public int secondsToSpawn;

    public GameObject[] bonuses;
    public GameObject[] spawnPoints;

    
    private int randomBonus;
    private int randomPoint;

    private static int secondsModifier;

    private GameObject bonusInst;

    void Start()
    {
        StartCoroutine(BonusGenerator());
    }

    void Update()
    {
        
    }

    private IEnumerator BonusGenerator()
    {
        while (true)
        {
            secondsModifier = 0;

            for (int i = 0; i < spawnPoints.Length; i++)
            {
                if (spawnPoints[i].GetComponent<BonusPoint>().pointActivated)
                    secondsModifier++;
            }
            randomBonus = UnityEngine.Random.Range(0, bonuses.Length);
            
            if (secondsModifier < spawnPoints.Length)
            {

                do
                {
                    randomPoint = UnityEngine.Random.Range(0, spawnPoints.Length);

                } while (spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated);

                bonusInst = Instantiate(bonuses[randomBonus], (spawnPoints[randomPoint].transform));
                spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated = true;
                bonusInst.transform.localPosition = new Vector3(0, 0, 0);
            }


            // Uses the count taken before this pass's spawn: with secondsToSpawn 5 and 2 points
            // active, the next pass comes after 15 seconds.
            yield return new WaitForSeconds(secondsToSpawn * (secondsModifier + 1));
        }
    }
}
