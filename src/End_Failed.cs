/*
 * Sends the player to the main menu on Enter, and holds the static reset that runs after a lost
 * life.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class End_Failed : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return))
        {
            returnMenu();
        }
    }

    public void returnMenu() {
        SceneManager.LoadScene("MainMenu");
    }

    public static void resetOnDeath() {
        GameObject.Find("Rogue").transform.position = PlayerController.playerStartPosition;
        MinotaurHandler.minotaurObject.SetActive(false);
        MinotaurHandler.minotaurSpawnCount = 0;
        // The count was just set to zero, so this call spawns nothing; spawning waits for 5 moves,
        // or 3 on Hard.
        MinotaurHandler.spawnMinotaur();
        MinotaurHandler.MinotaurMovementQueue.Clear();
    }
}
