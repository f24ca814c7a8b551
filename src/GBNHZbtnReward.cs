using UnityEngine;

/// <summary>
/// Rewarded-ad button: shows its loading mark and creates the reward object, which fetches and shows
/// the ad and gives its rewardType.
/// </summary>
public class GBNHZbtnReward : MonoBehaviour
{
	public GBNHZshowReward reward;
	public GameObject loading;

	public void Click(){
		loading.SetActive(true);
		Instantiate(reward).btn = gameObject;
	}

	public void EndLoading(){
		loading.SetActive(false);
	}
}
