/*
 * Pauses the game while shown, with the level's instruction text; continuing resumes time and
 * hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class RetainDescription : MonoBehaviour
{
    public Text DescriptionText;
    void Start()
    {
        // Level 1 reads index 0.
        DescriptionText.text = AssistantText.InstructionEp1[LevelSpawner.currentLevel - 1];
    }
    void Update()
    {

    }

    void OnEnable()
    {
        Time.timeScale = 0;
    }

    public void ContinueBtnPressed()
    {
        Time.timeScale = 1;
        gameObject.SetActive(false);
    }

}
