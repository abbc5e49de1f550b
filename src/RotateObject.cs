using UnityEngine;

public class RotateObject : MonoBehaviour {

	public bool rotate = true;
    void Start()
    {
        // Forces rotation on at start, overriding any value set in the inspector.
        rotate = true;
    }
	// Update is called once per frame
	void Update ()
    {
        if (rotate)
            transform.Rotate(Vector3.up * 7 * Time.deltaTime);
	}
}
