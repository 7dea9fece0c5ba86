using UnityEngine;
using UnityEngine.Tilemaps;

// PlayerController class manages the player's actions.
[RequireComponent(typeof(AudioSource))]
public class PlayerController : MonoBehaviour
{
    // [SerializeField] allows us to set parameters in the Unity editor.
    [SerializeField] private Tilemap baseTilemap, collisionTilemap;

    // PlayerMovement class handles the movement of the player.
    private PlayerMovement controls;
    private AudioSource soundSource;
    /// <summary>
    /// Stored statically so death resets and minotaur spawns can use it.
    /// </summary>
    public static Vector3 playerStartPosition;
    public static Vector3 playerDirection;

    // Awake method of the PlayerController class.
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

    // Start method of the PlayerController class.
    void Start()
    {
        // Subscribed once in Start. Each performed input moves the player by the raw vector read
        // from the input.
        controls.Main.Movement.performed += ctx => Move(ctx.ReadValue<Vector2>());
        // Recorded before any move, so it holds the scene's initial rogue position.
        playerStartPosition = GameObject.Find("Rogue").transform.position;
        Debug.Log("Player Start Position: " + playerStartPosition);
    }

    // Method to move the player in the specified direction.
    public void Move(Vector2 direction)
    {
        if (CanMove(direction))
        {
            // The input vector is added directly, so a step of one tile assumes unit-sized cells.
            transform.position += (Vector3)direction;
            // Stored statically as the last successful direction.
            playerDirection = direction;
            soundSource.Play();
            ScoreController.stepCount ++;
            Debug.Log("Player Move Count: " + ScoreController.stepCount);
            // Incremented before spawnMinotaur, which checks the new count.
            MinotaurHandler.minotaurSpawnCount ++;
            MinotaurHandler.spawnMinotaur();
            MinotaurHandler.addMinotaurMove(transform.position);
            MinotaurHandler.moveMinotaur();
        }
    }

    // CanMove method checks if the player can move in the specified direction.
    private bool CanMove(Vector2 direction)
    {
        // The target cell is the current position plus the direction.
        Vector3Int gridPosition = baseTilemap.WorldToCell(transform.position + (Vector3)direction);
        // Blocked where there is no floor tile or where there is a collision tile.
        if (baseTilemap.HasTile(gridPosition) == false || collisionTilemap.HasTile(gridPosition))
        {
            return false;
        }

        return true;
    }
}
