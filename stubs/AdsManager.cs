// Stand-in for the ads manager asset: a script whose Awake makes it Instance and that hands each
// request on to the ad service stand-in (UnityEngine.Advertisements). Ads are not rebuilt.
using UnityEngine;
using UnityEngine.Advertisements;

public enum Location { Loading, MissionEnd }

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance;

    private void Awake()
    {
        Instance = this;
    }

    public void ShowAds(Location location)
    {
        Advertisement.Show(location.ToString());
    }
}
