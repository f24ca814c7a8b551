/*
 * Fetches a rewarded video ad as soon as the object wakes, then waits for it on unscaled time so
 * that a paused game does not stall the wait. Once the ad is available it is shown, the button's
 * loading state is ended and the object destroys itself; if the ad never arrives, the same cleanup
 * happens without showing it. A display listener registered in Start pauses time and mutes audio
 * while the ad is on screen, and on hide grants the reward chosen by rewardType.
 */
using UnityEngine;

public class GBNHZshowReward : MonoBehaviour
{    
	public GameObject btn;	
	public int rewardType;	//0-reset  1-add500coin  2-revive
	private bool isPause=false;
		
	private bool showOnEnable = true;
	private float t;
	
	/// <summary>
	/// With 3.5 s, polling for availability starts after 1.5 s, and the wait is abandoned 2 s later
	/// when t drops below zero.
	/// </summary>
	private float loadtime = 3.5f;//3.5s
	private float updatetime = 10000f;
		
	private void Awake()
	{	
		loadtime=3.5f;
        updatetime = 10000f;
        ShowReward();
				
	}
	
	private void Start ()
    {
        Heyzap.HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) {
            if ( adState.Equals("show") ) {
				PauseOn();
            }
            if ( adState.Equals("hide") ) {
				PauseOff();
				
				if(rewardType==0){//reset
					GameObject.Find("HeadController").GetComponent<GameManager>().Reset();
					GameManager.Instance.rev_500.SetActive(false);
					GameManager.Instance.Pause(1);
				}else if(rewardType==1){//addMoney
					
					GameObject.Find("HeadController").GetComponent<ShopManager>().money+=500;
				}else if(rewardType==2){//revive
					GameObject.Find("HeadController").GetComponent<GameManager>().Pause(1);
					GameObject.Find("HeadController").GetComponent<GameManager>().Reset();
					GameObject.Find("HeadController").GetComponent<GameManager>().resetHP();
					GameObject.Find("HeadController").GetComponent<GameManager>().deth=false;
					GameObject.Find("HeadController").GetComponent<MissionManager>().rateTime+=30f;
					GameObject.Find("Lose Window").SetActive(false);
				}
            }
            if ( adState.Equals("click") )
            {
            }
            if ( adState.Equals("failed")) {
            }
            if ( adState.Equals("available")) {
            }
            if ( adState.Equals("fetch_failed")) {
            }
            if ( adState.Equals("audio_starting")) {
            }
            if ( adState.Equals("audio_finished")) {
            }

        };

        Heyzap.HZIncentivizedAd.SetDisplayListener(listener);
    }
	
	/// <summary>
	/// Remembers whether time was already stopped, so that PauseOff leaves a game that was paused
	/// before the ad still paused afterwards.
	/// </summary>
	private void PauseOn(){
		if(Time.timeScale==0f)
		{
			isPause=true;
		}
		Time.timeScale=0f;
        AudioListener.volume = 0f;
	}
	
	private void PauseOff(){
		Time.timeScale=1f;
		if(isPause)
		{
			Time.timeScale=0f;
			isPause=false;
		}
        AudioListener.volume = 1f;
	}
	
	public void ShowReward(){
		t=loadtime;
        // Request an incentivized ad
        Heyzap.HZIncentivizedAd.Fetch();
	}
	
	void Update()
	{
		// Unscaled delta keeps the countdown running while timeScale is 0.
		t-=Time.unscaledDeltaTime;
		
		if(t<2f)
		{
			if(t<0f)//give up waiting
			{
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
				Destroy(gameObject);
			}
			
            if (Heyzap.HZIncentivizedAd.IsAvailable())
            {
				t=updatetime;
                // Show this ad. Execution resumes when the ad is dismissed.
				Heyzap.HZIncentivizedAd.Show();
				btn.GetComponent<GBNHZbtnReward>().EndLoading();
				Destroy(gameObject);
            }
		}
	}
}
