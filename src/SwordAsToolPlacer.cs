using UnityEngine;

/// <summary>
/// Tool placer for the sword: on placement it runs the shared placement steps and then always
/// starts the sword fight, whatever the flags are set to.
/// </summary>
public class SwordAsToolPlacer : ToolPlacer {
    public override void OnToolPlaced()
    {
        if (shouldShowTutorial)
        {
            // Turns the player over one second to face the sword; the look vector is sword
            // position minus player position.
            iTween.RotateTo(player, iTween.Hash("rotation", Quaternion.LookRotation(transform.position - player.transform.position).eulerAngles, "time", 1f));
        }

        Invoke("EnableMObject", mObjectTime);
        if (mySound)
            mySound.Play();

        if (showLevelComplete)
        {
            // Invoked on the HUD rather than here, so the win screen still shows after the delay
            // even if this object is disabled.
            mHud.Invoke("ShowLevelWin", waitTimeForLevelComplete);
        }
        if(relatedParticle != null)
        {
            relatedParticle.SetActive(false);
        }
        if (targetParticle)
        {
            Invoke("EnableTarget", targetEnableTime);
        }
        if (shouldUpdateHint)
        {
            FindObjectOfType<HintManager>().UpdateInstruction();
        }
        if (shouldSendLog)
            if (logEvent.Length > 0)
            {
                Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":" + logEvent);
            }

        if (shouldResetEnemyEncounterTimer)
        {
            FindObjectOfType<WayPointMovement>().SetEnemyEncounterTime(enemyEncounterResetValue);
        }
        if (shouldStopEnemyEncounterCode)
        {
            FindObjectOfType<WayPointMovement>().StopEncounterCode();
        }

        // Set unconditionally, so every placement moves the hint index even when no hint update
        // was requested.
        hintManager.hintIndex = hintIndexAfterAction;
        FindObjectOfType<UseSword>().swordFighting();
    }
}
