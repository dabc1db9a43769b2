// Stand-in for the ads, billing, leaderboard and sharing services (not rebuilt): each call is
// logged. BuyItem answers unpaid, so nothing is bought; the reward video plays nothing and reports
// it watched.
using System;
using UnityEngine;

public class AdManager : MonoBehaviour
{
	public enum PageType { Menu, LvlSelection, InGame, LF }

	public static AdManager instance;

	void Awake() { instance = this; }

	public void RunActions(PageType page, int level = 0, int coins = 0) { Debug.Log("AdManager: RunActions " + page + " " + level + " " + coins); }
	public void ShowMoreGames() { Debug.Log("AdManager: ShowMoreGames"); }
	public void ShowLeaderBoards() { Debug.Log("AdManager: ShowLeaderBoards"); }
	public void ShowAchievements() { Debug.Log("AdManager: ShowAchievements"); }
	public void FacebookShare(int kind) { Debug.Log("AdManager: FacebookShare " + kind); }
	public void BuyItem(int item, bool consume) { Debug.Log("AdManager: BuyItem " + item + ": unpaid, nothing bought"); }
	public void ShowRewardVideoWithCallback(Action<bool> callback)
	{
		Debug.Log("AdManager: ShowRewardVideo: watched");
		callback(true);
	}
}
