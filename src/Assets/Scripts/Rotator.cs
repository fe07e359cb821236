using UnityEngine;

public class Rotator : MonoBehaviour {

	// Update is called once per frame
	void Update () {
        // Scaling by deltaTime gives 15, 30 and 45 degrees per second at any frame rate.
        transform.Rotate(new Vector3(15, 30, 45) * Time.deltaTime);
	}
}
