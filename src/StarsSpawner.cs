/*
 * Loads the shared star level from PlayerPrefs when the object wakes, and defaults it to 1 and
 * saves it if none is stored.
 */
using UnityEngine;

public class StarsSpawner : MonoBehaviour
{
    public int startPrice;
    public int starMoney;
    public int starLevel;
    void Awake()
    {
        if (PlayerPrefs.HasKey("Stars_level"))
        {
            starLevel = PlayerPrefs.GetInt("Stars_level");
        }
        else
        {
            starLevel = 1;
            PlayerPrefs.SetInt("Stars_level", 1);
        }
    }
}
