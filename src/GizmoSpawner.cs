/*
 * Draws a one-unit blue wire cube at the object in the editor.
 */
using UnityEngine;

public class GizmoSpawner : MonoBehaviour {

    void OnDrawGizmos()
    {
        Gizmos.color = Color.blue;
        Gizmos.DrawWireCube(transform.position, Vector3.one);
    }
}
