using UnityEngine;

public class RedirectDog : MonoBehaviour
{
    public GameObject toy;
    public GameObject dog;

    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Every enable throws the toy again, so re-enabling repeats the run.
    /// </summary>
    private void OnEnable()
    {
        ThrowToyCat();
    }

    public void ThrowToyCat()
    {
        toy.SetActive(true);
        dog.gameObject.GetComponent<Animator>().SetInteger("State", (int)Enemy_States.Run);
        // The dog heads to the toy's first child, not the toy's root position.
        dog.GetComponent<NavMeshAgent>().SetDestination(toy.transform.GetChild(0).gameObject.transform.position);
        dog.GetComponent<AudioSource>().Play();
    }
}
