/*
 * Spawns the boom effect at this object and removes it after two seconds. It then deals damageExpl
 * to each Player- or Enemy-tagged collider within radiusExpl.
 */
using CoverShooter;
using UnityEngine;

public class BombTrigger : MonoBehaviour
{
    public GameObject boom;
    public float radiusExpl;
    public float damageExpl;

    public void Explode()
    {
        GameObject obj = Instantiate(boom, transform.position, Quaternion.identity);
        Destroy(obj, 2f);
        Collider[] colliders = Physics.OverlapSphere(transform.position, radiusExpl);
        foreach (Collider hit in colliders)
        {
            if (hit.tag == "Player" || hit.tag == "Enemy")
            {
                hit.GetComponent<CharacterHealth>().Deal(damageExpl);
            }
        }
    }
}
