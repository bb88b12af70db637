/*
 * Drives the tutorial flow each frame from the saved "Tutorial" step (t) and the number of
 * tutorial panels (n). While t < n − 2 the bonus generator is moved away and tools are off. At t =
 * n − 2 bonuses and tools come back, and from t = n − 1 the tools counter, quest and world UI are
 * shown and a one-time completion event goes to Facebook. Only panel t is active, the arrow hides
 * and stars start once t > 0.
 */
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SceneManagement;



public class Tutorial : MonoBehaviour
{
    public GameObject[] tutorials;
    public GameObject starsGenerator;
    public GameObject bonusGenerator;
    public GameObject toolsGenerator;
    public GameObject toolsCounter;
    public GameObject quest;
    public GameObject worlds;

    public GameObject arrow;

    void Start()
    {
        // A quest for a finished level is destroyed at start; the later null checks then skip it.
        if (PlayerPrefs.GetInt("Level_" + SceneManager.GetActiveScene().buildIndex + "_Complete") == 1)
        {
            Destroy(quest.gameObject);
        }
    }
    void Update()
    {
        // With n = 5: steps 0–2 take the inner first branch, step 3 the inner else, and step 4 and
        // above the outer else.
        if (PlayerPrefs.GetInt("Tutorial") < tutorials.Length - 1) //Начался 1 уровень или обучение
        { 
            if (PlayerPrefs.GetInt("Tutorial") < tutorials.Length - 2) // Начался 1 уровень
            {
                // The generator is parked at y = −3000 only while it sits at y = 0, and it is
                // moved back to the origin when y < 0.
                if (bonusGenerator.transform.position.y == 0)
                {
                    bonusGenerator.transform.position = new Vector3(0, -3000, 0);
                }
                if (toolsGenerator.activeSelf == true)
                {
                    toolsGenerator.SetActive(false);
                }
            }
            else
            {
                if (bonusGenerator.transform.position.y < 0)
                {
                    bonusGenerator.transform.position = new Vector3(0, 0, 0);
                }
                if (toolsGenerator.activeSelf == false)
                {
                    toolsGenerator.SetActive(true);
                }
            }

            if (toolsCounter != null && toolsCounter.activeSelf == true) 
            {
                toolsCounter.SetActive(false);
            }
            if (quest != null && quest.activeSelf == true)
            {
                quest.SetActive(false);
            }
            if (worlds != null && worlds.activeSelf == true)
            {
                worlds.SetActive(false);
            }

        }
        else // Конец туториала
        {
            if (bonusGenerator.transform.position.y < 0)
            {
                bonusGenerator.transform.position = new Vector3(0, 0, 0);
            }
            if (toolsGenerator.activeSelf == false)
            {
                toolsGenerator.SetActive(true);
            }
            if (toolsCounter != null && toolsCounter.activeSelf == false)
            {
                toolsCounter.SetActive(true);
            }
            if (quest != null && quest.activeSelf == false)
            {
                quest.SetActive(true);
            }
            if (worlds != null && worlds.activeSelf == false)
            {
                worlds.SetActive(true);
            }

            // Because the flag is saved in PlayerPrefs, the event is logged once across sessions,
            // not once per frame.
            if (PlayerPrefs.GetInt("TutorialCompleteSent") == 0 || !PlayerPrefs.HasKey ("TutorialCompleteSent"))
            {
                LogTutorialCompleteEvent();
                PlayerPrefs.SetInt ("TutorialCompleteSent", 1);
            }
        }
        


        // Step t turns on only tutorials[t]; once t reaches n, every panel is turned off.
        if (PlayerPrefs.GetInt("Tutorial") < tutorials.Length)
        {
            for (int i = 0; i < tutorials.Length; i ++)
            {
                if (tutorials[i] != tutorials[PlayerPrefs.GetInt("Tutorial")])
                {
                    tutorials[i].SetActive(false);
                }
                else
                {
                    tutorials[i].SetActive(true);
                }
            }
        }
        else
        {
            for (int i = 0; i < tutorials.Length; i ++)
            {
                tutorials[i].SetActive(false);
            }
        }

        if (PlayerPrefs.GetInt("Tutorial") > 0)
        {
            if (arrow.activeSelf)
            {
                arrow.SetActive(false);
            }

            if (!starsGenerator.activeSelf)
            {
                starsGenerator.SetActive(true);
            }
        }
        else
        {
            // At step 0 the star generator stays off every frame.
            starsGenerator.SetActive(false);
        }
    }

    public void LogTutorialCompleteEvent()    
	{
        FB.LogAppEvent("TutorialComplete");
	}

}
