// Stand-in for the Unity engine's UI components (Image, Text, Slider), scene loading, analytics
// (the event names sent are recorded) and the ad service (the ads asked for are recorded; no ad is
// shown). None of these services is rebuilt.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1);
    }

    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Host.Load(sceneName);
        }
    }
}

namespace UnityEngine.Analytics
{
    public static class Analytics
    {
        public static readonly List<string> sentEvents = new List<string>();

        public static void CustomEvent(string customEventName)
        {
            sentEvents.Add(customEventName);
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static readonly List<string> shown = new List<string>();

        public static void Show(string placementId)
        {
            Console.WriteLine("Ad at " + placementId);
            shown.Add(placementId);
        }
    }
}
