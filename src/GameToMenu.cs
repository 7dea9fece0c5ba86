using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Returns to the main menu from the game board.
/// </summary>
public class GameToMenu : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Meant to be wired to a UI button.
    /// </summary>
    public void returnMenu() {
        SceneManager.LoadScene("MainMenu");
    }
}
