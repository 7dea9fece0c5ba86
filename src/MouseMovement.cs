using UnityEngine;
using UnityEngine.Tilemaps;

// MouseMovement class handles the mouse based movement of the player.
public class MouseMovement : MonoBehaviour
{

    // [SerializeField] allows us to set parameters in the Unity editor.
    [SerializeField] private Tilemap baseTilemap, collisionTilemap;

    // Movement speed of the player.
    private float movementSpeed = 1f;

    // PlayerMovement class handles the movement of the player.
    private PlayerMovement controls;

    // Vector3 struct represents a 3D vector with x, y, and z components.
    private Vector3 destination;
    /// <summary>
    /// Holds a screen position first, then the same position converted to world space.
    /// </summary>
    private Vector2 mousePosition;
    private AudioSource soundSource;

    // Awake method of the MouseMovement class.
    private void Awake() {
        controls = new PlayerMovement();
        soundSource = GetComponent<AudioSource>();
    }

    private void OnEnable()
    {
        controls.Enable();
    }

    private void OnDisable()
    {
        controls.Disable();
    }

    void Start() {
        mousePosition = transform.position;
        destination = transform.position;
        // Subscribed once in Start. The lambda discards the callback context.
        controls.Main.MouseClick.performed += _ => MouseClick();
    }

    private void MouseClick()
    {
        mousePosition = controls.Main.MousePosition.ReadValue<Vector2>();
        // Screen-to-world conversion uses the main camera.
        mousePosition = Camera.main.ScreenToWorldPoint(mousePosition);
        Vector3Int tilePosition = baseTilemap.WorldToCell(mousePosition);
        // Only floor tiles that are not on the collision layer become the destination. Otherwise
        // the destination stays on the rogue's own tile, so no move is made.
        destination = transform.position;
        if (baseTilemap.HasTile(tilePosition) == true && collisionTilemap.HasTile(tilePosition) == false)
        {
            destination = baseTilemap.GetCellCenterWorld(tilePosition);
        }

        // Moves only to a neighbouring tile. With unit cells, a straight move is 1 and a diagonal
        // is about 1.41, so only a straight move passes this check. A distance under 0.1 means the
        // click was on the current tile.
        if (Vector3.Distance(transform.position, destination) > 0.1f &&
            Vector3.Distance(transform.position, destination) < 1.4f)
        {
            // MoveTowards moves at most movementSpeed, which is one unit per click.
            transform.position = Vector3.MoveTowards(transform.position, destination, movementSpeed);
            soundSource.Play();
            // Counts the move the same way as keyboard movement, so scoring and spawning match.
            ScoreController.stepCount ++;
            MinotaurHandler.minotaurSpawnCount ++;
            Debug.Log("Step Count:" + ScoreController.stepCount);
            MinotaurHandler.spawnMinotaur();
            MinotaurHandler.addMinotaurMove(transform.position);
            MinotaurHandler.moveMinotaur();
        }
    }

}
