/*
 * Works out and shows the final score on the win screen, and returns to the main menu on Enter.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using TMPro;

public class End_Won : MonoBehaviour
{
    
    public TextMeshProUGUI TextField;
    private int score;

    // Start is called before the first frame update
    void Start()
    {
        // Example: 40 steps and 2 lives give 1000 − (40 − 30) × 13 + 200 × 2 = 1270; a negative
        // total becomes 0.
        score = 1000;
        score -= subtractSteps();
        score += 200 * ScoreController.lives;
        if(score < 0) {
            score = 0;
        }
        TextField.text = "Score: " + score.ToString();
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

    public int subtractSteps() {
        int steps = ScoreController.stepCount;
        int par = 0;
        if(ScoreController.level == 0) {
            par = 30;
        } else {
            par = 30;
        }
        // Par is 30 on either level, so fewer steps give a negative result that adds to the score.
        return ((steps - par) * 13);
    }
}
