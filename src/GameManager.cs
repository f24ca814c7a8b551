using UnityEngine;

/// <summary>
/// Level controller on "HeadController": the player's cars, mission progress, death, pause and the
/// rewards' reset and refill.
/// </summary>
public class GameManager : MonoBehaviour
{
    public GameObject[] car;
    public int idCar;
    public GameObject looker;
    public GameObject MissText;
    public GameObject rev_500;
    public GameObject loseWindow;
    public int[] times;
    public int missionNumber;
    public string missionInfo;
    public bool deth;

    private static GameManager _instance;
    public static GameManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GameManager>();
            }
            return _instance;
        }
    }

    void Start()
    {
        car[idCar].GetComponent<carStatsBox>().AssignVariables();
    }

    /// <summary>
    /// Shows the lose window with the reason and stops the game.
    /// </summary>
    public void Death(string reason)
    {
        deth = true;
        loseWindow.SetActive(true);
        loseWindow.GetComponentInChildren<UnityEngine.UI.Text>().text = reason;
        Pause(0);
    }

    public void Pause(int scale)
    {
        Time.timeScale = scale;
    }

    /// <summary>
    /// Puts the selected car back on its wheels, keeping its yaw, a little above where it was.
    /// </summary>
    public void Reset()
    {
        Transform t = car[idCar].transform;
        t.eulerAngles = new Vector3(0, t.eulerAngles.y, 0);
        t.position = new Vector3(t.position.x, t.position.y + 1, t.position.z);
    }

    public void resetHP()
    {
        car[idCar].GetComponent<carStatsBox>().UpdateStats();
    }

    public void Win()
    {
        MissText.SetActive(true);
        MissText.GetComponent<missTextInv>().time = 4;
        MissText.GetComponentInChildren<UnityEngine.UI.Text>().text = missionInfo;
    }
}
