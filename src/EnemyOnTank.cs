/*
 * On death, drops the object 100 units down and destroys it after 10 s.
 */
using UnityEngine;

public class EnemyOnTank : MonoBehaviour
{
    public void OnDead()
    {
        transform.Translate(Vector3.down*100);
        Destroy(gameObject, 10f);
            
    }
}
