using UnityEngine;

// MinotaurCollider class manages collider of the Minotaur.
public class MinotaurCollider : MonoBehaviour
{

    // Start method of the MinotaurCollider class.
    void Start()
    {   
    }

    // OnCollisionEnter2D method of the MinotaurCollider class.
    void OnCollisionEnter2D(Collision2D col)
    {
        // The rogue's GameObject must be tagged "rogue" for a hit to cost a life.
        if (col.gameObject.tag == "rogue")
        {
            LivesManager.loseLife();
        }
    }
}
