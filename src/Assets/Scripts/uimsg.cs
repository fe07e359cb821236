/*
 * Hides the continue button when the scene starts and shows it again when OnShowContinuebtn is
 * called.
 */
using UnityEngine;

public class uimsg : MonoBehaviour {
    public GameObject continuebtn;

	// Use this for initialization
	void Start () {
        continuebtn.SetActive(false);
	}

    //显示按钮
    public void OnShowContinuebtn()
    {
        continuebtn.SetActive(true);
    }


}
