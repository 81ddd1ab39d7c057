using UnityEngine;

public class ObjectsEnable : MonoBehaviour
{
    public GameObject Item;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Fires once per trigger: it deactivates itself after revealing the item.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            Item.SetActive(true);
            // Also shows the first child of the object tagged "Charm".
            GameObject.FindGameObjectWithTag("Charm").transform.GetChild(0).gameObject.SetActive(true);
            gameObject.SetActive(false);
        }
    }
}
