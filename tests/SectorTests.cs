/*
 * Checks the checkpoint, sector and mission flow: SavePont saving progress and the car, restoring
 * the player, camera and car on load, CounterEnemies announcing a cleared sector, the respawn
 * Timer, and NewMission messages. Progress is kept in PlayerPrefs under SavePoint, CompletedLevels
 * and Car_pos, and several components read SavePoint to decide what to do, so tests set it before
 * building objects. Announcements go through the manager built by Events and are read back through
 * MessageText, the enemy text animator triggers and Analytics.sentEvents.
 */
using System.Collections.Generic;
using CoverShooter;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class SectorTests : SceneTest
{
    /// <summary>
    /// Each checkpoint gets its own SaveCarPosition with a new Car at the origin and a spawn at x
    /// 5, so the car that moved shows which checkpoint acted.
    /// </summary>
    private static SavePont Checkpoint(int id)
    {
        SavePont sp = Obj("SavePont" + id).AddComponent<SavePont>();
        sp.id = id;
        SaveCarPosition car = sp.gameObject.AddComponent<SaveCarPosition>();
        car.obj = Obj("Car");
        car.spawnPoint = Obj("CarSpawn", x: 5).transform;
        return sp;
    }

    [Fact]
    public void ReachingAHigherCheckpointSavesProgressAndTheCar()
    {
        CharacterHealth player = Character("Player");
        SavePont sp = Checkpoint(9);
        // Cleared first so the assertion below proves that entering the checkpoint set the static
        // flag, not an earlier test.
        CounterEnemies.enemiesAreKilled = false;

        Enter(sp, player);

        // Checkpoint 9 is above the empty saved value: SavePoint and CompletedLevels both become
        // 9, the saved car position takes the spawn's x of 5, and the sector_8p_reached event is
        // sent.
        Assert.Equal(9, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(9, PlayerPrefs.GetInt("CompletedLevels"));
        Assert.Equal(5, PlayerPrefsX.GetVector3("Car_pos", Vector3.zero).x);
        Assert.True(CounterEnemies.enemiesAreKilled);
        Assert.Equal(new[] { "sector_8p_reached" }, Analytics.sentEvents);
    }

    [Fact]
    public void CheckpointAtOrBelowTheSavedOneChangesNothing()
    {
        CharacterHealth player = Character("Player");
        // With 3 saved, entering checkpoint 3 and then 2 must change nothing: equal and lower ids
        // are both ignored, so no keys are written and no events are sent.
        PlayerPrefs.SetInt("SavePoint", 3);
        Enter(Checkpoint(3), player);
        Enter(Checkpoint(2), player);
        Assert.Equal(3, PlayerPrefs.GetInt("SavePoint"));
        Assert.False(PlayerPrefs.HasKey("CompletedLevels") || PlayerPrefs.HasKey("Car_pos"));
        Assert.Empty(Analytics.sentEvents);
    }

    [Fact]
    public void TheSavedCheckpointPlacesThePlayerCameraAndCarOnLoad()
    {
        // SavePoint is set before any object exists so the first frame reads 2 and only checkpoint
        // 2 places things.
        PlayerPrefs.SetInt("SavePoint", 2);
        CharacterHealth player = Character("Player");
        ThirdPersonCamera cam = Obj("Camera").AddComponent<ThirdPersonCamera>();
        SavePont other = Checkpoint(1);
        SavePont sp = Checkpoint(2);
        sp.spawnPoint = Obj("Spawn", x: 10, z: 20).transform;
        sp.spawnPoint.rotation = Quaternion.Euler(30, 90, 0);

        Host.Frame();

        Assert.Equal(new Vector3(10, 0, 20), player.transform.position);
        // The camera keeps only the spawn's yaw: the 30 degree pitch is dropped, leaving x at 0
        // and y at 90.
        Assert.Equal(90, cam.initAngle.eulerAngles.y, 3);
        Assert.Equal(0, cam.initAngle.eulerAngles.x, 3);
        // The active checkpoint's car moves to its spawn raised to y 0.2, while checkpoint 1's car
        // stays at the origin.
        Assert.Equal(new Vector3(5, 0.2f, 0), sp.GetComponent<SaveCarPosition>().obj.transform.position);
        Assert.Equal(Vector3.zero, other.GetComponent<SaveCarPosition>().obj.transform.position);
    }

    /// <summary>
    /// Only sector1 gets the given enemies' motors; sector3 is left empty, and the clip lets the
    /// end-of-sector sound be checked.
    /// </summary>
    private static CounterEnemies Counter(params CharacterHealth[] sector)
    {
        CounterEnemies counter = Obj("Counter").AddComponent<CounterEnemies>();
        counter.sector1 = new List<CharacterMotor>();
        foreach (CharacterHealth enemy in sector)
            counter.sector1.Add(enemy.GetComponent<CharacterMotor>());
        counter.sector3 = new List<CharacterMotor>();
        counter.enemyText = Obj("EnemyCount").AddComponent<Text>();
        counter.endMissionAudio = new AudioClip();
        return counter;
    }

    [Fact]
    public void ClearedSectorIsAnnouncedOnceAndTheMinimapPointsOnward()
    {
        EventManager em = Events();
        CharacterHealth player = Character("Player");
        MiniMap map = MapTests.MiniMap(player.transform);
        CharacterHealth a = Character("Enemy"), b = Character("Enemy");
        CounterEnemies counter = Counter(a, b);

        Host.Frame();
        Assert.Equal("Enemies in Sector: 2", counter.enemyText.text);
        // Each enemy has 100 health, so two 100-damage hits kill both and the next frame shows 0
        // and the announcement.
        a.Deal(100);
        b.Deal(100);
        Host.Frame();

        Assert.Equal("Enemies in Sector: 0", counter.enemyText.text);
        Assert.Equal("Enemies are killed, follow on.", MessageText);
        Assert.True(AudioEffects.instance.source.clip == counter.endMissionAudio && AudioEffects.instance.source.isPlaying);
        // After the clear the minimap points at its third sector transform, and one more frame is
        // needed before the enemy text gets its Up trigger.
        Assert.Same(map.sectors[2], map.nextSectorTransform);
        Host.Frame();
        Assert.Equal(new[] { "Up" }, em.enemyText.triggers);
    }

    [Fact]
    public void AnnouncementAtSectorThreeWaitsForTheCisterns()
    {
        EventManager em = Events();
        Character("Player");
        // At SavePoint 3 with no enemies left, the message stays empty until CisternExpl is set,
        // then appears on the next frame.
        PlayerPrefs.SetInt("SavePoint", 3);
        Counter();
        Host.Frame();
        Assert.Equal("", MessageText);
        em.CisternExpl = true;
        Host.Frame();
        Assert.Equal("Enemies are killed, follow on.", MessageText);
    }

    [Fact]
    public void DeadPlayerGetsNoAnnouncement()
    {
        Events();
        // The player dies before the counter exists, and even with a cleared sector no message
        // appears.
        Character("Player").Deal(100);
        Counter();
        Host.Frame();
        Assert.Equal("", MessageText);
    }

    private static Timer RespawnTimer()
    {
        // Kept inactive until timerPanel and gameOverText are assigned.
        GameObject go = Hidden("Timer");
        go.AddComponent<Text>();
        Timer timer = go.AddComponent<Timer>();
        timer.timerPanel = Hidden("TimerPanel");
        timer.gameOverText = Obj("GameOver");
        go.SetActive(true);
        return timer;
    }

    [Fact]
    public void RespawnTimerCountsDownToGameOver()
    {
        // From checkpoint 2 the panel shows at once, the first frame displays 15 ..., and after 15
        // s the game-over text replaces the panel.
        PlayerPrefs.SetInt("SavePoint", 2);
        Timer timer = RespawnTimer();
        Assert.True(timer.timerPanel.activeSelf && !timer.gameOverText.activeSelf);
        Host.Frame();
        Assert.Equal("15 ...", timer.GetComponent<Text>().text);
        Host.Run(15f);
        Assert.True(timer.gameOverText.activeSelf && !timer.timerPanel.activeSelf);
    }

    [Fact]
    public void RespawnTimerAtTheFirstCheckpointStaysHidden()
    {
        // With no SavePoint stored, the panel stays hidden and the text empty after a second.
        Timer timer = RespawnTimer();
        Host.Run(1f);
        Assert.False(timer.timerPanel.activeSelf);
        Assert.Equal("", timer.GetComponent<Text>().text);
    }

    private static NewMission Mission(int id)
    {
        GameObject go = Obj("NewMission");
        go.AddComponent<AudioSource>();
        // The SavePont on the same object supplies the mission's id, which the two tests below
        // vary.
        go.AddComponent<SavePont>().id = id;
        NewMission mission = go.AddComponent<NewMission>();
        mission.textForNewMission = "Destroy the guns";
        return mission;
    }

    [Fact]
    public void NewMissionIsAnnouncedOnce()
    {
        EventManager em = Events();
        CharacterHealth player = Character("Player");
        NewMission mission = Mission(4);
        Host.Frame();

        Enter(mission, player);
        Assert.Equal("Destroy the guns", MessageText);
        Assert.True(mission.GetComponent<AudioSource>().isPlaying);
        // The Down trigger must arrive between 4.9 s and 5.1 s after the message, and by then the
        // mission object is destroyed, so it is announced only once.
        Host.Run(4.9f);
        Assert.Empty(em.enemyText.triggers);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Down" }, em.enemyText.triggers);
        Assert.False(mission);
    }

    [Fact]
    public void NewMissionAtCheckpointNineExpiresAfterTwoSeconds()
    {
        // At id 9 the mission object is destroyed between 1.9 s and 2.1 s without anyone entering
        // it.
        NewMission mission = Mission(9);
        Host.Run(1.9f);
        Assert.True(mission);
        Host.Run(0.2f);
        Assert.False(mission);
    }
}
