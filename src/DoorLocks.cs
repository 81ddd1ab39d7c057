using System.Collections.Generic;
using UnityEngine;

public class DoorLocks : MonoBehaviour
{
    public List<GameObject> doorLocks;
    public int minlockedDoor;
    public int maxlockedDoor;

    // Start is called before the first frame update
    void Start()
    {
        // Integer Range excludes the max, so at most maxlockedDoor - 1 doors lock.
        int LockLimit = Random.Range(minlockedDoor, maxlockedDoor);
        int enableIndex;
        for (int i = 0; i < LockLimit; i++)
        {
            enableIndex = Random.Range(0, doorLocks.Count);
            doorLocks[enableIndex].SetActive(true);
            // Removal avoids repeats, so the list needs at least LockLimit doors.
            doorLocks.RemoveAt(enableIndex);
        }    

    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
