/*
 * Every timeToSpawn seconds, spawns a UFO at one of two points chosen at random.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

public class UfoSpawner : MonoBehaviour
{
    public GameObject spawnPoint1;
    public GameObject spawnPoint2;
    public GameObject ufoPref;

    public int timeToSpawn;

    float randomPoint;
    GameObject curPoint;
    GameObject ufoInst;

    void Start()
    {
        StartCoroutine(UfoDelay());
    }

    void Update()
    {
    }

    IEnumerator UfoDelay()
    {
        while (true)
        {
            yield return new WaitForSeconds (timeToSpawn);
            // A roll above 5 out of [0, 10) picks spawnPoint1, so each point is chosen about half
            // the time.
            randomPoint = UnityEngine.Random.Range(0f, 10f);
            if(randomPoint > 5) 
            { 
                curPoint = spawnPoint1; 
            }
            else 
            { 
                curPoint = spawnPoint2; 
            }

            ufoInst = Instantiate(ufoPref, curPoint.transform);
            ufoInst.transform.localPosition = new Vector3(0,0,0);
            // Only UFOs from spawnPoint1 get leftPoint set to true; the others keep the prefab's
            // value.
            if (curPoint == spawnPoint1) 
            { 
                ufoInst.GetComponent<UfoBehavior>().leftPoint = true; 
            }
        }
    }
}
