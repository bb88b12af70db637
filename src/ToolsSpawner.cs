/*
 * Places a tool prefab on a randomly chosen free spawn point. A point counts as free while its
 * BonusPoint.pointActivated is false, and it is marked taken once a tool is placed there.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ToolsSpawner : MonoBehaviour
{
    public GameObject toolPref;
    GameObject toolInst;
    public GameObject[] spawnPoints;
    int randomPoint;
    int pointsAvailable;

    public void SpawnTheTool()
    {
        // Counting the free points first makes sure the retry loop below only runs when it can
        // end.
        pointsAvailable = 0;
        for (int i = 0; i < spawnPoints.Length; i++)
        {
            if (spawnPoints[i].GetComponent<BonusPoint>().pointActivated == false)
            {
                pointsAvailable += 1;
            }
        }
        // With no free points the call does nothing.
        if (pointsAvailable > 0)
        {
            do
            {
                // The int Range excludes its max, so this is a point index.
                randomPoint = Random.Range(0, spawnPoints.Length);
            } while (spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated != false);

            // The tool is parented to the point and its local position is set to zero, so it sits
            // exactly on the point.
            toolInst = Instantiate(toolPref, spawnPoints[randomPoint].transform);
            spawnPoints[randomPoint].GetComponent<BonusPoint>().pointActivated = true;
            toolInst.transform.localPosition = new Vector3(0, 0, 0);
        }
    }
}
