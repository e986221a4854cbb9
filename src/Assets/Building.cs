using UnityEngine;

public class Building : MonoBehaviour {

    private Rigidbody2D rbody;

	// Use this for initialization
	void Start () {
        rbody = GetComponent<Rigidbody2D>();
        // Fixed leftward scroll of 5 units per second, removed at x of -20 or less.
        rbody.velocity = new Vector2(-5,0);
        
	}
	
	// Update is called once per frame
	void Update () {
		if(rbody.position.x <= -20)
        {
            Destroy(gameObject);
            Destroy(this);
        }
	}
}
