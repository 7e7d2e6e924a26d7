/*
 * Each Push call flips the Perech image between shown and hidden.
 */
using UnityEngine;
using UnityEngine.UI;

public class AutoCross : MonoBehaviour
{

    public Image Perech;
    public void Push()
    {
        Perech.enabled = !Perech.enabled;
    }
}
