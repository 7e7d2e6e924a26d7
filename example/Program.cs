// The host's part for the game's scripts, as the engine would do it: loads the menu scene and then
// the game scene, built from the project's own classes on the engine stand-in, runs frames and
// sends what a player's presses and the physics would send, printing what the screen shows.
using System;
using System.Collections.Generic;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;

Host.NewScene();

// The menu scene: Play, the easy skill, sector 1.
new GameObject("AdsManager").AddComponent<AdsManager>();
MainMenu menu = new GameObject("MainMenu").AddComponent<MainMenu>();
menu.gameSceneName = "Game";
menu.menuGui = new GameObject("MenuGui");
menu.menuGuiAm = new GameObject("MenuGuiAm");
menu.selectSkillGui = Hidden("SelectSkillGui");
menu.selectLevelGui = Hidden("SelectLevelGui");
menu.loadingGui = Hidden("LoadingGui");
Host.Frame();
menu.OnBtnPlay();
menu.OnBtnSkill(0);
menu.OnBtnSector(1);
while (Host.LoadedScenes.Count == 0)
    Host.Frame();

// The game scene's main objects.
GameObject messageText = new GameObject("MessageText");
messageText.AddComponent<Text>();
messageText.AddComponent<Animator>();
GameObject eventButton = new GameObject("EventButton");
eventButton.AddComponent<Image>();
eventButton.AddComponent<CanvasGroup>().alpha = 0;
PushButton pushButton = eventButton.AddComponent<PushButton>();
GameObject eventSlider = Hidden("EventSlider");
eventSlider.AddComponent<Slider>();

GameObject manager = Hidden("EventManager");
manager.AddComponent<Message>().messageObj = messageText;
EventButton eb = manager.AddComponent<EventButton>();
eb.eventButton = eventButton;
eb.eventSlider = eventSlider;
EventManager em = manager.AddComponent<EventManager>();
em.enemyText = new GameObject("EnemyTextPanel").AddComponent<Animator>();
em.gameComplete = Hidden("GameComplete");
em.numberOfEnemies = new EnemiesLastSector[0];
manager.SetActive(true);
GameObject audio = new GameObject("AudioEffects");
audio.AddComponent<AudioSource>();
audio.AddComponent<AudioEffects>();

GameObject player = new GameObject("Player") { tag = "Player" };
player.AddComponent<CharacterHealth>();
player.AddComponent<ThirdPersonController>();
player.AddComponent<Collider>();
new GameObject("Camera").AddComponent<ThirdPersonCamera>();
new GameObject("SavePont1").AddComponent<SavePont>().id = 1;

CounterEnemies counter = new GameObject("CounterEnemies").AddComponent<CounterEnemies>();
counter.enemyText = new GameObject("EnemyText").AddComponent<Text>();
counter.sector1 = new List<CharacterMotor>();
var enemies = new List<CharacterHealth>();
for (int i = 0; i < 2; i++)
{
    GameObject enemy = new GameObject("Enemy" + i) { tag = "Enemy" };
    counter.sector1.Add(enemy.AddComponent<CharacterMotor>());
    enemies.Add(enemy.AddComponent<CharacterHealth>());
}

Event_Canister canister = new GameObject("Event_Canister").AddComponent<Event_Canister>();
Event_Tap tap = new GameObject("Event_Tap_1").AddComponent<Event_Tap>();
tap.fillRate = 0.5f;
Event_Car car = new GameObject("Event_Car").AddComponent<Event_Car>();
car.fillRate = 0.5f;
car.textWithoutFuel = "The car has no fuel.";
Host.Frame();
Show("The game scene starts");

// A short stretch of play.
foreach (CharacterHealth enemy in enemies)
    enemy.Deal(enemy.Health);
Host.Frame();
Show("Both enemies are shot");

Visit(canister, () => em.HaveCanister);
Show("The canister is taken");
Visit(tap, () => em.CanisterFull);
Show("The canister is filled at the tap");
Visit(car, () => em.FuelFull);
Show("The canister is poured into the car");

GameObject Hidden(string name)
{
    var go = new GameObject(name);
    go.SetActive(false);
    return go;
}

// The player walks into the trigger, presses the event button, waits until it is done and walks out.
void Visit(Component trigger, Func<bool> done)
{
    trigger.gameObject.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
    pushButton.Push();
    for (int frame = 0; frame < 1000 && !done(); frame++)
        Host.Frame();
    trigger.gameObject.SendMessage("OnTriggerExit", player.GetComponent<Collider>());
    Host.Frame();
}

void Show(string step)
{
    Console.WriteLine(step + ":");
    Console.WriteLine("  message: " + (messageText.activeSelf ? messageText.GetComponent<Text>().text : ""));
    Console.WriteLine("  " + counter.enemyText.text);
    Console.WriteLine("  canister held: " + em.HaveCanister + ", full: " + em.CanisterFull + "; car fuelled: " + em.FuelFull);
}
