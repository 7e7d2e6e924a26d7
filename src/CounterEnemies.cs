/*
 * Each frame counts the living enemies in the sector chosen by the saved SavePoint and shows the
 * count in enemyText. When the count reaches zero and the static enemiesAreKilled flag is set, it
 * announces the clear, plays endMissionAudio, advances the minimap and clears the flag, so the
 * announcement fires once. Nothing is announced while the player is dead, or at save point 3
 * before the cisterns explode.
 */
using UnityEngine;
using System.Collections.Generic;
using CoverShooter;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CounterEnemies : MonoBehaviour 
{
    public List<CharacterMotor> sector1;
    public List<CharacterMotor> sector2;
    public List<CharacterMotor> sector3;
    public List<CharacterMotor> sector4;
    public List<CharacterMotor> sector5;
    public List<CharacterMotor> sector6;
    public List<CharacterMotor> sector7;
    public List<CharacterMotor> sector8;
    public Text enemyText;
    public AudioClip endMissionAudio;

    [HideInInspector]
    public static bool enemiesAreKilled;
    private int currentEnemies;
    private CharacterHealth player;

	void Start ()
    {
        enemiesAreKilled = true;
        player = GameObject.FindGameObjectWithTag("Player").GetComponent<CharacterHealth>();
	}

    void Update()
    {
        // Reset before counting, since CurrentNumberEnemy only adds to it.
        currentEnemies = 0;
        switch (PlayerPrefs.GetInt("SavePoint", 1))
        {
            case 1:
                CurrentNumberEnemy(sector1);
                break;
            case 2:
                CurrentNumberEnemy(sector2);
                break;
            case 3:
                CurrentNumberEnemy(sector3);
                break;
            case 4:
                CurrentNumberEnemy(sector4);
                break;
            case 5:
                CurrentNumberEnemy(sector5);
                break;
            case 6:
                CurrentNumberEnemy(sector6);
                break;
            case 7:
                CurrentNumberEnemy(sector7);
                break;
            case 8:
                CurrentNumberEnemy(sector8);
                break;
            // Save point 9 reuses the sector8 list.
            case 9:
                CurrentNumberEnemy(sector8);
                break;
            // Other save points leave currentEnemies at 0 and the text unchanged, so the clear
            // condition can still fire.
            default:
                break;
        }

        if (player.Health <= 0)
        {
            return;
        }

        if (currentEnemies == 0 && enemiesAreKilled)
        {
            if (PlayerPrefs.GetInt("SavePoint", 1) == 3 && !EventManager.instance.CisternExpl)
            {
                return;
            }
            EventManager.instance.message.MessageAnimation("Enemies are killed, follow on.");
            EventManager.instance.EnemyTextUp();
            AudioEffects.instance.source.clip = endMissionAudio;
            AudioEffects.instance.source.Play();
            MiniMap miniMap = FindObjectOfType<MiniMap>();
            if (miniMap)
            {
                miniMap.SetNextSector();
            }
            enemiesAreKilled = false;
        }
    }

    void CurrentNumberEnemy(List<CharacterMotor> sector)
    {
        foreach (var item in sector)
        {
            if (item.IsAlive)
            {
                currentEnemies++;
            }
        }
        // Example: three listed enemies with one alive shows "Enemies in Sector: 1".
        enemyText.text = "Enemies in Sector: " + currentEnemies;
    }
}
