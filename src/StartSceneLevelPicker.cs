/*
 * Starts the Facebook SDK and reports an app activation, then loads the scene whose build index is
 * saved under "CurrentScene".
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class StartSceneLevelPicker : MonoBehaviour
{
    void Awake()
    {
        Facebook.Unity.FB.Init();
        // ActivateApp is called now only if the SDK reports itself ready right after Init;
        // otherwise a second Init registers a callback that activates once initialization
        // completes.
        if (Facebook.Unity.FB.IsInitialized)
        {
            Facebook.Unity.FB.ActivateApp();
            Debug.Log("ОТПРАВИЛСЯ ЗАПУСК");
        }
        else
        {
            Facebook.Unity.FB.Init(OnInitComplete);

            void OnInitComplete()
            {
                Facebook.Unity.FB.ActivateApp();
            }
            Debug.Log("ОТПРАВИЛСЯ ЗАПУСК");
        }
    }
    void Start()
    {
        // On the first launch the saved scene defaults to build index 1.
        if (!PlayerPrefs.HasKey("CurrentScene"))
        {
            PlayerPrefs.SetInt("CurrentScene", 1);
        }
        SceneManager.LoadSceneAsync(PlayerPrefs.GetInt("CurrentScene"));
    }

    void Update()
    {
        
    }
}
