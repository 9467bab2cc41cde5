// Stands in for TouchControlsKit, the on-screen touch sticks package, which no registry serves: each
// stick's axes hold what the host set with SetAxis until it sets them again.
using System.Collections.Generic;

namespace TouchControlsKit
{
    public static class InputManager
    {
        private static readonly Dictionary<(string, string), float> axes = new Dictionary<(string, string), float>();

        public static float GetAxis(string controllerName, string axisName) => axes.GetValueOrDefault((controllerName, axisName));

        public static void SetAxis(string controllerName, string axisName, float value) => axes[(controllerName, axisName)] = value;
    }
}
