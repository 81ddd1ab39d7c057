/*
 * Derives from Interactable and adds no behaviour of its own.
 */
using UnityEngine;

public class CollectBucket : Interactable
{
}
