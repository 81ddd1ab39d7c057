using UnityEngine;

public class LevelSpawner : MonoBehaviour
{
	public static int currentLevel;
	public GameObject[] levels;
	public GameObject scaryChild;

	void Awake()
	{
		// A retry replays its level once; otherwise the current level is played.
		int level = Constant.ReplayLevel != 0 ? Constant.ReplayLevel : Constant.CurrLevel;
		Constant.ReplayLevel = 0;
		Constant.CurrLevel = currentLevel = level;
		levels [level - 1].SetActive (true);
	}

	public void EnableScaryChild()
	{
		scaryChild.SetActive (true);
	}
}
