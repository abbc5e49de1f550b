/*
 * Starts, stops and reports the one AudioSource in soundBonusForceMove through a single bool.
 */
using UnityEngine;

public class ManagerSound : MonoBehaviour {
    public AudioSource soundBonusForceMove;

    public bool IsPlaySoundBonusForceMove {
        get { return soundBonusForceMove.isPlaying; }
        set {
            if (value)
                soundBonusForceMove.Play();
            else
                soundBonusForceMove.Stop();
        }
    }
}
