/*
 * Each TakeDamage call counts one hit down from hPBomb. When the count reaches zero, Boom spawns
 * an effect, hurts characters, hides covers inside radiusExpl and then destroys the box.
 */
using UnityEngine;

public class AmmoBox : MonoBehaviour {

    public GameObject boom;
    public float radiusExpl;
    public float damageExpl;

    public int hPBomb;
    private int currentHPBomb;

	// Use this for initialization
	void Start () {
        currentHPBomb = hPBomb;
	}

    public void TakeDamage()
    {
        currentHPBomb--;
        // Fires only on the exact step to zero: with hPBomb 3, the third call explodes.
        if (currentHPBomb == 0)
        {
            Boom();
        }
    }

    void Boom()
    {
        GameObject obj = Instantiate(boom, transform.position, Quaternion.identity, transform.parent);
        Destroy(obj, 2f);
        // Every collider within radiusExpl of the box is checked once. Player and Enemy tags
        // receive damageExpl, and Cover objects are deactivated rather than destroyed.
        Collider[] colliders = Physics.OverlapSphere(transform.position, radiusExpl);
        foreach (Collider hit in colliders)
        {
            switch (hit.tag)
            {
                case "Player":
                    hit.GetComponent<CoverShooter.CharacterHealth>().Deal(damageExpl);
                    break;
                case "Enemy":
                    hit.GetComponent<CoverShooter.CharacterHealth>().Deal(damageExpl);
                    break;
                case "Cover":
                    hit.gameObject.SetActive(false);
                    break;
            }
        }
        colliders = null;
        Destroy(gameObject);
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, radiusExpl);
    }
}
