// Stand-in for the car kit's scripts that the game calls: entering and leaving a car, and the car
// controller that a failed mission switches off.
using UnityEngine;

public class RCC_EnterExitCar : MonoBehaviour
{
    public bool isPlayerIn;
    public GameObject player;

    public void DeadExit()
    {
        if (!isPlayerIn)
            return;
        player.SetActive(true);
        player.transform.position = transform.position + transform.rotation * new Vector3(-2, 0, 0);
        isPlayerIn = false;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
}
