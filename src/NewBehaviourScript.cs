using UnityEngine;

/// <summary>
/// Both lifecycle methods are empty, so this component does nothing.
/// </summary>
public class NewBehaviourScript : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
