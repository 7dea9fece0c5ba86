/*
 * Runs the main menu from the keyboard. The arrow keys move a highlight over three text options
 * and wrap at both ends, and Enter loads the scene for the highlighted option. Starting either
 * game also resets the shared static state for the minotaur and the score before the board scene
 * runs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using TMPro;

public class MainMenu : MonoBehaviour
{
    public TextMeshProUGUI Easy;
    public TextMeshProUGUI Hard;
    public TextMeshProUGUI Instructions;

    private int selectedOption;
    private int numberOfOptions = 3;

    // Start is called before the first frame update
    void Start()
    {
        // A value of 0 means nothing is highlighted, so Enter does nothing until an arrow is
        // pressed. The first Down press selects Easy, and the first Up press wraps round to
        // Instructions.
        selectedOption = 0;
    }

    // Update method of the MainMenu class.
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            selectedOption++;
            // Wraps from the last option back to the first.
            if(selectedOption > numberOfOptions) {
                selectedOption = 1;
            }

            // Sets all three options to white, so only the selected one keeps the highlight
            // colour.
            Easy.color = new Color32(255,255,255,255);
            Hard.color = new Color32(255,255,255,255);
            Instructions.color = new Color32(255,255,255,255);

            switch (selectedOption) {
                case 1:
                    Easy.color = new Color32(0,212,149,255);
                    break;
                case 2:
                    Hard.color = new Color32(0,212,149,255);
                    break;
                case 3:
                    Instructions.color = new Color32(0,212,149,255);
                    break;
            }

        } else if (Input.GetKeyDown(KeyCode.UpArrow)) 
        {
            selectedOption--;
            if(selectedOption < 1) {
                selectedOption = numberOfOptions;
            } 
            
            Easy.color = new Color32(255,255,255,255);
            Hard.color = new Color32(255,255,255,255);
            Instructions.color = new Color32(255,255,255,255);
            
            switch (selectedOption) {
                case 1:
                    Easy.color = new Color32(0,212,149,255);
                    break;
                case 2:
                    Hard.color = new Color32(0,212,149,255);
                    break;
                case 3:
                    Instructions.color = new Color32(0,212,149,255);
                    break;
            }
        } else if(Input.GetKeyDown(KeyCode.Return)) {
            if(selectedOption == 1) {
                startEasyGame();
            } else if(selectedOption == 2) {
                startHardGame();
            } else if(selectedOption == 3) {
                loadInfoScreen();
            }
        }

    }

    public void loadInfoScreen() {
        SceneManager.LoadScene("InfoScreen");
    }

    public void startEasyGame() {
        SceneManager.LoadScene("Gameboard_Easy");
        // LoadScene completes on the next frame, so this level value and the resets below are
        // already set when the board's scripts start.
        ScoreController.level = 0;
        levelResetOnStart();
    }

    public void startHardGame() {
        SceneManager.LoadScene("Gameboard_Hard");
        ScoreController.level = 1;
        levelResetOnStart();
    }

    private void levelResetOnStart() {
        // Drops the rogue positions left over from the last game, so the minotaur does not replay
        // them.
        MinotaurHandler.MinotaurMovementQueue.Clear();
        MinotaurHandler.minotaurSpawnCount = 0;
        ScoreController.stepCount = 0;
        ScoreController.lives = 3;
    }
}
