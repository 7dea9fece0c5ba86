// Stand-in for Unity's Input System package: actions bound to control paths such as
// "<Keyboard>/upArrow", with the host side that presses a control and sets a control's value.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.InputSystem
{
    public class InputAction
    {
        // Control path to its part in a 2D-vector composite; null for a plain binding.
        readonly Dictionary<string, string> bindings = new Dictionary<string, string>();

        public event System.Action<CallbackContext> performed;

        public InputAction(string name = null, string binding = null)
        {
            if (binding != null) bindings[binding] = null;
        }

        public CompositeSyntax AddCompositeBinding(string composite) => new CompositeSyntax(this);

        public void Enable()
        {
            if (!InputSystem.enabled.Contains(this)) InputSystem.enabled.Add(this);
        }

        public void Disable() => InputSystem.enabled.Remove(this);

        // A plain binding reads its control's value; a composite sums the directions of its pressed keys.
        public T ReadValue<T>() where T : struct
        {
            float x = 0, y = 0;
            object value = default(T);
            foreach (var (path, part) in bindings)
            {
                if (!InputSystem.controls.TryGetValue(path, out var control)) continue;
                if (part == null) value = control;
                x += part == "Right" ? 1 : part == "Left" ? -1 : 0;
                y += part == "Up" ? 1 : part == "Down" ? -1 : 0;
            }
            return bindings.ContainsValue(null) ? (T)value : (T)(object)new Vector2(x, y);
        }

        internal void Press(string path)
        {
            if (bindings.ContainsKey(path)) performed?.Invoke(new CallbackContext(this));
        }

        public struct CallbackContext
        {
            readonly InputAction action;
            public CallbackContext(InputAction action) { this.action = action; }
            public T ReadValue<T>() where T : struct => action.ReadValue<T>();
        }

        public struct CompositeSyntax
        {
            readonly InputAction action;
            public CompositeSyntax(InputAction action) { this.action = action; }

            public CompositeSyntax With(string part, string binding)
            {
                action.bindings[binding] = part;
                return this;
            }
        }
    }

    public static class InputSystem
    {
        internal static readonly List<InputAction> enabled = new List<InputAction>();
        internal static readonly Dictionary<string, object> controls = new Dictionary<string, object>();

        // Host side: sets a control's current value, such as the mouse position.
        public static void Set(string path, object value) => controls[path] = value;

        // Host side: presses a control for one event, firing performed on the enabled actions bound to it.
        public static void Press(string path)
        {
            controls[path] = 1f;
            foreach (var action in enabled.ToList())
            {
                try { action.Press(path); }
                catch (System.Exception e) { System.Console.WriteLine(e); }
            }
            controls.Remove(path);
        }
    }
}
