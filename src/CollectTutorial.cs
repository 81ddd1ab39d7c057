/*
 * Runs the base interaction, then adds this tool to the inventory and restores the player's
 * movement and rotation speeds.
 */
using UnityEngine;

public class CollectTutorial : ToolCollection
{
    public override void onInteraction()
    {
        base.onInteraction();
        myInventory.AddTool(toolId);
        playerController.ResetMovementAndRotationSpeeds();

    }
}
