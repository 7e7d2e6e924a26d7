/*
 * Drives the main menu: Play opens skill selection, a skill choice opens level selection, and a
 * sector choice shows the loading screen and loads the game scene 1.2 seconds later. The choices
 * go into the Skill and SavePoint preferences, which HardSkill, the save points and the minimap
 * read in the game scene. Rate and More open store pages built from gameBundle and accName.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour 
{
    public string gameSceneName;
    public string accName;
    public string gameBundle;

    [Space(5)]
    public GameObject menuGui;
    public GameObject menuGuiAm;
    public GameObject selectLevelGui;
    public GameObject loadingGui;
    public GameObject selectSkillGui;

    public void OnBtnPlay()
    {
        Time.timeScale = 1;
        menuGui.SetActive(false);
        menuGuiAm.SetActive(false);
        selectSkillGui.SetActive(true);

        if (AdsManager.Instance)
        {
            AdsManager.Instance.ShowAds(Location.Loading);
        }
    }

    public void OnBtnSkill(int _skill)
    {
        selectSkillGui.SetActive(false);
        selectLevelGui.SetActive(true);
        // Only 0 selects easy; any other argument stores 1, which means hard.
        if (_skill == 0)
        {
            UnityEngine.Analytics.Analytics.CustomEvent("SELECT_EASY_SKILL");
            PlayerPrefs.SetInt("Skill", 0);
        }
        else
        {
            UnityEngine.Analytics.Analytics.CustomEvent("SELECT_HARD_SKILL");
            PlayerPrefs.SetInt("Skill", 1);
        }
    }


    public void OnBtnQuit()
    {
        Application.Quit();
    }

    public void OnBtnMore()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=" + accName);
    }

    public void OnBtnRate()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=" + gameBundle);
    }

    public void OnBtnSector(int lvl)
    {
        selectLevelGui.SetActive(false);
        loadingGui.SetActive(true);
        PlayerPrefs.SetInt("SavePoint", lvl);

        StartCoroutine(LoadSceneWithDelay());
    }

    IEnumerator LoadSceneWithDelay()
    {
        yield return new WaitForSeconds(1.2f);
        SceneManager.LoadScene(gameSceneName);
    }
}
