/*
 * On touching a Door-tagged object that has a DoorManual, opens it, then disables its own collider
 * so this fires only once.
 */
using UnityEngine;

public class OpenDoorManually : MonoBehaviour
{
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "Door" && other.gameObject.GetComponent<DoorManual>())
        {
            other.gameObject.GetComponent<DoorManual>().OpenDoorManually();
            GetComponent<Collider>().enabled = false;
        }
    }
}
