/*
 * Spawns building prefabs one after another, counting frames between spawns. A building's prefab,
 * spawn point and width share one index, and each gap is sized from the widths of the building
 * just placed and the one picked next.
 */
using System;
using UnityEngine;

public class BuildingController : MonoBehaviour {

    public GameObject[] Buildings;
    public Transform[] Positions;
    public float factor;
    public int[] widths;
    private int frames = 0;
    private int nextbuilding = 0;
    private int waittime = 0;
    private int[] last = { -1, -1, -1 };

    void Spawn(GameObject building, Transform spawnPosition) {
        Instantiate(building, spawnPosition.position, spawnPosition.rotation);
    }


	// Update is called once per frame
	void Update () {
        frames++;
        // Gap example: if the spawned width is 30 and the next pick's is 40, waittime becomes 70,
        // so the next spawn comes when frames reaches 71.
        if (waittime < frames)
        {
            Spawn(Buildings[nextbuilding], Positions[nextbuilding]);
            frames = 0;
            int spawnedWidth = widths[nextbuilding];

            nextbuilding = pickbuilding();
            waittime = widths[nextbuilding] + spawnedWidth;
            print(waittime);
        }

	}
    int pickbuilding()
    {
        bool control = true;
        int result = -1;
        while (control)
        {
            result =(int) Math.Floor(UnityEngine.Random.value*5);
            if(result != last[0] && result != last[1] && result != last[2])
            {
                control = false;
            }

        }
        // Shifts the three-slot history so the newest pick sits at index 0.
        last[2] = last[1];
        last[1] = last[0];
        last[0] = result;
        return result;
    }
}
