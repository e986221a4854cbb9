using UnityEngine;

public class Cloud : MonoBehaviour {

    private Rigidbody2D rbody;
    public Vector2 moveto;
    public int SPEED = -10;
    public float leftside = 1.0f;

    // Use this for initialization
    void Start()
    {
        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector2(SPEED, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Wraps back to moveto instead of being destroyed, so one cloud loops forever.
        if (rbody.position.x < leftside)
        {
            rbody.position = moveto;
        }
    }
}
