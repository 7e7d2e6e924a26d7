/*
 * Covers the minimap and the enemy icons, the skill and control settings read from PlayerPrefs,
 * highlight blinking, enemy voices and a few small effect scripts. Each test builds its objects,
 * advances time and checks positions, active flags, or which objects and components remain.
 */
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MapTests : SceneTest
{
    /// <summary>
    /// Two sectors sit at the default x and Sector2 at x 100.
    /// </summary>
    internal static MiniMap MiniMap(Transform player)
    {
        MiniMap map = Obj("MiniMap").AddComponent<MiniMap>();
        map.playerTransform = player;
        map.playerIndicatorTransform = Obj("PlayerIndicator").transform;
        map.miniMapCamera = Obj("MiniMapCamera").transform;
        map.nextSectorIndicatorFarTransform = Obj("SectorFar").transform;
        map.nextSectorIndicatorNearTransform = Obj("SectorNear").transform;
        map.sectors = new[] { Obj("Sector0").transform, Obj("Sector1").transform, Obj("Sector2", x: 100).transform };
        return map;
    }

    [Fact]
    public void MiniMapFollowsThePlayerAndPlacesTheNextSectorMarker()
    {
        GameObject player = Obj("Player", "Player", 10);
        player.transform.rotation = Quaternion.Euler(0, 45, 0);
        MiniMap map = MiniMap(player.transform);
        map.nextSectorTransform = map.sectors[1];
        Host.Frame();

        // The player is at x 10. Its indicator sits at height 300, and the camera above it at 600,
        // turned to the player's yaw of 45°.
        Assert.Equal(new Vector3(10, 300, 0), map.playerIndicatorTransform.position);
        Assert.Equal(new Vector3(10, 600, 0), map.miniMapCamera.position);
        Assert.Equal(45, map.miniMapCamera.eulerAngles.y, 3);
        Assert.True(map.nextSectorIndicatorNearTransform.gameObject.activeSelf && !map.nextSectorIndicatorFarTransform.gameObject.activeSelf);
        // Sector1 is 10 from the player, so the near marker sits on it at height 250.
        Assert.Equal(new Vector3(0, 250, 0), map.nextSectorIndicatorNearTransform.position);

        map.SetNextSector();
        Host.Frame();
        Assert.Same(map.sectors[2], map.nextSectorTransform);
        Assert.True(map.nextSectorIndicatorFarTransform.gameObject.activeSelf && !map.nextSectorIndicatorNearTransform.gameObject.activeSelf);
        // Sector2 is 90 away, so the far marker shows instead, 46 units from the player towards it
        // (10 + 46 = 56), at height 300.
        Assert.Equal(56, map.nextSectorIndicatorFarTransform.position.x, 3);
        Assert.Equal(300, map.nextSectorIndicatorFarTransform.position.y);
        // At the last sector, calling again keeps sectors[2].
        map.SetNextSector();
        Assert.Same(map.sectors[2], map.nextSectorTransform);
    }

    [Fact]
    public void EnemiesGetNearAndFarMarkersUntilTheyDie()
    {
        MiniMap(Obj("Player", "Player").transform);
        GameObject nearIcon = Hidden("NearIcon"), farIcon = Hidden("FarIcon");
        CharacterHealth near = Character("Enemy", 20), far = Character("Enemy", 100);
        foreach (CharacterHealth enemy in new[] { near, far })
        {
            EnemyIcon icon = enemy.gameObject.AddComponent<EnemyIcon>();
            icon.iconPrefabNear = nearIcon;
            icon.iconPrefabFar = farIcon;
        }
        // The icons exist by 1.1 s. The enemy at x 20 gets a near icon on it at height 250. The
        // one at 100 gets a far icon 46 from the player at 0, like the far sector marker.
        Host.Run(1.1f);

        Assert.Equal(new Vector3(20, 250, 0), GameObject.Find("NearIcon").transform.position);
        Assert.Equal(46, GameObject.Find("FarIcon").transform.position.x, 3);
        Assert.Equal(1, Count("NearIcon"));
        near.Deal(100);
        Host.Frame();
        // The dead enemy's icon is gone after a frame, and the far icon stays.
        Assert.Equal(0, Count("NearIcon"));
        Assert.Equal(1, Count("FarIcon"));
    }

    [Fact]
    public void WithoutAMiniMapTheIconScriptGoes()
    {
        CharacterHealth enemy = Character("Enemy");
        EnemyIcon icon = enemy.gameObject.AddComponent<EnemyIcon>();
        Host.Run(1f);
        // With no MiniMap, the EnemyIcon component removes itself while the enemy remains.
        Assert.False(icon);
        Assert.True(enemy);
    }

    [Fact]
    public void HardSkillRemovesTheMapHelpersAndHighlights()
    {
        // This test treats a Skill of 1 as hard.
        PlayerPrefs.SetInt("Skill", 1);
        MiniMap map = MiniMap(Obj("Player", "Player").transform);
        GameObject go = Hidden("HardSkill");
        HardSkill skill = go.AddComponent<HardSkill>();
        skill.miniMap = map;
        skill.mapGui = Obj("MapGui");
        skill.easySkillHelpers = new[] { Obj("Arrow") };
        skill.easySkillHighlight = new[] { Obj("Crate").AddComponent<Highlighting>() };
        // The fields are set while the object is hidden, so they are in place when activation
        // starts HardSkill.
        go.SetActive(true);
        Host.Frame();

        Assert.False(map);
        // The minimap is destroyed, the helpers and highlight are switched off, and the HardSkill
        // object hides itself.
        Assert.False(skill.mapGui.activeSelf || skill.easySkillHelpers[0].activeSelf || skill.easySkillHighlight[0].enabled || go.activeSelf);
    }

    [Fact]
    public void ControlsFollowTheSavedChoiceAndTheButtons()
    {
        // A saved 1 gives keyboard controls, with the keypad shown and the joystick and zoom
        // hidden.
        PlayerPrefs.SetInt("Controls", 1);
        ThirdPersonController controller = Obj("Player").AddComponent<ThirdPersonController>();
        ToggleControls toggle = Obj("Controls").AddComponent<ToggleControls>();
        toggle.joystick = Obj("Joystick");
        toggle.keypad = Hidden("Keypad");
        toggle.buttonZoom = Obj("Zoom");
        Host.Frame();

        Assert.Equal(ThirdPersonController.Controls.keyboard, controller.controls);
        Assert.True(toggle.keypad.activeSelf && !toggle.joystick.activeSelf && !toggle.buttonZoom.activeSelf);
        toggle.OnJoystickSelected();
        Assert.Equal(ThirdPersonController.Controls.joystick, controller.controls);
        Assert.True(!toggle.keypad.activeSelf && toggle.joystick.activeSelf && toggle.buttonZoom.activeSelf);
        // The default of 1 passed here shows that choosing the joystick wrote 0.
        Assert.Equal(0, PlayerPrefs.GetInt("Controls", 1));
    }

    [Fact]
    public void HighlightBlinksUntilStopped()
    {
        Renderer crate = Obj("Crate").AddComponent<Renderer>();
        crate.sharedMaterials = new[] { new Material() };
        Highlighting highlighting = crate.gameObject.AddComponent<Highlighting>();
        highlighting.rend = new[] { crate };
        HighlightingOff off = Obj("Switch").AddComponent<HighlightingOff>();
        off.highlighting = highlighting;
        off.arrow = Obj("Arrow");

        Host.Run(1.5f);
        // The emission colour is sampled mid-blink at 1.5 s and 3 s. After Stop it returns to
        // black, and the highlight and arrow are both off.
        Assert.Equal(0.3f, crate.materials[0].GetColor("_EmissionColor").r, 3);
        Host.Run(1.5f);
        Assert.Equal(0f, crate.materials[0].GetColor("_EmissionColor").g, 3);
        Host.Run(0.5f);
        off.Stop();
        Host.Frame();
        Assert.Equal(new Color(0, 0, 0), crate.materials[0].GetColor("_EmissionColor"));
        Assert.False(highlighting.enabled || off.arrow.activeSelf);
    }

    private static AudioSource Voice(float x)
    {
        CharacterHealth enemy = Character("Enemy", x);
        // ViewDistance 20 decides awareness: with the player at 0, enemies at 5 are aware and the
        // one at 50 is not.
        enemy.gameObject.AddComponent<AIController>().ViewDistance = 20;
        enemy.gameObject.AddComponent<GermanVoices>().voices = new[] { new AudioClip() };
        return enemy.gameObject.AddComponent<AudioSource>();
    }

    [Fact]
    public void AwareEnemiesTalkWhileDeadOrUnawareOnesAreSilent()
    {
        Obj("Player", "Player");
        AudioSource aware = Voice(5), unaware = Voice(50), dead = Voice(5);
        dead.GetComponent<CharacterHealth>().Deal(100);
        // Nothing by 9.9 s. The aware enemy speaks by 20.1 s in total, with a clip assigned.
        Host.Run(9.9f);
        Assert.False(aware.isPlaying);
        Host.Run(10.2f);
        Assert.True(aware.isPlaying && aware.clip != null);
        Assert.False(unaware.isPlaying || dead.isPlaying);
    }

    [Fact]
    public void SmallEffectsSpinExpireToggleAndShareTheSound()
    {
        vRotateObject spinner = Obj("Propeller").AddComponent<vRotateObject>();
        spinner.rotationSpeed = new Vector3(0, 90, 0);
        DecalDestroyer decal = Obj("Decal").AddComponent<DecalDestroyer>();
        decal.lifeTime = 1;
        AutoCross cross = Obj("Cross").AddComponent<AutoCross>();
        cross.Perech = Obj("Crosshair").AddComponent<Image>();
        GameObject audio = Obj("Audio");
        AudioSource source = audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioEffects>();

        Host.Run(0.5f);
        // 90° a second for 0.5 s gives 45°.
        Assert.Equal(45, spinner.transform.eulerAngles.y, 1);
        Assert.True(decal);
        Host.Run(0.6f);
        // Lifetime 1: the decal survives 0.5 s and is gone by 1.1 s.
        Assert.False(decal);
        cross.Push();
        Assert.False(cross.Perech.enabled);
        cross.Push();
        Assert.True(cross.Perech.enabled);
        // AudioEffects.instance picks up the AudioSource on its own object.
        Assert.Same(source, AudioEffects.instance.source);
    }
}
