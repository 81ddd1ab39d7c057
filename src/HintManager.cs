/*
 * Each UpdateInstruction call advances instructionIndex by one and shows the instruction bar.
 */
using UnityEngine;

public class HintManager : MonoBehaviour
{
	public GameObject TutorialHint;
	public GameObject instructionBar;
	public int instructionIndex;
	public int hintIndex;

	public void UpdateInstruction()
	{
		instructionIndex++;
		instructionBar.SetActive (true);
	}
}
