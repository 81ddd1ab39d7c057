// Stand-in for the JoyStickNew joystick asset (not in the repository): Controller3DExample moves
// its object by Input's "Horizontal" and "Vertical" axes; CameraFollowExample is empty here.
using UnityEngine;

namespace JoyStickNew
{
    public class Controller3DExample : MonoBehaviour
    {
        public float movementSpeed = 2f;
        public float rotationSpeed = 1f;
        public bool isSprint;

        void Update()
        {
            transform.position = transform.position + new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * movementSpeed * Time.deltaTime;
        }
    }

    public class CameraFollowExample : MonoBehaviour { }
}
