/*
 * Holds the step count, level and lives in shared static fields.
 */
using UnityEngine;

public class ScoreController : MonoBehaviour
{
    public static int stepCount;
    public static int level; // 0 = Easy, 1 = Hard
    public static int lives;
}
