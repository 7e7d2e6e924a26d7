/*
 * Handles the in-game menu buttons and the Escape key. Every button that resumes play or leaves
 * the scene first sets Time.timeScale back to 1, because the near-zero scale from pausing or
 * finishing is global and would carry into the loaded scene. New game and main menu also reset the
 * SavePoint preference to 1 and the saved car positions. Continue with ads reloads the scene but
 * keeps SavePoint, so the player restarts at the last save point reached.
 */
using UnityEngine;

public class GameMenu : MonoBehaviour
{
    public string mainMenuSceneName;
    public GameObject pauseGui;

    public void OnBtnNewGame()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("SavePoint", 1);
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.MissionEnd);
        }
        Reset();
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnBtnContinueWithAds()
    {
        Time.timeScale = 1;
        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.MissionEnd);
        }
        Application.LoadLevel(Application.loadedLevel);
    }

    public void OnBtnMainMenu()
    {
        Time.timeScale = 1;
        PlayerPrefs.SetInt("SavePoint", 1);
        Reset();
        Application.LoadLevel(mainMenuSceneName);
    }

    public void OnBtnContinue()
    {
        Time.timeScale = 1;
        pauseGui.SetActive(false);
    }

    public void OnBtnPause()
    {
        // Not zero, but still under the 0.1 threshold that Update reads as frozen.
        Time.timeScale = 0.000000001f;
        pauseGui.SetActive(true);
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape toggles between pause and resume; play frozen without the pause screen (the
            // mission is complete) stays frozen.
            if (pauseGui.activeSelf)
            {
                OnBtnContinue();
            }
            else if (Time.timeScale >= 0.1f)
            {
                OnBtnPause();
            }
        }
    }

    void Reset()
    {
        // FindObjectsOfType returns only active objects, so a car on an inactive object keeps its
        // saved position.
        var cars = FindObjectsOfType<SaveCarPosition>();
        foreach (var c in cars)
        {
            c.Reset();
        }
    }
}
