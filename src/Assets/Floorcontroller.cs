/*
 * Spawns floor pieces on a fixed repeating timer, sometimes skipping one to leave a gap.
 */
using UnityEngine;

public class Floorcontroller : MonoBehaviour
{

    private int counter;
    public float FLOOR_TIME;
    public int FLOOR_LENGTH = 10;
    public Transform spawnPosition;
    public GameObject floor;


    // Use this for initialization
    void Start()
    {
        InvokeRepeating("Spawn", FLOOR_TIME, FLOOR_TIME);
    }

    // Update is called once per frame
    void Update()
    {

    }
    void Spawn()
    {
        float rand = Random.value * 100;
        // About 15% of ticks are skipped, but counter allows at most three skips in a row before a
        // floor is forced.
        if (rand > 15 || counter >= 3)
        {
            Instantiate(floor, spawnPosition.position, spawnPosition.rotation);
            counter = 0;
        }
        else { counter += 1; }
    }
}
