/*
 * Sets its body's velocity every frame to Speed horizontally and 10 downward, destroying the
 * object once it reaches destroyPosition or rises to maxY.
 */
using UnityEngine;

public class ObjectMover : MonoBehaviour {

    public Rigidbody2D rbody;
    public GameObject obj;
    public float Speed;
    public float dropPosition;
    public float destroyPosition;
    public float maxY;

    // Use this for initialization
    void Start()
    {

        rbody = GetComponent<Rigidbody2D>();
        obj = GetComponent<GameObject>();
    }

    // Update is called once per frame
    void Update()
    {
        rbody.velocity = new Vector2(Speed, -10);
        if (rbody.position.y <= destroyPosition ||rbody.position.y >= maxY) { Destroy(gameObject); }
    }
}
