// Engine stand-in (not the engine): the UI components the scripts fill; no picture is drawn.
using System;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        float fill = 1;

        /// <summary>Kept within 0..1.</summary>
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        float amount;

        /// <summary>Kept within 0..1.</summary>
        public float value { get => amount; set => amount = Math.Clamp(value, 0, 1); }
    }
}

// Imported by the scripts and not used by them.
namespace UnityEngine.SceneManagement
{
}

namespace UnityEngine.Advertisements
{
}
