using UnityEngine;

public class MoveChest : MonoBehaviour
{
    public GameObject Chest;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnEnable()
    {
        // Enabling this trigger starts the chest's Animator, which plays its animation from then
        // on.
        Chest.GetComponent<Animator>().enabled = true;
    }
}
