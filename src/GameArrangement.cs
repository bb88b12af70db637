using UnityEngine;
using Facebook.Unity;
using UnityEngine.SceneManagement;
public class GameArrangement : MonoBehaviour
{
    private void Awake()
    {
        // Records this scene's build index each time the scene loads.
        PlayerPrefs.SetInt("CurrentScene", SceneManager.GetActiveScene().buildIndex);
    }

    private void OnApplicationPause(bool pauseStatus)
    {
        // Check the pauseStatus to see if we are in the foreground
        // or background
        if (!pauseStatus)
        {
            //app resume
            if (FB.IsInitialized)
            {
                FB.ActivateApp();
            }
            else
            {
                //Handle FB.Init
                FB.Init(() =>
                {
                    // Init completes asynchronously, so activation is reported only from its
                    // callback.
                    FB.ActivateApp();
                });
            }
        }
    }
}
