/*
 * Holds the game's progress flags plus the Message and EventButton used by trigger scripts,
 * reached through the static instance set in Awake. Each frame, Update checks for the win state.
 * The win state is reached once the last-sector counter equals the length of numberOfEnemies and
 * the map is held. It then nearly stops time, shows the completion screen, sends an analytics
 * event by difficulty and calls AdsManager when one exists, all just once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class EventManager : MonoBehaviour {

    /// <summary>
    /// Assigned in Awake, so other scripts can read it from their Start onwards. A later
    /// EventManager's Awake replaces it.
    /// </summary>
    public static EventManager instance;
    [HideInInspector]
    public string currentEvent;
    [HideInInspector]
    public Message message;
    [HideInInspector]
    public EventButton eb;
    public Animator enemyText;
    public GameObject gameComplete;
    public EnemiesLastSector[] numberOfEnemies;

    private bool fuelFull;
    private bool haveCanister;
    private bool canisterFull;
    private bool cisternExpl;
    private bool haveMap;
    private int enemiesLastSector;
    private bool gameOver;

    public bool FuelFull
    {
        set { fuelFull = value; }
        get { return fuelFull; }
    }
    public bool HaveCanister
    {
        set { haveCanister = value; }
        get { return haveCanister; }
    }
    public bool CanisterFull
    {
        set { canisterFull = value; }
        get { return canisterFull; }
    }
    public bool CisternExpl
    {
        set { cisternExpl = value; }
        get { return cisternExpl; }
    }
    public bool HaveMap
    {
        set { haveMap = value; }
        get { return haveMap; }
    }
    public int EnemiesLastSector
    {
        set { enemiesLastSector = value; }
        get { return enemiesLastSector; }
    }

    void Awake()
    {
        instance = this;
        message = GetComponent<Message>();
        eb = GetComponent<EventButton>();
        Init();
    }

    void Init()
    {
        fuelFull = false;
        haveCanister = false;
        canisterFull = false;
        haveMap = false;
        cisternExpl = false;
        enemiesLastSector = 0;
    }

    void Update()
    {
        // Example: with five entries in numberOfEnemies, the screen appears on the first frame
        // where EnemiesLastSector is 5 and HaveMap is true. gameOver then blocks any repeat.
        if (enemiesLastSector == numberOfEnemies.Length && haveMap && !gameOver)
        {
            Time.timeScale = 0.000000001f;
            gameComplete.SetActive(true);   
            // Skill 0 sends the easy event and 1 the hard one; any other value sends nothing.
            if (PlayerPrefs.GetInt("Skill", 0) == 0)
            {
                Analytics.CustomEvent("GAME_COMPLETED_EASY");
            }
            else if (PlayerPrefs.GetInt("Skill", 0) == 1)
            {
                Analytics.CustomEvent("GAME_COMPLETED_HARD");
            }
            gameOver = true;
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAds(Location.MissionEnd);
            }
        }
    }

    public void EnemyTextDown()
    {
        StartCoroutine(TextDown());
    }

    public void EnemyTextUp()
    {
        enemyText.SetTrigger("Up");
    }

    IEnumerator TextDown()
    {
        yield return new WaitForSeconds(5f);
        enemyText.SetTrigger("Down");
    }
}
