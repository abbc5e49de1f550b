using UnityEngine;

/// <summary>
/// The game's start: starts each part of the scene, then moves the tunnel every frame.
/// </summary>
public class core : MonoBehaviour {
    public ManagerSound managerSound;
    public AnimatorSQ animatorSQ;
    public Tunel tunel;
    public Purchaser purchaser;
    public AppodealDemo appodealDemo;
    public float speed;

    void Start() {
        appodealDemo.Init();
        purchaser.StartCustom();
        animatorSQ.Init();
        tunel.StartCustom();
    }

    void Update() {
        tunel.UpdateCustom(speed);
    }
}
