/*
 * Drives the scripted scene events through trigger entry and exit, pushes of the shared action
 * button, and simulated time from Host.Run and Host.Frame. It then reads the result from
 * EventManager flags, the progress slider, the message text and the analytics and ad records. The
 * canister, tap and car form one chain, where each step needs the flag left by the step before.
 * The other tests cover missing items, walking away, the end of the game, the hangar door and the
 * checks that fail the mission.
 */
using System.Collections.Generic;
using CoverShooter;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class EventTests : SceneTest
{
    /// <summary>
    /// Expression-bodied, so the slider is looked up through EventManager.instance each time it is
    /// read, not once.
    /// </summary>
    private static GameObject Slider => EventManager.instance.eb.eventSlider;

    private static Event_Tap Tap()
    {
        Event_Tap tap = Obj("Event_Tap_1").AddComponent<Event_Tap>();
        // At this rate the test expects a half-full slider after one second and a full canister
        // after 1 + 1.1 seconds, so a fill takes about two seconds.
        tap.fillRate = 0.5f;
        return tap;
    }

    private static Event_Car Car()
    {
        Event_Car car = Obj("Event_Car").AddComponent<Event_Car>();
        car.fillRate = 0.5f;
        // The no-fuel test compares MessageText against this exact text.
        car.textWithoutFuel = "The car has no fuel";
        return car;
    }

    [Fact]
    public void CanisterIsTakenFilledAtATapAndPouredIntoTheCar()
    {
        EventManager em = Events();
        CharacterHealth player = Character("Player");
        Event_Canister canister = Obj("Event_Canister").AddComponent<Event_Canister>();
        Event_Tap tap = Tap();
        Event_Car car = Car();

        Enter(canister, player);
        Assert.True(ButtonShown);
        // The canister takes no time: straight after the push, HaveCanister is set and the button
        // is hidden.
        Button.Push();
        Assert.True(em.HaveCanister);
        Assert.False(ButtonShown);
        Exit(canister, player);

        Enter(tap, player);
        Assert.True(ButtonShown);
        Button.Push();
        Host.Run(1f);
        Assert.True(Slider.activeSelf);
        // Compared to one decimal place, so small differences in frame timing do not fail it.
        Assert.Equal(0.5f, Slider.GetComponent<Slider>().value, 1);
        Host.Run(1.1f);
        Assert.True(em.CanisterFull);
        Assert.False(Slider.activeSelf || ButtonShown);
        Exit(tap, player);

        Enter(car, player);
        // The car fills at the same 0.5 rate, so 2.1 seconds are enough for FuelFull.
        Button.Push();
        Host.Run(2.1f);
        Assert.True(em.FuelFull);
        Assert.False(Slider.activeSelf || ButtonShown);
        // Finishing the chain clears currentEvent to the empty string.
        Assert.Equal("", em.currentEvent);
    }

    [Fact]
    public void TapAndCarWithoutWhatTheyNeedOnlyShowAMessage()
    {
        Events();
        CharacterHealth player = Character("Player");
        // Without a canister or fuel, each trigger only sets its message and no button appears.
        // The push further down must not start the slider.
        Enter(Tap(), player);
        Assert.Equal("You need a canister", MessageText);
        Enter(Car(), player);
        Assert.Equal("The car has no fuel", MessageText);
        Assert.False(ButtonShown);
        Button.Push();
        Host.Frame();
        Assert.False(Slider.activeSelf);
    }

    [Fact]
    public void WalkingAwayFromTheTapCancelsTheFilling()
    {
        EventManager em = Events();
        CharacterHealth player = Character("Player");
        // Set directly so the test can start at the tap without the canister step.
        em.HaveCanister = true;
        Event_Tap tap = Tap();
        Enter(tap, player);
        Button.Push();
        Host.Run(1f);
        // The player leaves after one of the two seconds. The following two seconds would have
        // finished a fill that kept going, so the false result below shows it stopped, and the
        // slider reset to 0.
        Exit(tap, player);
        Host.Run(2f);
        Assert.False(em.CanisterFull);
        Assert.False(Slider.activeSelf || ButtonShown);
        Assert.Equal(0, Slider.GetComponent<Slider>().value);
    }

    [Fact]
    public void MapAndTheLastSectorsEnemiesCompleteTheGameOnce()
    {
        EventManager em = Events();
        Obj("Ads").AddComponent<AdsManager>();
        CharacterHealth player = Character("Player");
        CharacterHealth a = Character("Enemy"), b = Character("Enemy");
        // The manager counts deaths through this array of trackers. Both enemies must die, with
        // the map held, for the game to complete.
        em.numberOfEnemies = new[] { a.gameObject.AddComponent<EnemiesLastSector>(), b.gameObject.AddComponent<EnemiesLastSector>() };
        Event_Map map = Obj("Event_Map").AddComponent<Event_Map>();

        Enter(map, player);
        Button.Push();
        Assert.True(em.HaveMap);
        a.Deal(100);
        Host.Run(0.1f);
        Assert.Equal(1, em.EnemiesLastSector);
        Assert.False(em.gameComplete.activeSelf);

        b.Deal(100);
        Host.Run(0.1f);
        Assert.Equal(2, em.EnemiesLastSector);
        // A timeScale below 0.1 is what the test takes as play being frozen.
        Assert.True(Time.timeScale < 0.1f && em.gameComplete.activeSelf);
        // Exactly one event and one ad: nothing was sent at the first kill, and nothing was sent
        // twice at the second.
        Assert.Equal(new[] { "GAME_COMPLETED_EASY" }, Analytics.sentEvents);
        Assert.Equal(new[] { "MissionEnd" }, Advertisement.shown);
    }

    [Fact]
    public void FinishFreezesPlayAndShowsTheEnd()
    {
        // There is no Events() call here: Finish works with just the ads manager and its own
        // gameComplete object.
        Obj("Ads").AddComponent<AdsManager>();
        Finish finish = Obj("Finish").AddComponent<Finish>();
        finish.gameComplete = Hidden("GameComplete");
        GameMenu menu = Obj("GameMenu").AddComponent<GameMenu>();
        menu.pauseGui = Hidden("Pause");
        Enter(finish, Character("Player"));
        Assert.True(Time.timeScale < 0.1f && finish.gameComplete.activeSelf);
        Assert.Equal(new[] { "MissionEnd" }, Advertisement.shown);

        // Escape after the end must leave time frozen and must not open the pause panel.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Time.timeScale < 0.1f && !menu.pauseGui.activeSelf);
    }

    [Fact]
    public void HangarDoorButtonOpensTheDoor()
    {
        Events();
        CharacterHealth player = Character("Player");
        Event_DoorHangar door = Obj("Event_DoorHangar").AddComponent<Event_DoorHangar>();

        // Leaving hides the button and entering again brings it back.
        Enter(door, player);
        Assert.True(ButtonShown);
        Exit(door, player);
        Assert.False(ButtonShown);
        Enter(door, player);
        Assert.True(ButtonShown);
        Button.Push();
        Host.Frame();
        Assert.False(ButtonShown);
        // Find returns null because the door object has been destroyed by the frame after the
        // push.
        Assert.Null(GameObject.Find("Event_DoorHangar"));
    }

    /// <summary>
    /// Gives the player a ThirdPersonController for the checks to switch off. It returns the active
    /// sector object the checks watch and hands back a hidden menu through the out parameter.
    /// </summary>
    private static GameObject Sector(CharacterHealth player, out GameObject menu)
    {
        player.gameObject.AddComponent<ThirdPersonController>();
        menu = Hidden("Menu");
        return Obj("Sector");
    }

    [Fact]
    public void EnteringWhileAGunStandsOrAnEnemyLivesFailsTheMission()
    {
        Events();
        CharacterHealth player = Character("Player");
        GameObject sector = Sector(player, out GameObject menu);
        CheckAAG checkAAG = Obj("CheckAAG").AddComponent<CheckAAG>();
        // The gun is still standing, which is what makes this check fail.
        checkAAG.AAG = new List<AAG> { ExplosionTests.Gun(Obj("Battery")) };
        checkAAG.sector = sector;
        checkAAG.menuGui = menu;
        CheckIsland island = Obj("CheckIsland").AddComponent<CheckIsland>();
        island.enemies = new List<CharacterMotor> { Character("Enemy").GetComponent<CharacterMotor>() };
        island.sector = sector;
        island.menuGui = menu;

        Enter(checkAAG, player);
        Assert.Equal("You need to destroy the antiaircraft guns. Mission is failed.", MessageText);
        Assert.False(player.GetComponent<ThirdPersonController>().enabled);
        // The menu is still hidden at 5.9 s and shown by 6.1 s, so it opens about six seconds
        // after the failure.
        Host.Run(5.9f);
        Assert.False(menu.activeSelf);
        Host.Run(0.2f);
        Assert.True(menu.activeSelf);

        // The island check, with its enemy alive, fails with its own message.
        Enter(island, player);
        Assert.Equal("You need to kill all enemies. Mission is failed.", MessageText);
    }

    [Fact]
    public void EnteringWithTheCisternsStandingFailsTheMissionAndStopsTheCar()
    {
        Events();
        CharacterHealth player = Character("Player");
        GameObject sector = Sector(player, out GameObject menu);
        GameObject car = Obj("Car");
        // isPlayerIn marks the player as driving, so the check is expected to disable the car
        // controller as well.
        car.AddComponent<RCC_EnterExitCar>().isPlayerIn = true;
        car.AddComponent<RCC_CarControllerV3>();
        CheckCisternSecond check = Obj("CheckCistern").AddComponent<CheckCisternSecond>();
        check.sector = sector;
        check.menuGui = menu;

        Enter(check, player);
        Assert.Equal("Cisterns are safe. Mission is failed.", MessageText);
        Assert.False(player.GetComponent<ThirdPersonController>().enabled || car.GetComponent<RCC_CarControllerV3>().enabled);
        Host.Run(6.1f);
        Assert.True(menu.activeSelf);
    }

    [Fact]
    public void MissionChecksStayQuietInAnInactiveSectorOrWithTheGoalMet()
    {
        EventManager em = Events();
        CharacterHealth player = Character("Player");
        GameObject sector = Sector(player, out GameObject menu);
        AAG gun = ExplosionTests.Gun(Obj("Battery"));
        CharacterHealth enemy = Character("Enemy");
        CheckAAG checkAAG = Obj("CheckAAG").AddComponent<CheckAAG>();
        checkAAG.AAG = new List<AAG> { gun };
        CheckIsland island = Obj("CheckIsland").AddComponent<CheckIsland>();
        island.enemies = new List<CharacterMotor> { enemy.GetComponent<CharacterMotor>() };
        CheckCisternSecond cisterns = Obj("CheckCistern").AddComponent<CheckCisternSecond>();
        checkAAG.sector = island.sector = cisterns.sector = sector;
        Component[] checks = { checkAAG, island, cisterns };

        // First pass: the sector is inactive, so none of the checks may react.
        sector.SetActive(false);
        foreach (Component check in checks)
            Enter(check, player);
        sector.SetActive(true);
        // Second pass: every goal is met (gun destroyed, enemy killed, cisterns blown), and the
        // frame lets the Destroy take effect before the entries.
        Object.Destroy(gun.gameObject);
        enemy.Deal(100);
        em.CisternExpl = true;
        Host.Frame();
        foreach (Component check in checks)
            Enter(check, player);

        // After both passes the message stays empty and the player keeps control.
        Assert.Equal("", MessageText);
        Assert.True(player.GetComponent<ThirdPersonController>().enabled);
    }

    [Fact]
    public void FirstCisternCheckWarnsOnceThenGoes()
    {
        Events();
        CharacterHealth player = Character("Player");
        CheckCisternFirst check = Obj("CheckCisternFirst").AddComponent<CheckCisternFirst>();
        check.sector = Obj("Sector");
        // The warning appears, and after a frame the check component is gone, so it cannot warn
        // again.
        Enter(check, player);
        Assert.Equal("You need to destroy the cisterns!", MessageText);
        Host.Frame();
        Assert.False(check);
    }
}
