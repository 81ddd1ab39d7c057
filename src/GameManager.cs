/*
 * Buys episode 2 through Store and raises onLevelUnlocked only when the purchase returns true and
 * a listener is attached.
 */
using Prime31;

public static class GameManager
{
	const string EPISODE_2 = "episode2";
	public static event BasicCallBack onLevelUnlocked;

	public static void BuyEpisode2()
	{
		if (Store.purchaseProduct (EPISODE_2) && onLevelUnlocked != null)
			onLevelUnlocked ();
	}
}
