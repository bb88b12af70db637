/*
 * Keeps each level's balance in the static money array, indexed by build index. It loads the
 * balance from the float preference Money<index> and shows it as formatted text that flashes when
 * the value changes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MoneyCounter : MonoBehaviour {

    public static ulong[] money;
    public ulong startMoney = 0;
    public int levelsCount;
    private Text moneyText;
    private ulong thisMoney;



    void Awake()
    {
        // The array is rebuilt on every Awake, so levelsCount must exceed the active build index
        // or the indexing below throws.
        money = new ulong[levelsCount];
        for (int i = 0; i < money.Length; i++)
        {
            money[i] = 0;
        }
        if (!PlayerPrefs.HasKey("Money" + SceneManager.GetActiveScene().buildIndex))
        {
            PlayerPrefs.SetFloat("Money" + SceneManager.GetActiveScene().buildIndex, startMoney);
        }

        
        money[SceneManager.GetActiveScene().buildIndex] = (ulong)PlayerPrefs.GetFloat("Money" + SceneManager.GetActiveScene().buildIndex);

    }

    void Start () {
        moneyText = gameObject.GetComponent<Text>();
        thisMoney = money[SceneManager.GetActiveScene().buildIndex];
    }
	
	void Update () {
        
            moneyText.text = "$" + MoneyCut.MoneyCutter(money[SceneManager.GetActiveScene().buildIndex]);

        


        // thisMoney holds last frame's value, so green with the animation marks a rise and orange
        // a fall; the check below resets the colour to yellow once the animation stops.
        if (money[SceneManager.GetActiveScene().buildIndex] > thisMoney)
        {
            moneyText.color = new Color(0.6f, 1f, 0f, 1f);
            gameObject.GetComponent<Animation>().Play();
        }
        else if (money[SceneManager.GetActiveScene().buildIndex] < thisMoney)
        {
            moneyText.color = new Color(1f, 0.6f, 0f, 1f);
            gameObject.GetComponent<Animation>().Play();
        }

        thisMoney = money[SceneManager.GetActiveScene().buildIndex];

        if (!gameObject.GetComponent<Animation>().isPlaying && moneyText.color != new Color (1f, 1f, 0f, 1f))
        {
            moneyText.color = new Color(1f, 1f, 0f, 1f);
        }
	}
}
