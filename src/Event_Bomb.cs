using UnityEngine;

/// <summary>
/// Both lifecycle methods are empty, so attaching this component adds no behaviour at all.
/// </summary>
public class Event_Bomb : MonoBehaviour
{
    void Start()
    {

    }

    // Update is called once per frame
    void Update () {

    }
}
