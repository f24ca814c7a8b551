using UnityEngine;

public class MissionWayPoint : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector.
    /// </summary>
    public GameManager gm;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void PointDiactivate()
    {
    }

    public void PointActivate()
    {
    }
}
