/*
 * Shows or hides an interaction button and empties a fill image over time.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class TestHud : MonoBehaviour
{
    public GameObject interactionBtn;
    public Image filledImage;
    float amount;
    void Start()
    {
      
    }
    public void ShowInteractionBtn()
    {
        interactionBtn.SetActive(true);
    }
    public void HideInteractionBtn()
    {
        interactionBtn.SetActive(false);
    }
    public void ImageFilling()
    {
        StartCoroutine(ImageUnFilling());

    }
    IEnumerator ImageUnFilling()
    {
        // Lowers fillAmount by 0.01 per wait until it is at most 0.001, so a full image takes 100
        // steps, each lasting at least a frame.
        while (filledImage.GetComponent<Image>().fillAmount > 0.001f)
        {
            filledImage.GetComponent<Image>().fillAmount -= 0.01f;
            yield return new WaitForSeconds(0.01f);
        }

    }

}
