using UnityEngine;

/// <summary>
/// Counts down the mission's seconds left; at 0 the player dies.
/// </summary>
public class MissionManager : MonoBehaviour
{
    public float rateTime;

    private static MissionManager _instance;
    public static MissionManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<MissionManager>();
            }
            return _instance;
        }
    }

    void Update()
    {
        rateTime -= Time.deltaTime;
        if (rateTime <= 0)
        {
            GameManager.Instance.Death("Your Time is over");
        }
    }
}
