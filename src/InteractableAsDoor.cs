/*
 * Keeps the DoorManual of the last door-tagged trigger it touched, and passes trigger entries to
 * the base Interactable only once a door is known; collecting plays an optional sound and closes
 * that door.
 */
using System.Collections;
using UnityEngine;

public class InteractableAsDoor : Interactable
{
    private DoorManual doorManual;
    [SerializeField]
    private AudioSource soundForDoor;

    public override void OnTriggerEnter(Collider other)
    {
        if (doorManual != null)
            base.OnTriggerEnter(other);
        if (other.tag == Constant.TAG.DOOR)
        {
            doorManual = other.GetComponent<DoorManual>();
        }
    }

    public override IEnumerator CollectObject(GameObject collectObj)
    {
        if (soundForDoor)
            soundForDoor.Play();
        doorManual.CloseDoorManually();
        yield return new WaitForSeconds(0);
    }
}
