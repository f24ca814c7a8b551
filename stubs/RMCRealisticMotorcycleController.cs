// Stand-in for RMCRealisticMotorcycleController, the motorcycle-physics asset: the members the game's
// scripts call, no physics. Its values are what the rider (a test) sets.
using UnityEngine;

public class RMCRealisticMotorcycleController : MonoBehaviour
{
    public int currentGear;
    public float Speed;
    public float steerInput;
    public bool brakingNow;

    private static RMCRealisticMotorcycleController _instance;
    public static RMCRealisticMotorcycleController Instance {
        get {
            if (_instance == null) {
                _instance = FindObjectOfType<RMCRealisticMotorcycleController> ();
            }
            return _instance;
        }
    }
}
