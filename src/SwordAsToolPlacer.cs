/*
 * Once placed via the base tool placer, starts sword fighting on the first UseSword found.
 */
using UnityEngine;

public class SwordAsToolPlacer : ToolPlacer {
    public override void OnToolPlaced()
    {
        base.OnToolPlaced();
        FindObjectOfType<UseSword>().swordFighting();
    }
}
