// Stand-in for the touch-control package (ControlFreak2): on-screen buttons, held by the host.
using System.Collections.Generic;

namespace ControlFreak2
{
    public static class CF2Input
    {
        /// <summary>
        /// Host-facing: the names of the on-screen buttons held now.
        /// </summary>
        public static readonly HashSet<string> held = new HashSet<string>();

        /// <summary>
        /// True while the on-screen button of that name is held.
        /// </summary>
        public static bool GetButton(string buttonName)
        {
            return held.Contains(buttonName);
        }
    }
}
