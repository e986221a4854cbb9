using UnityEngine;
using UnityEngine.UI;

public class StartGame : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Checked every frame; holding space loads the named scene.
        if (Input.GetKey("space"))
        {
            Application.LoadLevel("Car Obstacle Test");
        }
    }
}
