/*
 * Exercises the destructible objects: cisterns, bombs and the hangar chain, the ammo box, mines,
 * fire and the anti-aircraft gun. Each test places characters at chosen x positions and damages an
 * object directly or through a trigger. It then advances time and checks health, which objects are
 * gone, and how many effect objects exist. The stub's Instantiate keeps names, so a spawned effect
 * shares its name with the template built by Obj, and one explosion mostly shows as a count of 2.
 * Gun is also used by EventTests.
 */
using CoverShooter;
using UnityEngine;
using Xunit;

public class ExplosionTests : SceneTest
{
    /// <summary>
    /// Builds a gun with 1000 health under the battery, with smoke and wreck hidden under the gun.
    /// The gun test expects both to move up to the battery when the gun dies.
    /// </summary>
    internal static AAG Gun(GameObject battery)
    {
        GameObject go = Obj("Gun");
        go.transform.SetParent(battery.transform);
        go.AddComponent<CharacterHealth>().MaxHealth = 1000;
        AAG gun = go.AddComponent<AAG>();
        gun.explosion = Obj("Explosion");
        gun.smoke = Hidden("Smoke");
        gun.smoke.transform.SetParent(go.transform);
        gun.destraction = Hidden("Wreck");
        gun.destraction.transform.SetParent(go.transform);
        gun.ammo = new[] { Obj("Ammo") };
        return gun;
    }

    /// <summary>
    /// Two hits destroy it, and its blast does 30 damage within 10 units. A neighbour's blast finds
    /// it through the Hitbox, which is tagged Cistern and has a collider at the same x.
    /// </summary>
    private static Cistern MakeCistern(float x)
    {
        GameObject go = Obj("Cistern", x: x);
        go.AddComponent<AudioSource>();
        Obj("Tank", x: x).transform.SetParent(go.transform);
        GameObject hitbox = Obj("Hitbox", "Cistern", x);
        hitbox.AddComponent<Collider>();
        hitbox.transform.SetParent(go.transform);
        Cistern cistern = go.AddComponent<Cistern>();
        cistern.waterFaucet = Obj("Faucet");
        cistern.spawn = Obj("Spawn", x: x).transform;
        cistern.destrCistern = Obj("CisternWreck");
        cistern.flame = Hidden("Flame");
        cistern.boom = Obj("Boom");
        cistern.hPTank = 2;
        cistern.radiusExpl = 10;
        cistern.damageExpl = 30;
        return cistern;
    }

    [Fact]
    public void CisternBlowsUpAndSetsOffItsNeighbourOnce()
    {
        EventManager em = Events();
        // Cisterns stand at 0, 8 and 40, so only the second is inside the first one's radius of
        // 10. The player at 12 is outside the first blast and the enemy at 2 is inside it, so the
        // enemy drops to 100 − 30 = 70.
        CharacterHealth player = Character("Player", 12), enemy = Character("Enemy", 2);
        Cistern first = MakeCistern(0), second = MakeCistern(8), far = MakeCistern(40);
        Obj("Event_Tap_1");
        Obj("Event_Tap_3");
        Host.Frame();

        first.TakeDamage();
        Assert.False(em.CisternExpl);
        first.TakeDamage();
        Assert.True(em.CisternExpl);
        Assert.True(first.GetComponent<AudioSource>().isPlaying && first.flame.activeSelf);
        Assert.NotNull(first.flame.GetComponent<DestroyByTime>());
        Assert.Equal(4, Count("CisternWreck"));
        Assert.Equal(70, enemy.Health);
        Assert.Equal(100, player.Health);
        Host.Frame();
        // Three tanks were built, and after the frame one is gone.
        Assert.Equal(2, Count("Tank"));
        Assert.False(first.waterFaucet);
        // Blowing a cistern also removes these named tap objects.
        Assert.True(GameObject.Find("Event_Tap_1") == null && GameObject.Find("Event_Tap_3") == null);

        Host.Run(0.5f);
        Assert.True(second.GetComponent<AudioSource>().isPlaying);
        // Within half a second the neighbour goes off. It is 4 from the player and 6 from the
        // enemy, so both lose 30 (100 → 70 and 70 → 40).
        Assert.Equal(70, player.Health);
        Assert.Equal(40, enemy.Health);
        Host.Run(1f);
        // Still 40 a second later, so the neighbour's blast does not set off the first cistern
        // again.
        Assert.Equal(40, enemy.Health);
        Host.Run(2.6f);
        Assert.False(first);
        Assert.True(second);

        // The far cistern was outside the chain and still blows after its own two hits.
        far.TakeDamage();
        far.TakeDamage();
        Assert.True(far.GetComponent<AudioSource>().isPlaying && far.flame.activeSelf);
    }

    /// <summary>
    /// One hit sets it off, and it does 10 damage within 4 units.
    /// </summary>
    private static Bombs Bomb()
    {
        GameObject go = Obj("Bomb");
        go.AddComponent<AudioSource>();
        Bombs bomb = go.AddComponent<Bombs>();
        bomb.boom = Obj("BombBoom");
        bomb.hPBomb = 1;
        bomb.radiusExpl = 4;
        bomb.damageExpl = 10;
        return bomb;
    }

    [Fact]
    public void BombStartsTheHangarChainAndTheSixthHangarSetsOffTheBigExplosion()
    {
        // The player at x 1 is inside both the bomb's 4 and the trigger's 100.
        CharacterHealth player = Character("Player", 1);
        BombTrigger trigger = Obj("BombTrigger").AddComponent<BombTrigger>();
        trigger.boom = Obj("BigBoom");
        trigger.radiusExpl = 100;
        trigger.damageExpl = 50;
        var sounds = new AudioSource[6];
        for (int i = 0; i < 6; i++)
        {
            // Hangars stand 3 apart, at x 0 to 15, with a blast radius of 4, so each reaches the
            // next but not the one after.
            GameObject go = Obj("Hangar", "HangarExpl", i * 3);
            go.AddComponent<Collider>();
            sounds[i] = go.AddComponent<AudioSource>();
            HangarExplosion hangar = go.AddComponent<HangarExplosion>();
            hangar.bombTrigger = trigger;
            hangar.boom = Obj("HangarBoom");
            hangar.radiusExpl = 4;
        }
        Bombs bomb = Bomb();
        Host.Frame();

        bomb.TakeDamage();
        Assert.True(bomb.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(90, player.Health);
        Host.Run(0.56f);
        // About half a second per hangar: the second is sounding by 0.56 s but not the third, and
        // by 2.16 s the fifth but not the sixth.
        Assert.True(sounds[1].isPlaying && !sounds[2].isPlaying);
        Host.Run(1.6f);
        Assert.True(sounds[4].isPlaying && !sounds[5].isPlaying);
        Assert.Equal(90, player.Health);
        Host.Run(0.5f);
        Assert.True(sounds[5].isPlaying);
        // The sixth hangar sets off the trigger: 50 more damage takes the player from 90 to 40,
        // and one BigBoom copy appears.
        Assert.Equal(40, player.Health);
        Assert.Equal(2, Count("BigBoom"));
        Host.Run(1f);
        // No further damage follows, so the big explosion happens once.
        Assert.Equal(40, player.Health);
    }

    [Fact]
    public void OnlyOneBombGoesOffPerSceneLoad()
    {
        CharacterHealth player = Character("Player");
        Bombs first = Bomb(), second = Bomb();
        Host.Frame();
        first.TakeDamage();
        second.TakeDamage();
        // The second bomb stays silent, and the player has taken only the first bomb's 10.
        Assert.False(second.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(90, player.Health);
    }

    [Fact]
    public void AmmoBoxBlowsUpAfterItsHits()
    {
        // The box at 0 does 20 damage within 5 units, so the characters at 3 and −3 are hit and
        // the one at 9 is not. The cover at 2 is inside the radius too and gets switched off.
        CharacterHealth player = Character("Player", 3), enemy = Character("Enemy", -3), far = Character("Enemy", 9);
        GameObject cover = Obj("Cover", "Cover", 2);
        cover.AddComponent<Collider>();
        AmmoBox box = Obj("AmmoBox").AddComponent<AmmoBox>();
        box.boom = Obj("Boom");
        box.radiusExpl = 5;
        box.damageExpl = 20;
        box.hPBomb = 2;
        Host.Frame();

        box.TakeDamage();
        Assert.Equal(100, player.Health);
        box.TakeDamage();
        Assert.True(player.Health == 80 && enemy.Health == 80 && far.Health == 100);
        Assert.False(cover.activeSelf);
        Assert.Equal(2, Count("Boom"));
        Host.Frame();
        Assert.False(box);
    }

    [Fact]
    public void MineBlowsUpUnderACarOrThePlayer()
    {
        GameObject car = Obj("Car");
        Rigidbody body = car.AddComponent<Rigidbody>();
        CharacterHealth carHealth = car.AddComponent<CharacterHealth>();
        carHealth.MaxHealth = 1000;
        GameObject chassis = Obj("Chassis");
        chassis.transform.SetParent(car.transform);
        // The collider tagged Car sits two levels down, while the Rigidbody and health are on the
        // top car object that the mine must reach.
        Collider wheel = Obj("Wheel", "Car").AddComponent<Collider>();
        wheel.transform.SetParent(chassis.transform);
        CharacterHealth player = Character("Player", 0, 300);
        GameObject blast = Obj("MineBlast");
        Mines underCar = Obj("Mine", x: -1).AddComponent<Mines>(), underPlayer = Obj("Mine").AddComponent<Mines>();
        underCar.force = 1000;
        underCar.explotionRadius = 5;
        underCar.explosion = underPlayer.explosion = blast;

        Enter(underCar, wheel);
        // The mine at −1 pushes the car towards +x. The car loses 200 (1000 → 800), and so does
        // the player built with 300 as its third argument, which ends at 100.
        Assert.True(body.velocity.x > 0);
        Assert.Equal(800, carHealth.Health);
        Assert.Equal(2, Count("MineBlast"));
        Enter(underPlayer, player);
        Assert.Equal(100, player.Health);
        Host.Frame();
        Assert.False(underCar);
        Assert.False(underPlayer);
    }

    [Fact]
    public void FireHurtsAtOnceAndThenEveryInterval()
    {
        CharacterHealth player = Character("Player");
        FlameDamage fire = Obj("Fire").AddComponent<FlameDamage>();
        fire.timeDamage = 1;
        fire.damage = 10;
        fire.Sound = new AudioClip { length = 1 };

        Enter(fire, player);
        // Entering and the first stay hurt at once (100 → 90) and play the clip as one one-shot
        // object.
        Send(fire, "OnTriggerStay", player);
        Assert.Equal(90, player.Health);
        Assert.Equal(1, Count("One shot audio"));
        for (int i = 1; i <= 60; i++)
        {
            Host.Frame();
            Send(fire, "OnTriggerStay", player);
            // Still 90 at frame 45 and 80 by frame 60, so the second hit waits for the interval.
            if (i == 45)
                Assert.Equal(90, player.Health);
        }
        Assert.Equal(80, player.Health);

        CharacterHealth enemy = Character("Enemy");
        GameObject crate = Obj("Crate");
        crate.AddComponent<Collider>();
        Enter(fire, enemy);
        Enter(fire, crate.transform);
        for (int i = 1; i <= 50; i++)
        {
            Host.Frame();
            Send(fire, "OnTriggerStay", player);
            Send(fire, "OnTriggerStay", enemy);
            Send(fire, "OnTriggerStay", crate.transform);
        }
        // In these 50 frames the player takes one more hit and the enemy one. The crate, which has
        // no health, is ignored.
        Assert.Equal(70, player.Health);
        Assert.Equal(90, enemy.Health);
        for (int i = 1; i <= 50; i++)
        {
            Host.Frame();
            Send(fire, "OnTriggerStay", crate.transform);
        }
        // With only the crate reported as staying, the player takes nothing more.
        Assert.Equal(70, player.Health);
    }

    [Fact]
    public void AntiAircraftGunSmokesThenBlowsUpLeavingItsWreck()
    {
        GameObject battery = Obj("Battery");
        AAG gun = Gun(battery);
        CharacterHealth health = gun.GetComponent<CharacterHealth>();
        GameObject ammo = gun.ammo[0];
        Host.Frame();

        // 699 of 1000 leaves 301 and no smoke. One more point leaves 300 and turns the smoke on.
        health.Deal(699);
        Host.Frame();
        Assert.False(gun.smoke.activeSelf);
        health.Deal(1);
        Host.Frame();
        Assert.True(gun.smoke.activeSelf);

        // The last 300 kills the gun and an explosion copy appears at once. After a frame the gun
        // and ammo are gone while the smoke and wreck stay under the battery, and after 2 s the
        // copy is gone.
        health.Deal(300);
        Assert.Equal(2, Count("Explosion"));
        Host.Frame();
        Assert.False(gun);
        Assert.False(ammo);
        Assert.True(gun.smoke && gun.destraction.activeSelf);
        Assert.Same(battery.transform, gun.smoke.transform.parent);
        Assert.Same(battery.transform, gun.destraction.transform.parent);
        Host.Run(2f);
        Assert.Equal(1, Count("Explosion"));
    }
}
