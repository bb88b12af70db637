/*
 * Fills bonus spawn points when the scene starts, scaling the count by how long the player was
 * away, then keeps refilling free points with a growing delay. Start reads a quit timestamp stored
 * in PlayerPrefs under a key for the active scene's build index. With no timestamp, or an absence
 * of maxHours or more, every point is filled; otherwise a proportional share is filled. Each spawn
 * picks a point whose BonusPoint is not activated, parents a prefab there at local origin and
 * marks the point activated. BonusSpawner then loops forever, adding one to the delay multiplier
 * per spawn and capping long waits at 30 seconds.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BonusGenerator : MonoBehaviour
{
    public int secondsToSpawn;

    public GameObject[] bonuses;
    public GameObject[] spawnPoints;

    private int randomBonus;
    private int randomPoint;

    private static int secondsModifier;

    private GameObject bonusInst;
    private int secondsToSpawnModifier;
    public TimeSpan ts;
    public int maxHours;
    private int bonusesToSpawn;

    void Start()
    {
        if (PlayerPrefs.HasKey("QuitTime" + SceneManager.GetActiveScene().buildIndex))
        {
            ts = DateTime.Now - DateTime.Parse(PlayerPrefs.GetString("QuitTime" + SceneManager.GetActiveScene().buildIndex));
            // ts.Hours is only the hour part (0 to 23), so whole days are checked separately: one
            // day and one hour away fills every point.
            if (ts.Hours >= maxHours  ||  ts.Days > 0)
            {
                bonusesToSpawn = spawnPoints.Length;
            }
            else if (ts.Hours < maxHours)
            {
                // Hours, minutes and seconds are counted. Example: maxHours 2, 30 minutes
                // away, 10 points gives 1800/7200*10 = 2.5, truncated to 2.
                bonusesToSpawn = (int)((float)(ts.Hours * 3600 + ts.Minutes * 60 + ts.Seconds)/(maxHours*3600)*spawnPoints.Length);
            }
        }
        else
            bonusesToSpawn = spawnPoints.Length;

        for (int i = 0; i < bonusesToSpawn; i++)
        {
            do
            {
                randomPoint = UnityEngine.Random.Range(0, spawnPoints.Length);

            } while (spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated);

            // Without a saved quit time, the first fill uses only the first prefab in bonuses.
            if (PlayerPrefs.HasKey("QuitTime" + SceneManager.GetActiveScene().buildIndex))
                randomBonus = UnityEngine.Random.Range(0, bonuses.Length);
            else
                randomBonus = 0;

            bonusInst = Instantiate(bonuses[randomBonus], (spawnPoints[randomPoint].transform));
            spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated = true;
            bonusInst.transform.localPosition = new Vector3(0, 0, 0);
        }

        // Multiplier for the periodic delay; it starts at 1 and grows by one with each timed
        // spawn.
        secondsToSpawnModifier = 1;

        StartCoroutine(BonusSpawner());
    }

    private IEnumerator BonusSpawner()
    {
        while (true)
        {
            // Counts activated points afresh on each pass; when all are active, nothing spawns and
            // the multiplier stays the same.
            secondsModifier = 0;

            for (int i = 0; i < spawnPoints.Length; i++)
            {
                if (spawnPoints[i].GetComponent<BonusPoint>().pointActivated)
                    secondsModifier++;
            }

            if (secondsModifier < spawnPoints.Length)
            {
                do
                {
                    randomPoint = UnityEngine.Random.Range(0, spawnPoints.Length);

                } while (spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated);

                randomBonus = UnityEngine.Random.Range(0, bonuses.Length);

                bonusInst = Instantiate(bonuses[randomBonus], (spawnPoints[randomPoint].transform));
                spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated = true;
                bonusInst.transform.localPosition = new Vector3(0, 0, 0);

                secondsToSpawnModifier++;
            }

            // Example: secondsToSpawn 10 with multiplier 4 waits 40 seconds; at multiplier 6 the
            // product reaches 60, so the wait drops to a flat 30.
            if (secondsToSpawn * secondsToSpawnModifier < 60)
            {
                Debug.Log("секунды до спавна " + secondsToSpawn * secondsToSpawnModifier);
                yield return new WaitForSeconds(secondsToSpawn * secondsToSpawnModifier);
            }
            else
            {
                Debug.Log("секунды до спавна 30");
                yield return new WaitForSeconds(30f);
            }
        }  
    }
}
