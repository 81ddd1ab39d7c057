/*
 * Collects up to two digits from keypad presses into a text field, ignoring presses while the
 * tutorial hint is showing. The first accepted press also hides the password tutorial and logs an
 * event. Enabling the object clears the entry and its digit count.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputKey : MonoBehaviour
{
    public Text KeyText;
    public GameObject PassTutorial;
    private int count;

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
        count = 0;
        KeyText.text = string.Empty;
    }

    public void InputNumber(int index)
    {
        if (FindObjectOfType<HintManager>().TutorialHint.activeInHierarchy == false)
        {
            if (PassTutorial != null && PassTutorial.activeSelf)
            {
                Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":StartEnteringPassword");
                PassTutorial.SetActive(false);
            }

            // Presses after the second digit still play the sound but add nothing.
            if (count < 2)
            {
                KeyText.text += index.ToString();
                count++;
            }

            GetComponent<AudioSource>().Play();
        }
    }

    public void ResetCount()
    {
        count = 0;
    }
}
