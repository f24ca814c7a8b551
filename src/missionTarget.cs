using UnityEngine;

/// <summary>
/// Checkpoint data: next waypoints, a fixed-reward flag and the reward per mission number.
/// </summary>
public class missionTarget : MonoBehaviour
{
    public Transform[] WP;
    public bool staticMis;
    public int Reward;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
