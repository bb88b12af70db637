/*
 * Gate for moving on from a level. Three thresholds must all be met before the mega rocket is
 * unlocked and shown: tools collected, a per-level counter stored as Condition_<index>_2, and the
 * level's saved money. A button press reports the first unmet one with a floating message, and
 * enabling the window swaps the locked background for the open one once all three hold.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class NextLevel : MonoBehaviour {

    public int condition1;
    public int condition2;
    public int condition3;
    public string condition1Text;
    public string condition2Text;
    public string condition3Text;
    public GameObject nextLevelWindow;
    public GameObject nextLevelIcon;
    public GameObject megaRocket;
    public GameObject backLocked;
    public GameObject background;
    public GameObject flyingText;
    public GameObject flyingTextText;
    private GameObject flyingTextInst;

    public void NextLevelButtonPressed()
    {
        // Checked in this order, so only the first failing condition's text is shown, even if
        // later ones fail too.
        if (PlayerPrefs.GetInt("Tools") < condition1)
        {
            // The message is written on flyingTextText before the clone is made. The clone is then
            // placed 200 units above this object and its animation played.
            flyingTextText.GetComponent<Text>().text = condition1Text;
            flyingTextInst = Instantiate(flyingText, this.gameObject.transform);
            flyingTextInst.transform.localPosition = new Vector3(0, 200f, 0);
            flyingTextInst.GetComponent<Animation>().Play();
        }
        else if(PlayerPrefs.GetInt("Condition_" + SceneManager.GetActiveScene().buildIndex + "_2") < condition2)
        {
            flyingTextText.GetComponent<Text>().text = condition2Text;
            flyingTextInst = Instantiate(flyingText, this.gameObject.transform);
            flyingTextInst.transform.localPosition = new Vector3(0, 200f, 0);
            flyingTextInst.GetComponent<Animation>().Play();
        }
        else if(PlayerPrefs.GetFloat("Money" + SceneManager.GetActiveScene().buildIndex) < condition3)
        {
            flyingTextText.GetComponent<Text>().text = condition3Text;
            flyingTextInst = Instantiate(flyingText, this.gameObject.transform);
            flyingTextInst.transform.localPosition = new Vector3(0, 200f, 0);
            flyingTextInst.GetComponent<Animation>().Play();
        }
        else
        {
            // When all three are met, the mega rocket is set to level 1, unlocked and shown, and
            // the icon and this window are destroyed.
            megaRocket.GetComponent<RocketController>().rocketLevel = 1;
            megaRocket.GetComponent<RocketController>().rocketUnlocked = true;
            megaRocket.SetActive(true);
            Destroy(nextLevelIcon);
            Destroy(nextLevelWindow);
        }
    }

    private void OnEnable()
    {
        Debug.Log("проверили окно некст левел");
        if (PlayerPrefs.GetFloat("Money" + SceneManager.GetActiveScene().buildIndex) >= condition3)
        {
            if (PlayerPrefs.GetInt("Condition_" + SceneManager.GetActiveScene().buildIndex + "_2") >= condition2)
            {
                if (PlayerPrefs.GetInt("Tools") >= condition1)
                {
                    // Only switches to the unlocked look; nothing here switches back.
                    backLocked.SetActive(false);
                    background.SetActive(true);
                }
            }
        }
    }


}
