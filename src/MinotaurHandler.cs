using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// MinotaurHandler class manages the minotaurs in the level.
[RequireComponent(typeof(AudioSource))]
public class MinotaurHandler : MonoBehaviour
{
    // A Queue to manage the movement of the minotaur. This queue stores the movement queue
    public static Queue<Vector3> MinotaurMovementQueue = new Queue<Vector3>();
    // A variable which stores the minotaur GameObject
    public static GameObject minotaurObject;
    /// <summary>
    /// Counts player steps since the last reset. Spawning and movement are both gated on this
    /// count.
    /// </summary>
    public static int minotaurSpawnCount;
    public static AudioSource minotaurGrowl;

    // Method to find the minotaur and hide it until it spawns.
    void Start()
    {
        // The object must be active and named "Minotaur" when this runs, because Find skips
        // inactive objects.
        minotaurObject = GameObject.Find("Minotaur");
        minotaurGrowl = minotaurObject.GetComponent<AudioSource>();
        minotaurObject.SetActive(false);
    }

    // Method to add player co-ordinates to the queue.
    public static void addMinotaurMove(Vector3 roguePosition)
    {
        MinotaurMovementQueue.Enqueue(roguePosition);
    }

    // moveMinotaur method moves the minotaur to the player's last position.
    public static void moveMinotaur()
    {
        // The minotaur does not move until 5 steps on Easy or 3 on Hard. The queue must hold an
        // entry at that point, since Dequeue throws on an empty queue.
        if(ScoreController.level == 0 && minotaurSpawnCount < 5) {
            return;
        } else if (ScoreController.level == 1 && minotaurSpawnCount < 3) {
            return;
        } else {
            Debug.Log("Minotaur Moved");
            // Each move replays one earlier recorded position, oldest first.
            minotaurObject.transform.position = MinotaurMovementQueue.Dequeue();
            return;
        }

    }

    // spawnMinotaur method spawns the minotaur after 5 player moves (3 on the hard level).
    public static void spawnMinotaur()
    {
        // Fires only on the exact step the count reaches the threshold, so later steps do not
        // respawn it.
        if(ScoreController.level == 0 && minotaurSpawnCount == 5){
            minotaurGrowl.Play();
            // Appears at the player's start position.
            minotaurObject.transform.position = PlayerController.playerStartPosition;
            minotaurObject.SetActive(true);
            Debug.Log("Minotaur Spawned");
        } else if (ScoreController.level == 1 && minotaurSpawnCount == 3) {
            minotaurGrowl.Play();
            minotaurObject.transform.position = PlayerController.playerStartPosition;
            minotaurObject.SetActive(true);
            Debug.Log("Minotaur Spawned");
        }
    }
}
