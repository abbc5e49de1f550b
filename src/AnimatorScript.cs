/*
 * Sits on each skin prefab and exposes the model object whose renderer AnimatorSQ recolours. It
 * also relays animation callbacks as a completion event and a sound flag.
 */
using UnityEngine;
using System;

public class AnimatorScript : MonoBehaviour {

    public GameObject goPlayer;
    public event Action eventCompletePlayBack;

	public void EventCompletePlayBack() {
        if (eventCompletePlayBack != null)
            eventCompletePlayBack();
	}
    public void PlaySoundForceMove()
    {
        Singleton<core>.Instance.managerSound.IsPlaySoundBonusForceMove = true;
    }
}
