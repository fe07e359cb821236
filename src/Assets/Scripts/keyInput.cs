using UnityEngine;

public class keyInput : MonoBehaviour {
    //基本方向性输入
    //前后移动
    public float RF;

    //左右移动
    public float RR;

	
	// Update is called once per frame
	void Update () {


        // Opposing keys cancel, so each axis is -1, 0 or 1 with no smoothing.
        RF = (Input.GetKey(KeyCode.W) ? 1.0f : 0.0f) - (Input.GetKey(KeyCode.S) ? 1.0f : 0.0f);
        RR = (Input.GetKey(KeyCode.D) ? 1.0f : 0.0f) - (Input.GetKey(KeyCode.A) ? 1.0f : 0.0f);
	}
}
