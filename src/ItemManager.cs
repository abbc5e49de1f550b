/*
 * Gives a new copy of the prefab that Resources holds under Tunel.
 */
using UnityEngine;

public class ItemManager : MonoBehaviour {
    public GameObject GetTunel() {
        return Instantiate(Resources.Load<GameObject>("Tunel"));
    }
}
