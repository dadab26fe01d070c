/*
 * Shows a rewarded video ad through ConsoliAds and, when the ad finishes, grants the reward chosen
 * beforehand by raising one of eight static events. watchVideoWithPurpose stores the reason number
 * in a static field, shows the ad at the current index if one is available, and moves the index
 * on. ConsoliAds then calls rewardUser, which maps the stored number to its event. The reason and
 * the ad index are shared by every helper.
 */
using UnityEngine;

public class RewardedVideoHelper : MonoBehaviour
{
	

	/// <summary>
	/// Read by rewardUser only when the ad completes, so the last watchVideoWithPurpose call picks
	/// the reward; numbers outside 1 to 8 reach the default branch and grant nothing.
	/// </summary>
	public	static int reason = 1;
	
	public delegate void RewardCoinsEvent();  // delegate
	public static event RewardCoinsEvent onRewardCoinsEvent;  // event

	public delegate void RewardExtraTime();  // delegate
	public static event RewardExtraTime onRewardExtraTime;  // event
	
	public delegate void RewardHealth();  // delegate
	public static event RewardHealth onRewardHealth;  // event
	
	public delegate void ExtraGernades();  // delegate
	public static event ExtraGernades onExtraGernades;  // event
	
	public delegate void ClearLevel();  // delegate
	public static event ClearLevel onClearLevel;  // event
	
	public delegate void ReplayCurrentLevel();  // delegate
	public static event ReplayCurrentLevel onReplayCurrentLevel;  // event
	
	public delegate void RespawnPlayer();  // delegate
	public static event RespawnPlayer onRespawnPlayer;  // event
	
	public delegate void DoublePlayerHealth();  // delegate
	public static event DoublePlayerHealth onDoublePlayerHealth;  // event
	
	
	/// <summary>
	/// The reasons rewardUser grants, by the number given to watchVideoWithPurpose.
	/// </summary>
	public enum RewardedVideoForReason
	{
		rewardCoins =1,
		rewardExtraTime =2,
		rewardHealth=3,
		ExtraGernades=4,
		ClearLevel=5,
		ReplayCurrentLevel=6,
		RespawnPlayer=7,
		DoublePlayerHealth=8
	}
	
	/// <summary>
	/// Advances on every call even when no ad was available, wrapping to 0 at sceneList length:
	/// with 3 entries it runs 0, 1, 2, 0.
	/// </summary>
	private static int rewardedVideoAd = 0;

	void OnEnable()
	{
		// Each enabled helper subscribes separately, so two enabled helpers would each run
		// rewardUser for one completed ad; OnDisable removes the handler.
		ConsoliAds.onRewardedVideoAdCompletedEvent += rewardUser;
	}

	void OnDisable()
	{
		ConsoliAds.onRewardedVideoAdCompletedEvent -= rewardUser;
	}

	

	public void watchVideoWithPurpose(int ReasonForWatchVideoByIndex)
	{
		reason = ReasonForWatchVideoByIndex; // default index = 1 for rewarding coins
		Debug.Log("rewarded video ad count " + rewardedVideoAd);
		FindObjectOfType<Car_Selection>().Video_Dialog.SetActive(false);
		// this takes certain time to load
		if (ConsoliAds.Instance.IsRewardedVideoAvailable(rewardedVideoAd))
		{
			// The reward comes with onRewardedVideoAdCompletedEvent, once the ad is watched.
			ConsoliAds.Instance.ShowRewardedVideo(rewardedVideoAd);
		}
		else
		{
			Debug.Log("no ad avaible ");
		}
		// incrementing rewarded video index
		rewardedVideoAd++;
		if (rewardedVideoAd >= (ConsoliAds.Instance.sceneList.Length))
		{
			rewardedVideoAd = 0;
		}
	}

	public void rewardUser()
	{
		// Each case checks its event for null first, because raising an event with no subscribers
		// would throw.
		switch ((RewardedVideoForReason) reason)
		{
				case RewardedVideoForReason.rewardCoins:
					Debug.Log("Reward coins to user ");
					// invoke the event
					
					if (onRewardCoinsEvent != null)
						onRewardCoinsEvent();
					break;
				
				case RewardedVideoForReason.rewardExtraTime:
					Debug.Log("Reward extra time  to user ");
					if (onRewardExtraTime != null)
						onRewardExtraTime();
					break;
				
				case RewardedVideoForReason.rewardHealth:
					Debug.Log("Reward extra health to user ");
					if (onRewardHealth != null)
						onRewardHealth();
					break;
				
				case RewardedVideoForReason.ExtraGernades:
					Debug.Log("Reward extra gernades to user ");
					if (onExtraGernades != null)
						onExtraGernades();
					break;
			
				case RewardedVideoForReason.ClearLevel:
					Debug.Log("skip current level and unlock next level ");
					if (onClearLevel != null)
						onClearLevel();
					break;
				
				case RewardedVideoForReason.ReplayCurrentLevel:
					Debug.Log("replay this level ");
					if (onReplayCurrentLevel != null)
						onReplayCurrentLevel();
					break;
			
				case RewardedVideoForReason.RespawnPlayer:
					Debug.Log("respawn player to last check point ");
					if (onRespawnPlayer != null)
						onRespawnPlayer();
					break;
				
				case RewardedVideoForReason.DoublePlayerHealth:
					Debug.Log("doubled the player health ");
					if (onDoublePlayerHealth != null)
						onDoublePlayerHealth();
					break;
				
				default:
					Debug.Log("Please select the number within range ");
					break;
		}
	}
}
