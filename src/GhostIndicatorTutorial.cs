/*
 * Pauses the game by setting timeScale to zero while this object is enabled. Done logs the end
 * event, sets timeScale back to one and hides the object.
 */
using UnityEngine;

public class GhostIndicatorTutorial : MonoBehaviour
{
    private void OnEnable()
    {
        Time.timeScale = 0;
    }

    public void Done()
    {
        Constant.LogDesignEvent("Level" + Constant.CurrLevel + ":GhostIndicatorTutorial:End");
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }
}
