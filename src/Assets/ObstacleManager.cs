/*
 * Spawns obstacles at random frame intervals that shorten over the first numberOfFrames frames.
 */
using UnityEngine;

public class ObstacleManager : MonoBehaviour {

    public GameObject obstacle;
    public float spawnTime;
    public Transform spawnPosition;
    public float moveSpeed;
    public int numberOfFrames;

    private float cooldown;
    private int frames = 0;

    // Use this for initialization
    void Start()
    {
    }

    void Spawn()
    {
        Instantiate(obstacle, spawnPosition.position, spawnPosition.rotation);
    }


    // Update is called once per frame
    void Update()
    {
        frames++;
        float speedConst = frames < numberOfFrames ? ((float)frames) / numberOfFrames : 1;

        if (cooldown < frames)
        {
            Spawn();
            // cooldown is an absolute frame count, since frames never resets; e.g. Random.value
            // 0.5, speedConst 1, spawnTime 1 gives 25+20-10 = 35 frames from now.
            cooldown = (Random.value * 50 + 20 - speedConst * 10) * spawnTime + frames;

        }

    }
}
