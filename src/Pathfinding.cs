using UnityEngine;

// Pathfinding class implements the pathfinding algorithm which manages the minotaur's movement.
public class Pathfinding
{
    /// <summary>
    /// The width and height arguments are currently unused.
    /// </summary>
    public Pathfinding(int width, int height) {

    }
}
