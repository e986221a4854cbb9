/*
 * Moves a floor piece left from a set start point. Once it passes dropPosition its body stops
 * being kinematic, so physics makes it fall, and it is destroyed below y -10.
 */
using UnityEngine;

public class Floor : MonoBehaviour {

    public float spawnX;
    public float spawnY;
    public float dropPosition;
    private Rigidbody2D rbody;
    public int SPEED = -10;
    // Use this for initialization
    void Start()
    {
        rbody = GetComponent<Rigidbody2D>();
        rbody.velocity = new Vector2(SPEED, 0);
        rbody.position = new Vector2(spawnX, spawnY);
    }

    // Update is called once per frame
    void Update()
    {
        if (rbody.position.x < dropPosition)
        {
            rbody.isKinematic = false;
        }
        if (rbody.position.y < -10)
        {
            Destroy(gameObject);
            Destroy(this);
        }

    }

}
