/*
 * A cistern explodes when its hit count from hPTank reaches zero, or half a second after a
 * neighbouring cistern's blast reaches it. The explosion swaps the model for a wreck at spawn,
 * turns on the flame with a 30 s DestroyByTime, damages characters and starts nearby cisterns. The
 * object is then destroyed 4 s later. Only the first cistern brought down by hits sets CisternExpl
 * and destroys three objects found by name.
 */
using CoverShooter;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Cistern : MonoBehaviour {

    public GameObject waterFaucet;
    public GameObject boom;
    public Transform spawn;
    public GameObject destrCistern;
    public GameObject flame;
    public float radiusExpl;
    public float damageExpl;

    /// <summary>
    /// Static across all cisterns and reset in each Start, so only one cistern per scene reports
    /// the event.
    /// </summary>
    private static bool isCisternExplosion;
    public int hPTank;
    private AudioSource sound;
    private int currentHPTank;
    /// <summary>
    /// Boom sets this first, so a cistern explodes once whether it is shot or caught in a chain.
    /// </summary>
    private bool expl;

    // Use this for initialization
    void Start()
    {
        isCisternExplosion = false;
        currentHPTank = hPTank;
        sound = GetComponent<AudioSource>();
    }

    public void TakeDamage()
    {
        currentHPTank--;
        if (currentHPTank == 0 && !expl)
        {
            if (!isCisternExplosion)
            {
                isCisternExplosion = true;
                EventManager.instance.CisternExpl = true;
                DestroingEvents();
            }
            Boom();
        }
    }

    public void ExplosionDestruction()
    {
        StartCoroutine(ExplosionDestructionIE());
    }

    IEnumerator ExplosionDestructionIE()
    {
        // The delay spreads a chain out in time: each cistern a blast reaches goes off 0.5 s
        // later.
        yield return new WaitForSeconds(0.5f);
        if (!expl)
        {
            Boom();
        }
    }

    void Boom()
    {
        expl = true;
        sound.Play();
        Destroy(transform.GetChild(0).gameObject);
        Destroy(waterFaucet);
        Instantiate(destrCistern, spawn);
        flame.SetActive(true);
        flame.AddComponent<DestroyByTime>().time = 30f;
        GameObject obj = Instantiate(boom, transform);
        Destroy(obj, 2f);
        Collider[] colliders = Physics.OverlapSphere(transform.position, radiusExpl);
        foreach (Collider hit in colliders)
        {
            if (hit.tag == "Cistern")
            {
                // GetComponentInParent lets the tagged collider sit on a child of the cistern.
                hit.GetComponentInParent<Cistern>().ExplosionDestruction();
            }
            else if (hit.tag == "Player")
            {
                hit.GetComponent<CharacterHealth>().Deal(damageExpl);
            }
            else if (hit.tag == "Enemy")
            {
                hit.GetComponent<CharacterHealth>().Deal(damageExpl);
            }
        }
        colliders = null;
        Destroy(gameObject, 4f);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, radiusExpl);
    }

    void DestroingEvents()
    {
        Destroy(GameObject.Find("Event_Tap_1"));
        Destroy(GameObject.Find("Event_Tap_2"));
        Destroy(GameObject.Find("Event_Tap_3"));
    }
}
