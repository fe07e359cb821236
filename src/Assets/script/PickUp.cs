/*
 * Adds goldscore to the score system when a Player-tagged collider enters this trigger, then
 * deactivates itself.
 */
using UnityEngine;

public class PickUp : MonoBehaviour {
    public float goldscore;
    public scoreSystem ss;
    
	// Use this for initialization
	void Start () {
        // Overwrites any inspector value, so each pickup is worth one point.
        goldscore=1.0f; 
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            ss.AddScore(goldscore);
            gameObject.SetActive(false);            
        }
    }

}
