/*
 * Rolls a Rigidbody player with force from the Horizontal and Vertical axes. It counts trigger
 * contacts with objects tagged Pick Up and shows the count, plus a win message, in two UI texts.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour//继承类
{

    public float speed;

    public UnityEngine.UI.Text countText;
    public UnityEngine.UI.Text winText;//2017.11.15

    private Rigidbody rb;
    private int count;

    // Use this for initialization
    void Start()//开始的时候调用一次，生命周期内调用一次
    {
        rb = GetComponent<Rigidbody>();
        count = 0;
        SetCountText();
        winText.text = "";//2017.11.15最初什么都没有   
    }
	
	// Update is called once per frame
	void FixedUpdate()//游戏的帧数
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);

        rb.AddForce(movement * speed);
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Pick Up"))
        {
            // The pickup is deactivated so that it cannot be counted again.
            other.gameObject.SetActive(false);
            count = count + 1;
            SetCountText();
        }
    }

    void SetCountText()//2017.11.15完成一个一个的ui
    {
        countText.text = "Count: " + count.ToString();
        // The win text appears once twelve pickups have been counted and is never cleared
        // afterwards.
        if(count >= 12)
        {
            winText.text = "You Win!";
        }
    }
}
