/*
 * Shows smoke once the car's health drops to 500 or below. OnDead spawns a two-second explosion
 * and ejects the occupant through DeadExit. After 0.1 seconds it deals 100 damage to the
 * Player-tagged object and destroys the car.
 */
using UnityEngine;
using System.Collections;

public class DeadCar : MonoBehaviour 
{
    public GameObject explosion;
    public GameObject smoke;
    private RCC_EnterExitCar exit;
    private CoverShooter.CharacterHealth ch;

    void Start()
    {
        exit = GetComponent<RCC_EnterExitCar>();
        ch = GetComponent<CoverShooter.CharacterHealth>();
    }

    void Update()
    {
        if (ch.Health <= 500)
        {
            smoke.SetActive(true);
        }
    }

	public void OnDead () 
    {
        StartCoroutine(OnDeadIE());
	}
    
    IEnumerator OnDeadIE()
    {
        // The explosion is parented to the car's parent, so it survives the car's destruction.
        GameObject GO = Instantiate(explosion, transform.position, Quaternion.identity, transform.parent);
        GO.AddComponent<DestroyByTime>().time = 2;
        exit.DeadExit();
        yield return new WaitForSeconds(0.1f);
        GameObject.FindGameObjectWithTag("Player").GetComponent<CoverShooter.CharacterHealth>().Deal(100);
        Destroy(gameObject);
    }
}
