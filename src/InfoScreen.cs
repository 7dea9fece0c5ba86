using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Leaves the instructions screen on Return or through the button handler.
/// </summary>
public class InfoScreen : MonoBehaviour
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
}
