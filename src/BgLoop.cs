/*
 * Keeps one BgLoop alive across scene loads and destroys any later copy's game object.
 */
using UnityEngine;

public class BgLoop : MonoBehaviour
{
    public static BgLoop bgloop;

    private void Awake() {
        if (bgloop != null && bgloop != this) {
            Destroy(gameObject);
            return;
        }
        bgloop = this;
        DontDestroyOnLoad(this);
    }
}
