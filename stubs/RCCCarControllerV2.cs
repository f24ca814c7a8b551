// Stand-in for RCCCarControllerV2, the car-physics asset: the members the game's scripts call, no physics.
// speed is what the driver (the example, a test) sets.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public float speed;
    public float brake;
    public float engineTorque;
    public float maxspeed;
    public WheelCollider RearLeftWheelCollider;
    public WheelCollider RearRightWheelCollider;

    public void ApplyBrakeTorque(WheelCollider wheel, float torque)
    {
        wheel.brakeTorque = torque;
    }
}
