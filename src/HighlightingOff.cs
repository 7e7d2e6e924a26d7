/*
 * Stop ends the linked Highlighting pulse and hides the arrow object.
 */
using UnityEngine;

public class HighlightingOff : MonoBehaviour
{
    public GameObject arrow;
    public Highlighting highlighting;

	// Use this for initialization
	void Start ()
    {
	}

    public void Stop()
    {
        highlighting.Stop();
        arrow.SetActive(false);
    }
}
