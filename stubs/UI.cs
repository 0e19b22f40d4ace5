// Stand-in for Unity's UI package: texts, the meter slider and buttons whose onClick the example
// fills as the scene's OnClick would.
using System;

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text = "";
    }

    public class Slider : Component
    {
        public float value;
    }

    public class Button : Component
    {
        public bool interactable = true;
        public Action onClick;
    }
}
