/*
 * A hangar charge explodes half a second after ExplosionDestruction is first called. It damages
 * characters in radiusExpl and calls every other charge in range, so a chain spreads. A static
 * counter tallies explosions across all charges, and the sixth one calls bombTrigger.Explode once.
 */
using CoverShooter;
using System.Collections;
using UnityEngine;

public class HangarExplosion : MonoBehaviour {

    public BombTrigger bombTrigger;
    public GameObject boom;
    public float radiusExpl;
    public float damageExpl;

    private AudioSource sound;
    private int currentHPBomb;
    private bool expl;
    /// <summary>
    /// Shared by all instances and zeroed in each Start, together with bigExpl.
    /// </summary>
    static int counter;
    static bool bigExpl;

    // Use this for initialization
    void Start()
    {
        expl = false;
        bigExpl = false;
        counter = 0;
        sound = GetComponent<AudioSource>();
    }

    public void ExplosionDestruction()
    {
        if (!expl)
        {
            StartCoroutine(ExplosionDestructionIE());
        }
    }

    IEnumerator ExplosionDestructionIE()
    {
        // Set before the wait, so calls during the half second are ignored.
        expl = true;
        yield return new WaitForSeconds(0.5f);
        counter++;
        sound.Play();
        GameObject obj = Instantiate(boom, transform);
        Destroy(obj, 2f);
        Collider[] colliders = Physics.OverlapSphere(transform.position, radiusExpl);
        foreach (Collider hit in colliders)
        {
            if (hit.tag == "HangarExpl")
            {
                hit.GetComponent<HangarExplosion>().ExplosionDestruction();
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
        // Example: with six charges caught in one chain, the sixth to finish its delay triggers
        // the big explosion.
        if (counter == 6 && !bigExpl)
        {
            bigExpl = true;
            bombTrigger.Explode();
        }
    }

}
