/*
 * Shared base for the scene tests: its constructor resets the scene, and its static helpers build
 * named, tagged and positioned objects, characters with health, the game scene's event manager,
 * shortcuts that read the message text and event button, and fake trigger messages. Tests run one
 * at a time because every test rewrites shared static state such as the scene, PlayerPrefs and the
 * recorder lists.
 */
using System.Linq;
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh scene of the engine stand-in and builds what its job needs.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        // xUnit creates a new instance for each test, so this runs before every test body.
        Host.NewScene();
    }

    protected static GameObject Obj(string name, string tag = "Untagged", float x = 0, float z = 0)
    {
        // Only x and z are set, with y fixed at 0, so tests can spread objects over the ground
        // plane, for example a car spawn at x 5.
        var go = new GameObject(name) { tag = tag };
        go.transform.position = new Vector3(x, 0, z);
        return go;
    }

    protected static GameObject Hidden(string name)
    {
        GameObject go = Obj(name);
        // Deactivated at once so callers can add components and fill in their fields before
        // SetActive(true) lets them start.
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Name and tag are both the given tag, the Collider lets Enter and Exit pass the character to
    /// trigger handlers, and MaxHealth defaults to 100.
    /// </summary>
    protected static CharacterHealth Character(string tag, float x = 0, float health = 100)
    {
        GameObject go = Obj(tag, tag, x);
        go.AddComponent<Collider>();
        go.AddComponent<CharacterMotor>();
        CharacterHealth ch = go.AddComponent<CharacterHealth>();
        ch.MaxHealth = health;
        return ch;
    }

    /// <summary>The game scene's event manager with its Message, EventButton (button with PushButton, slider) and AudioEffects.</summary>
    protected static EventManager Events()
    {
        GameObject text = Obj("MessageText");
        text.AddComponent<Text>();
        text.AddComponent<Animator>();
        GameObject button = Obj("EventButton");
        button.AddComponent<Image>();
        button.AddComponent<CanvasGroup>().alpha = 0;
        button.AddComponent<PushButton>();
        GameObject slider = Hidden("EventSlider");
        slider.AddComponent<Slider>();

        // The manager stays hidden until its Message, EventButton and EventManager fields are set,
        // then is activated in one step; the button starts at alpha 0, which ButtonShown reads as
        // hidden.
        GameObject go = Hidden("EventManager");
        go.AddComponent<Message>().messageObj = text;
        EventButton eb = go.AddComponent<EventButton>();
        eb.eventButton = button;
        eb.eventSlider = slider;
        EventManager em = go.AddComponent<EventManager>();
        em.enemyText = Obj("EnemyText").AddComponent<Animator>();
        em.gameComplete = Hidden("GameComplete");
        em.numberOfEnemies = new EnemiesLastSector[0];
        go.SetActive(true);

        GameObject audio = Obj("AudioEffects");
        audio.AddComponent<AudioSource>();
        audio.AddComponent<AudioEffects>();
        // A frame runs so the new components have started before the caller uses the returned
        // manager.
        Host.Frame();
        return em;
    }

    protected static string MessageText => EventManager.instance.message.messageObj.GetComponent<Text>().text;

    protected static bool ButtonShown => EventManager.instance.eb.eventButton.GetComponent<CanvasGroup>().alpha == 1;

    protected static PushButton Button => EventManager.instance.eb.eventButton.GetComponent<PushButton>();

    protected static void Enter(Component trigger, Component other) => Send(trigger, "OnTriggerEnter", other);

    protected static void Exit(Component trigger, Component other) => Send(trigger, "OnTriggerExit", other);

    /// <summary>
    /// Calls the named handler on the trigger's object with the other object's Collider as its
    /// argument, the same shape as a physics trigger callback.
    /// </summary>
    protected static void Send(Component trigger, string message, Component other)
    {
        trigger.gameObject.SendMessage(message, other.GetComponent<Collider>());
    }

    /// <summary>
    /// Counts scene objects by exact name, so the original and any created copies with the same
    /// name are counted together when checking how many were spawned.
    /// </summary>
    protected static int Count(string name) => Object.FindObjectsOfType<Transform>().Count(t => t.name == name);
}
