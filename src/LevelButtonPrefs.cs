/*
 * Level-select button that loads its level when unlocked and shows a fade overlay otherwise; a
 * level counts as unlocked when levelNumber is 1 or at most the saved LevelsUnlocked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;



public class LevelButtonPrefs : MonoBehaviour {

    public int levelNumber;
    public GameObject fade;
    public GameObject quest;

    public void UpdateLevelButton()
    {
        if (levelNumber != SceneManager.GetActiveScene().buildIndex && (levelNumber <= PlayerPrefs.GetInt("LevelsUnlocked") || levelNumber == 1)) {
            if (levelNumber != SceneManager.GetActiveScene().buildIndex) {
                SceneManager.LoadSceneAsync(levelNumber);
            }
        }
        else if (quest != null)
        {
            quest.gameObject.SetActive(true);
        }
    }

    void OnEnable()
    {
        if (levelNumber <= PlayerPrefs.GetInt("LevelsUnlocked") || levelNumber == 1)
        {
            fade.SetActive(false);
        }
        else
        {
            fade.SetActive(true);
        }
    }

}
