/*
 * Declares an EnemyInteraction subclass that adds no members of its own.
 */
using UnityEngine;

public class BurningEffect : EnemyInteraction
{
}
