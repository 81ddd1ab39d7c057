/*
 * When the glue is placed, it stops the weapon thrower from attacking the player, runs the base
 * placement, and then gives each weapon the glue material in turn before hiding mObject.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GluePlacer : ToolPlacer
{
    public ThrowWeaponToPlayer throwWeaponToPlayer;
    public GameObject[] weapons;
    public Material glueOnWeapon;

    public override void OnToolPlaced()
    {
        throwWeaponToPlayer.shouldAttackOnPlayer = false;

        base.OnToolPlaced();
        StartCoroutine(gluePlaced());
    }

    /// <summary>
    /// With three weapons, the first material change happens at 1.4 seconds and the last at 2.1
    /// seconds, and mObject is hidden right after the last change.
    /// </summary>
    IEnumerator gluePlaced()
    {
        yield return new WaitForSeconds(.7f);

        foreach (GameObject weapon in weapons)
        {
            yield return new WaitForSeconds(.7f);
            weapon.GetComponent<MeshRenderer>().material = glueOnWeapon;
        }
        mObject.SetActive(false);
    }
}
