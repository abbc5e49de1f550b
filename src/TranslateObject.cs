using UnityEngine;

public class TranslateObject : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // x moves between -7 and 7 at 2 units per second, a 14-second round trip. For example, at
        // t=5 PingPong(10,14)=10 gives x=3. Any other change to x is overwritten every frame.
        transform.position = new Vector3(Mathf.PingPong(Time.time * 2, 14) - 7, transform.position.y, transform.position.z);
	}
}
