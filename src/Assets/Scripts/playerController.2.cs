/*
 * Drives a Rigidbody from keyInput's digital axes, only while moveable is set. The square input is
 * mapped onto a circle so that diagonal moves are no stronger than straight ones.
 */
using UnityEngine;

public class playerController : MonoBehaviour {

    public float speed = 1.0f;
    public keyInput ki;
    private scoreSystem ss;
    private Vector2 direc;
    private Rigidbody rigid;
    public bool moveable;

	// Use this for initialization
	void Start () {
        ki = GetComponent<keyInput>();
        rigid = GetComponent<Rigidbody>();
        // Movement starts frozen, and IsMoveAble flips it, so each caller's call reverses the
        // previous one.
        moveable = false;
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        if (moveable)
        {
            direc = SquareToCircle(new Vector2(ki.RR, ki.RF));
            rigid.AddForce(new Vector3(direc.x, 0, direc.y) * speed);
        }
    }
    /// <summary>
    /// 方形坐标到圆坐标系
    /// </summary>
    /// <param name="input">raw input</param>
    /// <returns></returns>
    Vector2 SquareToCircle(Vector2 input)
    {
        Vector2 output = Vector2.zero;
        // Example: input (1,1) gives each axis 1*sqrt(0.5), about 0.707, for a length of 1 instead
        // of about 1.414.
        output.x= input.x * Mathf.Sqrt(1 - (input.y * input.y) / 2f);
        output.y = input.y * Mathf.Sqrt(1 - (input.x * input.x) / 2f);

        return output;
    }

    public void IsMoveAble()
    {
        moveable = !moveable;
    }
}
