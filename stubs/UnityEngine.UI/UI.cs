// Stand-in for the game engine's UI package (UnityEngine.UI): texts, images, buttons, toggles and
// sliders keep what a player would see; nothing is drawn. A tap reaches them through the host.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0.196f, 0.196f, 0.196f, 1f);
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
        float fill = 1f;

        /// <summary>
        /// Clamped to 0..1.
        /// </summary>
        public float fillAmount
        {
            get { return fill; }
            set { fill = Math.Clamp(value, 0f, 1f); }
        }
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        /// <summary>
        /// Host-facing: what the scene wires to a tap.
        /// </summary>
        public Action onClick;
    }

    public class Button : Selectable
    {
    }

    public class Toggle : Selectable
    {
        ToggleGroup toggleGroup;
        bool on;

        public ToggleGroup group
        {
            get { return toggleGroup; }
            set
            {
                toggleGroup = value;
                value.toggles.Add(this);
            }
        }

        /// <summary>
        /// Turning a toggle on turns the others of its group off.
        /// </summary>
        public bool isOn
        {
            get { return on; }
            set
            {
                on = value;
                if (value && group != null)
                {
                    foreach (Toggle other in group.toggles.Where(t => t != this))
                    {
                        other.on = false;
                    }
                }
            }
        }
    }

    public class ToggleGroup : Behaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public IEnumerable<Toggle> ActiveToggles()
        {
            return toggles.Where(t => t.isOn);
        }
    }

    public class Slider : Selectable
    {
        public float value;
    }
}
