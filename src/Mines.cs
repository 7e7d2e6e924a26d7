/*
 * A mine blows up on the first Car or Player collider that touches it. It deals 200 damage, spawns
 * an effect with a 2 s DestroyByTime and destroys itself.
 */
using CoverShooter;
using UnityEngine;

public class Mines : MonoBehaviour {

    public float force;
    public float explotionRadius;

    public GameObject explosion;

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Car")
        {
            // The Car collider sits two levels below the object holding the Rigidbody and
            // CharacterHealth. That object is also pushed away from the mine.
            other.transform.parent.parent.GetComponent<Rigidbody>().AddExplosionForce(force, transform.position, explotionRadius);
            other.transform.parent.parent.GetComponent<CharacterHealth>().Deal(200f);
            GameObject obj = Instantiate(explosion, transform.position, Quaternion.identity, transform.parent);
            obj.AddComponent<DestroyByTime>().time = 2f;
            Destroy(gameObject);
        }
        if (other.tag == "Player")
        {
            other.GetComponent<CharacterHealth>().Deal(200f);
            GameObject obj = Instantiate(explosion, transform.position, Quaternion.identity, transform.parent);
            obj.AddComponent<DestroyByTime>().time = 2f;
            Destroy(gameObject);

        }

    }

    void OnDrawGizmos()
    {
        Gizmos.DrawWireSphere(transform.position, 2f);
    }
}
