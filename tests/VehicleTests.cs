/*
 * Exercises vehicles and breakable props: the car bumper hurting enemies, a dying car with smoke
 * and explosion, ragdolls set off by impact speed, a wall and a gate broken by the car, and a
 * crate, tank body, turret and tank rider. Contacts are faked with Enter or OnCollisionEnter
 * messages from objects tagged Car. Timed effects are checked by running just short of and just
 * past each deadline, and destroyed objects are detected through Unity's bool conversion on the
 * destroyed reference.
 */
using System.Collections.Generic;
using System.Linq;
using CompleteProject;
using CoverShooter;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

public class VehicleTests : SceneTest
{
    /// <summary>
    /// Name and tag are both Car, so the wall, gate and crate triggers treat it as the car.
    /// </summary>
    private static Collider Car() => Obj("Car", "Car").AddComponent<Collider>();

    [Fact]
    public void CarHurtsEnemiesOnlyWhileThePlayerDrives()
    {
        RCC_EnterExitCar car = Obj("Car").AddComponent<RCC_EnterExitCar>();
        GameObject bumper = Obj("Bumper");
        // The bumper sits under the car, whose isPlayerIn decides below whether the bumper hurts
        // anyone.
        bumper.transform.SetParent(car.transform);
        CarHit hit = bumper.AddComponent<CarHit>();
        hit.crash = new[] { new AudioClip { length = 1 } };
        CharacterHealth enemy = Character("Enemy", 0, 300);
        Host.Frame();

        // Without a driver the hit does nothing; once isPlayerIn is set it takes 100 of the 300
        // health and spawns one one-shot audio object for the crash clip.
        Enter(hit, enemy);
        Assert.Equal(300, enemy.Health);
        car.isPlayerIn = true;
        Enter(hit, enemy);
        Assert.Equal(200, enemy.Health);
        Assert.Equal(1, Count("One shot audio"));
    }

    [Fact]
    public void DeadCarSmokesThenThrowsTheDriverOutAndGoes()
    {
        CharacterHealth player = Character("Player", 0, 300);
        // The player starts inactive, as if seated in the car, and must be active again after the
        // car dies.
        player.gameObject.SetActive(false);
        GameObject car = Obj("Car", x: 10);
        RCC_EnterExitCar exit = car.AddComponent<RCC_EnterExitCar>();
        exit.isPlayerIn = true;
        exit.player = player.gameObject;
        CharacterHealth health = car.AddComponent<CharacterHealth>();
        health.MaxHealth = 1000;
        DeadCar dead = car.AddComponent<DeadCar>();
        dead.explosion = Obj("CarExplosion");
        dead.smoke = Hidden("CarSmoke");
        Host.Frame();

        // At 500 of 1000 health the next frame shows smoke; the second 500 kills the car at once,
        // ejecting the player and adding one explosion copy, and 0.12 s later the player loses 100
        // and the car is gone.
        health.Deal(500);
        Host.Frame();
        Assert.True(dead.smoke.activeSelf);
        health.Deal(500);
        Assert.True(player.gameObject.activeSelf && !exit.isPlayerIn);
        Assert.Equal(2, Count("CarExplosion"));
        Assert.Equal(300, player.Health);
        Host.Run(0.12f);
        Assert.Equal(200, player.Health);
        Assert.False(car);
    }

    [Fact]
    public void OnlyAFastCarMakesTheBodyARagdoll()
    {
        CharacterHealth enemy = Character("Enemy", 0, 200);
        GameObject bone = Obj("Bone");
        bone.transform.SetParent(enemy.transform);
        Rigidbody boneBody = bone.AddComponent<Rigidbody>();
        Collider boneCollider = bone.AddComponent<Collider>();
        // The Ragdoll points at the enemy root, and after the first frame the child bone's body is
        // kinematic and its collider disabled.
        enemy.gameObject.AddComponent<Ragdoll>().ragdoll = enemy.transform;
        Rigidbody car = Car().gameObject.AddComponent<Rigidbody>();
        Host.Frame();
        Assert.True(boneBody.isKinematic && !boneCollider.enabled);

        // The speed threshold lies between 5 and 6: at 5 nothing changes, while at 6 the bone
        // turns physical and health drops from 200 to 99, a loss of 101.
        car.velocity = new Vector3(0, 0, 5);
        enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(car.transform));
        Assert.True(boneBody.isKinematic && enemy.Health == 200);
        car.velocity = new Vector3(0, 0, 6);
        enemy.gameObject.SendMessage("OnCollisionEnter", new Collision(car.transform));
        Assert.True(!boneBody.isKinematic && boneCollider.enabled);
        Assert.Equal(99, enemy.Health);
    }

    private static Event_Wall Wall()
    {
        // A single kinematic stone lets the test see it released and later destroyed.
        Event_Wall wall = Obj("WallTrigger").AddComponent<Event_Wall>();
        wall.wall = Obj("Wall");
        Rigidbody stone = Obj("Stone").AddComponent<Rigidbody>();
        stone.isKinematic = true;
        wall.stones = new List<Rigidbody> { stone };
        return wall;
    }

    [Fact]
    public void CarBreaksThroughTheWall()
    {
        Event_Wall wall = Wall();
        Rigidbody stone = wall.stones[0];
        Host.Frame();

        // The car frees the stone and sends event_wall at once; the trigger object is gone after
        // the next frame while the wall stays, and the stone is removed between 4.9 s and 5.1 s.
        Enter(wall, Car());
        Assert.False(stone.isKinematic);
        Assert.Equal(new[] { "event_wall" }, Analytics.sentEvents);
        Host.Frame();
        Assert.False(wall);
        Assert.True(wall.wall);
        Host.Run(4.9f);
        Assert.True(stone);
        Host.Run(0.2f);
        Assert.False(stone);
    }

    [Fact]
    public void WallIsGoneAtStartFromCheckpointNine()
    {
        // From checkpoint 9 the first frame removes both the trigger and the wall.
        PlayerPrefs.SetInt("SavePoint", 9);
        Event_Wall wall = Wall();
        Host.Frame();
        Assert.False(wall);
        Assert.False(wall.wall);
    }

    [Fact]
    public void CarDropsTheGateWithOneSoundingExplosion()
    {
        GateTrigger gate = Obj("GateTrigger").AddComponent<GateTrigger>();
        Rigidbody leaf = Obj("Gate").AddComponent<Rigidbody>();
        leaf.isKinematic = true;
        gate.gate = new[] { leaf };
        gate.explosionPoint = Obj("ExplosionPoint", x: 5).transform;
        gate.explosionPrefab = Obj("GateBlast");
        gate.explosionFX = new AudioClip();
        Collider car = Car();
        Host.Frame();

        // Entering twice still leaves one blast copy and one playing audio source, so only the
        // first contact counts; that copy is destroyed between 1.4 s and 1.6 s.
        Enter(gate, car);
        Enter(gate, car);
        Assert.False(leaf.isKinematic);
        Assert.Equal(2, Count("GateBlast"));
        AudioSource sound = Object.FindObjectsOfType<AudioSource>().Single();
        Assert.True(sound.isPlaying && sound.clip == gate.explosionFX);
        Host.Run(1.4f);
        Assert.Equal(2, Count("GateBlast"));
        Host.Run(0.2f);
        Assert.Equal(1, Count("GateBlast"));
    }

    [Fact]
    public void CrateTankBodyVehicleGunAndTankRiderDoTheirPart()
    {
        Rigidbody crate = Obj("Crate").AddComponent<Rigidbody>();
        crate.isKinematic = true;
        InteractiveCrate interactive = crate.gameObject.AddComponent<InteractiveCrate>();
        Rigidbody tank = Obj("Tank").AddComponent<Rigidbody>();
        tank.gameObject.AddComponent<RigidbodyBody>();
        VehicleFire turret = Obj("Turret").AddComponent<VehicleFire>();
        turret.playerShooting = Obj("Gun").AddComponent<PlayerShooting>();
        CharacterHealth rider = Character("Enemy");
        rider.gameObject.AddComponent<EnemyOnTank>();
        Host.Frame();

        // After the first frame the turret's PlayerShooting is disabled.
        Assert.False(turret.playerShooting.enabled);
        Enter(interactive, Car());
        Assert.False(crate.isKinematic);
        // Killing the rider moves it to y -100; the tank's mass stays 1 until about 2 s and then
        // becomes 9000, and the rider is destroyed between 9.9 s and 10.1 s.
        rider.Deal(100);
        Assert.Equal(-100, rider.transform.position.y);
        Host.Run(1.9f);
        Assert.Equal(1, tank.mass);
        Host.Run(0.2f);
        Assert.Equal(9000, tank.mass);
        Host.Run(7.8f);
        Assert.True(rider);
        Host.Run(0.2f);
        Assert.False(rider);
    }
}
