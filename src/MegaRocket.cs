/*
 * Level-finishing rocket that removes itself when saved progress already passes this scene; on
 * reaching a wall it logs the event, saves progress and loads the next scene by build index.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MegaRocket : MonoBehaviour {

    void Start()
    {
        // Strictly greater: on scene 2 with LevelsUnlocked 2 the rocket stays, and with 3 it is
        // removed.
        if (PlayerPrefs.GetInt("LevelsUnlocked") > SceneManager.GetActiveScene().buildIndex)
        {
            Destroy(this.gameObject);
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Wall")
        {
            LogLevelAchievedEvent(SceneManager.GetActiveScene().buildIndex + 1);
            PlayerPrefs.SetInt("Level_" + SceneManager.GetActiveScene().buildIndex + "_Complete", 1);
            PlayerPrefs.SetInt("LevelsUnlocked", SceneManager.GetActiveScene().buildIndex + 1);
            SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().buildIndex + 1);
        }
    }

    public void LogLevelAchievedEvent(int levelNumber)
    {
        var parameters = new Dictionary<string, object>();
        parameters["LevelNumber"] = levelNumber;
        Facebook.Unity.FB.LogAppEvent("LevelAchieved", logParameters: parameters);
    }
}
