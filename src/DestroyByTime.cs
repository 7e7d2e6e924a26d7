/*
 * Destroys its own game object `time` seconds after the script starts.
 */
using UnityEngine;

public class DestroyByTime : MonoBehaviour
{
    public float time;

    void Start()
    {
        Destroy(gameObject, time);
    }
}
