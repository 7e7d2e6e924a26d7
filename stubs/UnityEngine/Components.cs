// Stand-in for the Unity engine's rendering, sound and animation components as the scripts use
// them: Renderer and Material (colours by property name), AudioSource and AudioClip (nothing is
// heard; Play marks the source playing), Animator (remembers the triggers set), Sprite and
// CanvasGroup.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material[] sharedMaterials = new Material[0];
        private Material[] instances;

        public Material[] materials
        {
            get { return instances ?? (instances = sharedMaterials.Select(m => new Material(m)).ToArray()); }
        }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Color> colors;

        public Material()
        {
            colors = new Dictionary<string, Color>();
        }

        public Material(Material source)
        {
            colors = new Dictionary<string, Color>(source.colors);
        }

        public void SetColor(string name, Color value)
        {
            colors[name] = value;
        }

        public Color GetColor(string name)
        {
            return colors.TryGetValue(name, out Color value) ? value : new Color(0, 0, 0, 0);
        }
    }

    public class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public bool isPlaying { get; private set; }

        /// <summary>
        /// isPlaying stays true here even after the clip's length has passed, unlike Unity, where
        /// it turns false when playback ends.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var go = new GameObject("One shot audio");
            go.transform.position = position;
            AudioSource source = go.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Object.Destroy(go, clip.length);
        }
    }

    public class Animator : Behaviour
    {
        public readonly List<string> triggers = new List<string>();

        /// <summary>
        /// Triggers are only recorded here: nothing plays, and unlike in Unity they are never
        /// consumed or reset.
        /// </summary>
        public void SetTrigger(string name)
        {
            triggers.Add(name);
        }
    }

    public class Sprite : Object
    {
    }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }
}
