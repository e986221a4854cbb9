using UnityEngine;

public class BackgroundController : MonoBehaviour
{
    public float speed;
    public Rigidbody2D rbody;
    public float end;
    public Vector2 start;

    // Use this for initialization
    void Start()
    {
        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector2(speed, 0);
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once it scrolls left past end, so speed must be negative for it to go.
        if (rbody.position.x < end)
        {
            Destroy(gameObject);
        }
    }
}
