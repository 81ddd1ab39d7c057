using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;
using Random = UnityEngine.Random;

public class RandomPointsOnNavMesh : MonoBehaviour
{
    Vector3 finalPoint;
    public float range = 10.0f; //radius of sphere

    IEnumerator RandomPoint(Vector3 center, float range)
    {      
        var randomPoint = center + Random.insideUnitSphere * range; //random point in a sphere
        NavMeshHit hit;
        
        // Retries every 0.01 s until a random sphere point lies within 1 unit of any NavMesh area.
        while(!NavMesh.SamplePosition(randomPoint, out hit, 1.0f, NavMesh.AllAreas))
        {
            yield return new WaitForSeconds(0.01f);
            randomPoint = center + Random.insideUnitSphere * range;
        }
        finalPoint = hit.position;
        yield return new WaitForSeconds(0.1f);
    }

    // Update is called once per frame
    void Update()
    {
        StartCoroutine(RandomPoint(transform.position, range));
        // finalPoint stays at the origin until the first sample succeeds, so the ray starts there.
        Debug.DrawRay(finalPoint,Vector3.up,Color.blue,1.0f); //so you can see with gizmos

    }
}
