/*
 * Holds the driving and on-foot control panels, action buttons and a message text, and publishes
 * them through a static Instance that each Awake overwrites.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameController : MonoBehaviour 
{
    public GameObject carControls;
    public GameObject tpsControls;
    public GameObject buttonGetInOutCar;
    public GameObject buttonPlantBomb;
    public Text message;

    public static GameController Instance;

    void Awake()
    {
        Instance = this;
    }

    void Update()
    {
    }

}
