using UnityEngine;

public class Finish : MonoBehaviour
{
    public GameObject gameComplete;

    void OnTriggerEnter(Collider other)
    {
        if (other.transform.root.CompareTag("Player"))
        {
            // Nearly zero freezes play, and GameMenu's Escape leaves play frozen at any scale below
            // 0.1 while its pause screen is hidden.
            Time.timeScale = 0.000000001f;
            gameComplete.SetActive(true);
            if (AdsManager.Instance)
            {
                AdsManager.Instance.ShowAds(Location.MissionEnd);
            }
        }
    }
}
