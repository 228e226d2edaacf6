// Stand-in for Unity's UI package (UnityEngine.UI), written for this project: Unity can't run
// here. Text, Image, Slider and Button with only the members that the game's scripts call.
// Slider.value is clamped to 0..1, as with the default minimum and maximum.
using UnityEngine.EventSystems;

namespace UnityEngine.EventSystems
{
    public class UIBehaviour : MonoBehaviour
    {
        public bool IsActive()
        {
            return isActiveAndEnabled;
        }
    }
}

namespace UnityEngine.UI
{
    public class Graphic : UIBehaviour
    {
        public Color color = Color.white;
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Selectable : UIBehaviour
    {
    }

    public class Button : Selectable
    {
    }

    public class Slider : Selectable
    {
        float sliderValue;

        public float value
        {
            get { return sliderValue; }
            set { sliderValue = Mathf.Clamp01(value); }
        }
    }
}

namespace UnityEngine.Events
{
    /// <summary>
    /// The scripts name this namespace but call nothing in it; C# needs a type for it to exist.
    /// </summary>
    public delegate void UnityAction();
}
