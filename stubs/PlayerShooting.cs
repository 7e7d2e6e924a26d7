// Stand-in for the sample project's PlayerShooting script, which the vehicle gun switches off.
using UnityEngine;

namespace CompleteProject
{
    public class PlayerShooting : MonoBehaviour
    {
    }
}
