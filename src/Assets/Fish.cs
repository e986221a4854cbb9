using UnityEngine;

public class Fish : MonoBehaviour {

    public float speed;
    private Rigidbody2D rbody;
	// Use this for initialization
	void Start () {
        rbody = GetComponent<Rigidbody2D>();
        // Speed is set once, and nothing here destroys the fish.
        rbody.velocity = new Vector2(speed, 0);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
