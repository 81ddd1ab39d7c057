/*
 * Keeps one persistent toast, stored in current by Awake and hidden at first. Show sets the text
 * and makes it visible.
 */
using UnityEngine;
using UnityEngine.UI;

public class Toast : MonoBehaviour
{
    public static Toast current;
    private Text toast_Text;
    private CanvasGroup _canvasGroup;

    void Awake()
    {
        current = this;
        _canvasGroup = this.GetComponentInChildren<CanvasGroup>();
        toast_Text = this.GetComponentInChildren<Text>();
        _canvasGroup.alpha = 0.0f;
        DontDestroyOnLoad(this.gameObject);

    }

    public void Show(string message, float hideDelay = 1.5f)
    {
        toast_Text.text = message;
        _canvasGroup.alpha = 1.0f;
        // Cancels any pending Hide so an earlier call cannot hide a newer message early.
        CancelInvoke("Hide");
        Invoke("Hide", hideDelay);
    }

    void Hide()
    {
        _canvasGroup.alpha = 0.0f;
    }
}
