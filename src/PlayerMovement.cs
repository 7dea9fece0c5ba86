using UnityEngine.InputSystem;

// PlayerMovement class holds the actions of the PlayerMovement input asset.
public class PlayerMovement
{
    public MainActions Main { get; } = new MainActions();

    // Enable method of the PlayerMovement class.
    public void Enable()
    {
        Main.Enable();
    }

    // Disable method of the PlayerMovement class.
    public void Disable()
    {
        Main.Disable();
    }

    // MainActions class holds the actions of the Main map.
    public class MainActions
    {
        // A 2D vector from the arrow keys.
        public InputAction Movement = new InputAction("Movement");
        public InputAction MouseClick = new InputAction("MouseClick", binding: "<Mouse>/leftButton");
        public InputAction MousePosition = new InputAction("MousePosition", binding: "<Mouse>/position");

        public MainActions()
        {
            Movement.AddCompositeBinding("2DVector")
                .With("Up", "<Keyboard>/upArrow")
                .With("Down", "<Keyboard>/downArrow")
                .With("Left", "<Keyboard>/leftArrow")
                .With("Right", "<Keyboard>/rightArrow");
        }

        // Enable method of the MainActions class.
        public void Enable()
        {
            Movement.Enable();
            MouseClick.Enable();
            MousePosition.Enable();
        }

        // Disable method of the MainActions class.
        public void Disable()
        {
            Movement.Disable();
            MouseClick.Disable();
            MousePosition.Disable();
        }
    }
}
