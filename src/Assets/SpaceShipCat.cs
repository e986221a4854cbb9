using UnityEngine;

public class SpaceShipCat : MonoBehaviour {

    private Rigidbody2D rbody;

    // Use this for initialization
    void Start()
    {
        rbody = GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        rbody.AddForce(new Vector2(10f * moveHorizontal, 0));
        // Same right-edge clamp as the player: beyond 11.1 it snaps back to x 11.
        if (rbody.position.x >= 11.1)
        {
            rbody.position = new Vector2(11f, rbody.position.y);
            
        }
    }
}
