using UnityEngine;

/// <summary>
/// Singleton that plays the game's sound effects.
/// </summary>
public class SoundManager : MonoBehaviour {

    public static SoundManager instance;

    public AudioSource asCrash;

    void Awake() {
        instance = this;
    }

    public void Sound_Crash() {
        asCrash.Play();
    }
}
