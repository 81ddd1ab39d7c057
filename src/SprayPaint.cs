using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// All behaviour comes from Interactable; Start and Update add nothing.
/// </summary>
public class SprayPaint : Interactable
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
       
    }

}
