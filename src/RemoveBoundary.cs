using UnityEngine;

public class RemoveBoundary : MonoBehaviour
{
    public GameObject Boundary;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Disabling the boundary is one-way; nothing here turns it back on.
    /// </summary>
    private void OnTriggerEnter(Collider Other)
    {
        if (Other.gameObject.tag == Constant.TAG.ENEMY)
        {
            Boundary.SetActive(false);
        }
    }
}
