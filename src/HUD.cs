/*
 * Holds the HUD's panels and buttons and switches them on or off for pausing, the level win, the
 * hide tutorials, hints and control lockout. Each method needs its field assigned, or it throws.
 */
using UnityEngine;

public class HUD : MonoBehaviour
{
	public GameObject joyStick;
	public GameObject ShowObjectivebtn;
	public GameObject HUDITems;
	public GameObject Hintbar;
	public HintManager hintmanager;
	public PauseScreen pauseScreen;
	public GameObject levelWinPanel;
	public GameObject hideTutorialPanel;
	public GameObject unHideTutorialPanel;
	public GameObject pauseBtn;

	public void ShowLevelWin()
	{
		levelWinPanel.SetActive (true);
	}

	/// <summary>
	/// Only the joystick, objective button and hint bar are hidden; the item bar and the pause
	/// button stay as they are.
	/// </summary>
	public void OnPausePressed()
	{
		pauseScreen.gameObject.SetActive (true);
		joyStick.SetActive (false);
		ShowObjectivebtn.SetActive (false);
		Hintbar.SetActive (false);
	}

	public void DisableHideTutorialPanel()
	{
		hideTutorialPanel.SetActive (false);
	}

	/// <summary>
	/// Needs an active Player-tagged object with a PlayerController; otherwise the lookup gives
	/// null and the call throws.
	/// </summary>
	public void EnableUnHideTutorialPanel()
	{
		unHideTutorialPanel.SetActive (true);
		// GameManagerScript.HidePlayer reads this to end the level on the next unhide.
		GameObject.FindGameObjectWithTag (Constant.TAG.PLAYER).GetComponent<PlayerController> ().hideTutorialValue = 1;
	}

	public void DisableUnHideTutorialPanel()
	{
		unHideTutorialPanel.SetActive (false);
	}

	public void DisablePlayerControls()
	{
		joyStick.SetActive (false);
	}

	public void EnableHint()
	{
		Hintbar.SetActive (true);
	}

	public void EnablePauseBtn()
	{
		pauseBtn.SetActive (true);
	}
}
