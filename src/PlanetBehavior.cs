/*
 * Central planet that spins each physics step. When tapped, it launches every unlocked idle
 * rocket, collects money from rockets that have come back broken, and moves the tutorial on from
 * step 1 to 2 or from 4 to 5.
 */
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;
using UnityEngine.SceneManagement;

public class PlanetBehavior : MonoBehaviour {

    public int direction;
    public float rotationSpeed;
    public GameObject[] rockets;
    public GameObject world;
    public GameObject walls;
    public GameObject ufoReward;

    void Start () {
        foreach (GameObject firstRocket in rockets)
        {
            if (firstRocket.GetComponent<RocketController>().rocketLevel == 0)
            {
                firstRocket.SetActive(false);
            }
        }

    }
	
	void FixedUpdate () {

        // direction 0 turns clockwise and 1 counterclockwise by rotationSpeed degrees per step;
        // any other value leaves the planet still.
        if (direction == 0)
        {
            gameObject.transform.eulerAngles += new Vector3 (0, 0, -rotationSpeed);
        }
        else
        {
            if (direction == 1)
            {
                gameObject.transform.eulerAngles += new Vector3(0, 0, rotationSpeed);
            }
        }


    }

    void OnMouseUp()
    {
        gameObject.GetComponent<Animation>().Play();
        foreach (GameObject rocket in rockets)
        {

            if (rocket.GetComponent<RocketController>().rocketUnlocked && !rocket.GetComponent<RocketController>().rocketActivated && !rocket.GetComponent<RocketController>().rocketBroken)
            {
                // Launching moves the rocket out from under the planet into world, so it stops
                // turning with it, and logs a Flights event.
                rocket.transform.parent = world.transform;
                rocket.GetComponent<RocketController>().rocketActivated = true;
                LogFlightsEvent(SceneManager.GetActiveScene().buildIndex, rocket.name, 1);
            }
            // Launching sets rocketActivated first, so a rocket launched just above never reaches
            // this branch in the same tap. Only a landed, broken rocket is fixed here, which pays
            // out its money.
            if (rocket.GetComponent<RocketController>().rocketUnlocked && !rocket.GetComponent<RocketController>().rocketActivated && rocket.GetComponent<RocketController>().rocketBroken)
            {
                rocket.GetComponent<RocketController>().rocket.gameObject.GetComponent<RocketBehavior>().FixRocket();
            }
        }

        if(PlayerPrefs.GetInt("Tutorial") == 1)
        {
            PlayerPrefs.SetInt("Tutorial", 2);
        }
        if(PlayerPrefs.GetInt("Tutorial") == 4)
        {
            PlayerPrefs.SetInt("Tutorial", 5);
        }

    }

    public void LogFlightsEvent(int levelNumber, string rocketID, double valToSum)
    {
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;
        parameters["RocketID"] = rocketID;
        // valToSum is sent as the event's numeric value, alongside the level and the rocket name.
        Facebook.Unity.FB.LogAppEvent("Flights", (float)valToSum, parameters);
    }

}
