/*
 * Keeps whether the hide tutorial was played as a PlayerPrefs int; it reads 0 until set.
 */
using UnityEngine;

public static class PreferenceManager
{
	const string HIDE_TUTORIAL_PLAYED = "HideTutorialPlayed";

	public static int getHideTutorialPlayed()
	{
		return PlayerPrefs.GetInt (HIDE_TUTORIAL_PLAYED, 0);
	}

	public static void setHideTutorialPlayed(int value)
	{
		PlayerPrefs.SetInt (HIDE_TUTORIAL_PLAYED, value);
	}
}
