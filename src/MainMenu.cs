using UnityEngine;

/// <summary>
/// Resets the time scale and spawns loc on start; StartGame loads scene index 1.
/// </summary>
public class MainMenu : MonoBehaviour
{
    public GameObject loc;
    // Start is called before the first frame update
    void Start()
    {
        Time.timeScale = 1;
        Instantiate(loc);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void StartGame()
    {
        Application.LoadLevel(1);
    }
}
