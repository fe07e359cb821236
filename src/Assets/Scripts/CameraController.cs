using UnityEngine;

public class CameraController : MonoBehaviour {

    public GameObject player;
    private Vector3 offset;

    // Use this for initialization
    void Start() {
        offset = transform.position - player.transform.position;
	}
	
	// Update is called once per frame
	void LateUpdate () {
        // LateUpdate runs after movement, so the camera follows this frame's position.
        transform.position = player.transform.position + offset;
	}



}
