using UnityEngine;
using UnityEngine.SceneManagement;

// ExitCollider class manages collider of the maze's exit.
public class ExitCollider : MonoBehaviour
{

    // OnCollisionEnter2D method of the ExitCollider class.
    void OnCollisionEnter2D(Collision2D col)
    {
        // The rogue reaching the exit wins the level.
        if (col.gameObject.tag == "rogue")
        {
            SceneManager.LoadScene("End_Won");
        }
    }
}
