using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// LivesManager class manages the lives of the player.
[RequireComponent(typeof(AudioSource))]
public class LivesManager : MonoBehaviour
{
    /// <summary>
    /// The heart objects are static, so static methods such as loseLife can reach them without an
    /// instance.
    /// </summary>
    public Button _livesButton;
    public static Sprite _fullHeart;
    public static Sprite _emptyHeart;
    public static GameObject _firstHeart;
    public static GameObject _secondHeart;
    public static GameObject _thirdHeart;
    public static GameObject _emptyFirstHeart;
    public static GameObject _emptySecondHeart;
    public static GameObject _emptyThirdHeart;
    /// <summary>
    /// Counts hearts still shown. It is kept separately from ScoreController.lives, and the
    /// branches in loseLife depend on it.
    /// </summary>
    private static int _totalLives;
    public static AudioSource soundSource;
    
    // Start method of the LivesManager class.
    void Start()
    {
        _firstHeart = GameObject.Find("HeartIcon1");
        _secondHeart = GameObject.Find("HeartIcon2");
        _thirdHeart = GameObject.Find("HeartIcon3");
        _emptyFirstHeart = GameObject.Find("EmptyHeartIcon1");
        _emptySecondHeart = GameObject.Find("EmptyHeartIcon2");
        _emptyThirdHeart = GameObject.Find("EmptyHeartIcon3");
        _fullHeart = Resources.Load("Icons/FullHeartIcon", typeof(Sprite)) as Sprite;
        _emptyHeart = Resources.Load("Icons/EmptyHeartIcon", typeof(Sprite)) as Sprite;
        // All hearts are shown and both counters start at 3 each time this scene starts.
        resetLives();
        soundSource = GetComponent<AudioSource>();
    }

    // loseLife method loses a life of the player.
    public static void loseLife()
    {
        // ScoreController.lives drops on every call, but _totalLives only drops while hearts
        // remain. When _totalLives is 1, lives is forced to 0.
        ScoreController.lives -= 1;
        // Hides the rightmost heart, then resets the rogue and the minotaur to their start
        // positions.
        if(_totalLives == 3) {
            Debug.Log("Lost a Life. 2 Remaining");
            soundSource.Play();
            _thirdHeart.SetActive(false);
            End_Failed.resetOnDeath();
            _totalLives--;
        } else if(_totalLives == 2) {
            Debug.Log("Lost a Life. 1 Remaining");
            soundSource.Play();
            _secondHeart.SetActive(false);
            End_Failed.resetOnDeath();
            _totalLives--;
        } else if(_totalLives == 1) {
            soundSource.Play();
            _firstHeart.SetActive(false);
            Debug.Log("All lives are gone. Game over.");
            ScoreController.lives = 0;
            SceneManager.LoadScene("End_Failed");
        }
    }

    /// <summary>
    /// Shows all three hearts again. Called by Start once the heart references are set.
    /// </summary>
    public static void resetLives(){
        ScoreController.lives = 3;
        _totalLives = 3;
        _firstHeart.SetActive(true);
        _secondHeart.SetActive(true);
        _thirdHeart.SetActive(true);
    }

}
