/*
 * Increments the event manager's last-sector counter once when this character's health reaches
 * zero, then removes this component.
 */
using UnityEngine;

public class EnemiesLastSector : MonoBehaviour 
{
    CoverShooter.CharacterHealth ch;

    void Start () 
    {
        ch = GetComponent<CoverShooter.CharacterHealth>();	
	}

    void Update()
    {
        if (ch.Health <= 0)
        {
            EventManager.instance.EnemiesLastSector++;
            Destroy(this);
        }
    }
}
