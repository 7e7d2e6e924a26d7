/*
 * Drives the logo fader, the main menu and the in-game pause menu in a fresh scene and checks what
 * they leave behind: image alpha over simulated time, scenes requested for loading, PlayerPrefs
 * keys, analytics events, ads shown, URLs opened and the quit flag. Each test builds objects with
 * the SceneTest helpers, then calls button handlers or advances time with Host.Run and Host.Frame.
 * The recorder lists are compared as whole sequences, so both the order and the number of calls
 * matter.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class MenuTests : SceneTest
{
    /// <summary>
    /// Builds the logo inactive and adds the Image and ScreenFader before SetActive(true), so the
    /// image and nextLevelName are both in place when the fader starts.
    /// </summary>
    private static ScreenFader Logo(string nextLevelName)
    {
        GameObject logo = Hidden("Logo");
        logo.AddComponent<Image>();
        ScreenFader fader = logo.AddComponent<ScreenFader>();
        fader.nextLevelName = nextLevelName;
        logo.SetActive(true);
        return fader;
    }

    [Fact]
    public void LogoFadesInThenOutAndLoadsTheNextLevel()
    {
        Image image = Logo("Menu").GetComponent<Image>();
        // Timeline traced by the asserts: at 0.3 s alpha is partway up, by 4.9 s it is opaque, at
        // 5.2 s it is fading down with nothing loaded, and by 8.2 s Menu has been loaded exactly
        // once.
        Host.Run(0.3f);
        Assert.InRange(image.color.a, 0.1f, 0.9f);
        Host.Run(4.6f);
        Assert.True(image.color.a > 0.99f);

        Host.Run(0.3f);
        Assert.InRange(image.color.a, 0.5f, 0.99f);
        Assert.Empty(Host.LoadedScenes);
        Host.Run(3f);
        Assert.Equal(new[] { "Menu" }, Host.LoadedScenes);
    }

    [Fact]
    public void LogoWithoutANextLevelStaysTransparent()
    {
        // With an empty name, the image must stay transparent and nothing may load even after 9 s.
        Image image = Logo("").GetComponent<Image>();
        Host.Run(9f);
        Assert.True(image.color.a <= 0.01f);
        Assert.Empty(Host.LoadedScenes);
    }

    [Fact]
    public void MainMenuLeadsThroughSkillAndSectorToTheGameScene()
    {
        // An AdsManager exists before the menu is used, and OnBtnPlay is expected to record
        // exactly one Loading ad.
        Obj("Ads").AddComponent<AdsManager>();
        MainMenu menu = Obj("MainMenu").AddComponent<MainMenu>();
        menu.gameSceneName = "Game";
        menu.accName = "Studio";
        menu.gameBundle = "com.studio.game";
        menu.menuGui = Obj("Menu");
        menu.menuGuiAm = Obj("MenuAm");
        menu.selectSkillGui = Hidden("Skill");
        menu.selectLevelGui = Hidden("Level");
        menu.loadingGui = Hidden("Loading");

        menu.OnBtnPlay();
        Assert.False(menu.menuGui.activeSelf || menu.menuGuiAm.activeSelf);
        Assert.True(menu.selectSkillGui.activeSelf);
        Assert.Equal(new[] { "Loading" }, Advertisement.shown);

        // Pressing 1 and then 0 shows that each press overwrites the Skill pref and sends its own
        // event, hard for 1 and easy for 0, in press order.
        menu.OnBtnSkill(1);
        Assert.Equal(1, PlayerPrefs.GetInt("Skill"));
        menu.OnBtnSkill(0);
        Assert.Equal(0, PlayerPrefs.GetInt("Skill"));
        Assert.Equal(new[] { "SELECT_HARD_SKILL", "SELECT_EASY_SKILL" }, Analytics.sentEvents);
        Assert.True(menu.selectLevelGui.activeSelf);

        // More and Rate open the developer page built from accName and the details page built from
        // gameBundle, in that order; Quit is only recorded through Application.quitCalled, so the
        // test goes on after it.
        menu.OnBtnMore();
        menu.OnBtnRate();
        menu.OnBtnQuit();
        Assert.Equal(new[] { "https://play.google.com/store/apps/developer?id=Studio", "https://play.google.com/store/apps/details?id=com.studio.game" }, Application.openedURLs);
        Assert.True(Application.quitCalled);

        menu.OnBtnSector(3);
        Assert.Equal(3, PlayerPrefs.GetInt("SavePoint"));
        Assert.True(menu.loadingGui.activeSelf);
        // The game scene must not be requested at 1.1 s but must be by 1.3 s after the sector
        // press, which bounds the loading delay between those two times.
        Host.Run(1.1f);
        Assert.Empty(Host.LoadedScenes);
        Host.Run(0.2f);
        Assert.Equal(new[] { "Game" }, Host.LoadedScenes);
    }

    [Fact]
    public void PauseMenuPausesResumesAndRestarts()
    {
        Obj("Ads").AddComponent<AdsManager>();
        GameMenu menu = Obj("GameMenu").AddComponent<GameMenu>();
        menu.mainMenuSceneName = "Menu";
        menu.pauseGui = Hidden("Pause");
        SaveCarPosition car = Obj("CarSpawn").AddComponent<SaveCarPosition>();
        car.obj = Obj("Car");
        car.spawnPoint = car.transform;
        // One frame runs so the new components have started before any key is pressed.
        Host.Frame();

        // Escape toggles pause: the first press drops timeScale below 0.1 and shows the pause GUI,
        // the second restores 1 and hides it, and each press needs a frame to be read.
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Time.timeScale < 0.1f && menu.pauseGui.activeSelf);
        Host.PressKey(KeyCode.Escape);
        Host.Frame();
        Assert.True(Time.timeScale == 1 && !menu.pauseGui.activeSelf);

        // Continue with ads keeps the saved checkpoint and car position, while New Game resets
        // SavePoint to 1 and deletes both car keys; each of the two handlers records one
        // MissionEnd ad.
        car.SavePosition();
        PlayerPrefs.SetInt("SavePoint", 4);
        menu.OnBtnContinueWithAds();
        Assert.Equal(4, PlayerPrefs.GetInt("SavePoint"));
        Assert.True(PlayerPrefs.HasKey("Car_pos"));

        menu.OnBtnNewGame();
        Assert.Equal(1, PlayerPrefs.GetInt("SavePoint"));
        Assert.False(PlayerPrefs.HasKey("Car_pos") || PlayerPrefs.HasKey("Car_rot"));
        Assert.Equal(new[] { "MissionEnd", "MissionEnd" }, Advertisement.shown);

        car.SavePosition();
        PlayerPrefs.SetInt("SavePoint", 4);
        menu.OnBtnPause();
        // Going to the main menu from a paused game also resets progress and timeScale; the loaded
        // list holds every load requested in this test, so two earlier loads of scene 0 come
        // before Menu.
        menu.OnBtnMainMenu();
        Assert.Equal(1, PlayerPrefs.GetInt("SavePoint"));
        Assert.Equal(1, Time.timeScale);
        Assert.False(PlayerPrefs.HasKey("Car_pos"));
        Assert.Equal(new[] { "0", "0", "Menu" }, Host.LoadedScenes);
    }
}
