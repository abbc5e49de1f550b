using UnityEngine;

/// <summary>
/// Holds the save in use. Nothing writes it to disk, so it lives for the run.
/// </summary>
public class SaveManager : MonoBehaviour {
    public SaveData saveUse = new SaveData();
}

public class SaveData {
    public int currentPlayer = 0;
    // The skin in use at the start is owned.
    public bool skinPlayer0 = true;
    public bool skinPlayer1 = false;
    public bool skinPlayer2 = false;
}
