using UnityEngine;

public delegate void BasicCallBack();

public static class Constant
{
	public static int CurrLevel = 1;
	public static int CurrEP = 1;
	// Set by a retry; 0 when none is pending.
	public static int ReplayLevel;

	public static class TAG
	{
		public const string PLAYER = "Player";
		public const string ENEMY = "Enemy";
		public const string HUD = "HUD";
		public const string MANAGER = "Manager";
		public const string DOOR = "Door";
		public const string PLAYER_CAM = "PlayerCam";
		public const string HINT = "Hint";
		public const string COLLECTABLE = "Collectable";
		public const string DESTRUCTABLE = "Destructable";
		public const string WAY_POINT = "WayPoint";
	}

	public static class SCENE
	{
		public const string GAME_PLAY = "GamePlay";
		public const string MAIN_MENU = "MainMenu";
	}

	// The analytics service is not part of this build, so design events go to the log.
	public static void LogDesignEvent(string eventName)
	{
		Debug.Log ("DesignEvent: " + eventName);
	}
}
