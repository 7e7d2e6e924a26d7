/*
 * Counts hits down from hPBomb and explodes when the count reaches zero. The explosion plays a
 * sound, spawns an effect, damages characters in radiusExpl and starts HangarExplosion chains. The
 * bomb object itself stays in the scene.
 */
using CoverShooter;
using UnityEngine;

public class Bombs : MonoBehaviour {

    public GameObject boom;
    public float radiusExpl;
    public float damageExpl;

    /// <summary>
    /// Static, so every Bombs instance shares it: after any one explodes, the rest ignore reaching
    /// zero. Each Start resets it to false.
    /// </summary>
    private static bool isBombExplosion;
    public int hPBomb;
    private AudioSource sound;
    private int currentHPBomb;

    // Use this for initialization
    void Start()
    {
        isBombExplosion = false;
        currentHPBomb = hPBomb;
        sound = GetComponent<AudioSource>();
    }

    public void TakeDamage()
    {
        currentHPBomb--;
        if (currentHPBomb == 0 && !isBombExplosion)
        {
            isBombExplosion = true;
            Boom();
        }
    }

    void Boom()
    {
        sound.Play();
        // The effect is parented to the bomb, so it follows the bomb's transform until it is
        // destroyed after 2 s.
        GameObject obj = Instantiate(boom, transform);
        Destroy(obj, 2f);
        Collider[] colliders = Physics.OverlapSphere(transform.position, radiusExpl);
        foreach (Collider hit in colliders)
        {
            switch (hit.tag)
            {
                case "HangarExpl":
                    hit.GetComponent<HangarExplosion>().ExplosionDestruction();
                    break;
                case "Player":
                    hit.GetComponent<CharacterHealth>().Deal(damageExpl);
                    break;
                case "Enemy":
                    hit.GetComponent<CharacterHealth>().Deal(damageExpl);
                    break;
            }
        }
        colliders = null;
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, radiusExpl);
    }
}
