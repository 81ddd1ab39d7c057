/*
 * Declares an Interactable subclass that adds no members of its own.
 */
using UnityEngine;

public class LockedDoor : Interactable {

}
