using UnityEngine;

public class FishController : MonoBehaviour
{
    public GameObject fish;
    public float spawnTime;
    public Transform spawnPosition;
    public float moveSpeed;

    // Use this for initialization
    void Start()
    {
        // First spawn after spawnTime seconds, then every spawnTime seconds; the string must match
        // Spawn.
        InvokeRepeating("Spawn", spawnTime, spawnTime);
    }

    void Spawn()
    {
        Instantiate(fish, spawnPosition.position, spawnPosition.rotation);
    }
    // Update is called once per frame
    void Update()
    {
    }
}
