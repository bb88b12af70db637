/*
 * Shows the shared tool count as "tools/toolsMax" in two UI texts every frame, and flashes the
 * main text when the count goes up. The static tools value is loaded from PlayerPrefs in Awake,
 * and other code can change it. Update compares it with the last value it saw to detect increases.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToolsCounter : MonoBehaviour
{
    /// <summary>
    /// Static, so every ToolsCounter and any other script read and write one shared count.
    /// </summary>
    public static int tools;
    public int toolsMax;
    public GameObject toolsText;
    public GameObject toolsInWindowText;
    Text toolsTextElement;
    Text toolsInWindowTextElement;

    int thisTools;

    void Awake()
    {
        if (PlayerPrefs.HasKey("Tools"))
        {
            tools = PlayerPrefs.GetInt("Tools");
        }
    }
    void Start()
    {
        toolsTextElement = toolsText.GetComponent<Text>();
        toolsInWindowTextElement = toolsInWindowText.GetComponent<Text>();
        thisTools = tools;
    }

    void Update()
    {
        toolsTextElement.text = tools + "/" + toolsMax;
        toolsInWindowTextElement.text = tools + "/" + toolsMax;

        // thisTools holds the value from the previous frame. If tools goes from 2 to 3, the text
        // turns green and the animation plays once, and the next frame sees 3 = 3 and does not
        // restart it.
        if (tools > thisTools)
        {
            toolsTextElement.color = new Color(0.6f, 1, 0);
            this.gameObject.GetComponent<Animation>().Play();
        }
        thisTools = tools;
        // After the animation finishes, the text goes back to yellow; the color check avoids
        // setting the same color again every frame.
        if (!this.gameObject.GetComponent<Animation>().isPlaying && toolsTextElement.color != new Color(1, 1, 0))
        {
            toolsTextElement.color = new Color(1, 1, 0);
        }
    }
}
