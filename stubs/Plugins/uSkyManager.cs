// Stand-in for the uSky sky asset (not in the repository): it keeps the hour; no sky is drawn.
using UnityEngine;

public class uSkyManager : MonoBehaviour
{
    [Range(0, 24)]
    public float Timeline;
}
