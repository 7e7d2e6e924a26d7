/*
 * Pulses the emission of every material on the renderers in rend until Stop is called. Start
 * gathers the materials, Update drives _EmissionColor between black and 0.3 grey, and Stop
 * disables the component and sets emission back to black.
 */
using UnityEngine;
using System.Collections.Generic;

public class Highlighting : MonoBehaviour {

    public Renderer[] rend;

    private List<Material> mat = new List<Material> ();

	// Use this for initialization
	public void Start () {
        this.enabled = true;

        foreach (var r in rend)
        {
            foreach (var m in r.materials)
            {
                mat.Add(m);
            }
        }
	}
	
	// Update is called once per frame
	void Update () {

        if (!this.enabled)
            return;

        // Time.time * 0.2 ping-ponged over 0.3 takes 1.5 s to rise and 1.5 s to fall.
        var blinkColor = Mathf.PingPong(Time.time * 0.2f, 0.3f);

        foreach (var m in mat)
        {
            m.SetColor("_EmissionColor", new Color(blinkColor, blinkColor, blinkColor));
        }        
	}

    public void Stop()
    {
        this.enabled = false;

        foreach (var m in mat)
        {
            m.SetColor("_EmissionColor", new Color(0, 0, 0));
        }
    }
}
