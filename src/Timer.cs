/*
 * Whenever it is enabled away from the first save point, it counts 15 seconds down in the attached
 * Text, then hides the timer panel and shows the game-over text. At SavePoint 1 it only hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Timer : MonoBehaviour 
{
	public GameObject timerPanel;
	public GameObject gameOverText;

	private Text text;
	private bool started;
	private float time;

	void Start ()
	{
		text = GetComponent<Text>();
	}

    void OnEnable()
    {
		if (PlayerPrefs.GetInt("SavePoint", 1) == 1)
		{
			timerPanel.SetActive(false);
			return;
		}

		started = true;
		time = 15;
		timerPanel.SetActive(true);
        gameOverText.SetActive(false);
    }
	
	void Update () 
	{
		if (started)
		{
			time -= Time.deltaTime;
			text.text = time.ToString("##") + " ...";

			if (time <= 0)
			{
				started = false;
				time = 0;
				timerPanel.SetActive(false);
				gameOverText.SetActive(true);
			}
		}
	}
}
