using UnityEngine;
using TMPro;

/// <summary>
/// Holds per-level counters that last for the whole session because they are static.
/// </summary>
public class LogHandler : MonoBehaviour
{

    public static int EasyLevelAttempts;
    public static int HardLevelAttempts;
    public static int EasyLevelWins;
    public static int EasyLevelLosses;
    public static int HardLevelWins;
    public static int HardLevelLosses;
    public static int EasyLevelHighScore;
    public static int HardLevelHighScore;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Currently has an empty body.
    /// </summary>
    private void RecordLog(){

    }
}
