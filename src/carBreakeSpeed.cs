/*
 * Slows the car in the grandparent object while something stays in this trigger: rear braking
 * switches on at a random upper speed and off below a random lower one, giving a surge-and-drag
 * cycle.
 */
using UnityEngine;

public class carBreakeSpeed : MonoBehaviour
{
    public RCCCarControllerV2 car;

    public int maxSpeedInMud;
    public int minSpeedInMud;
    public bool unSpeeding = true;

    // Start is called before the first frame update
    void Start()
    {
        
        maxSpeedInMud = Random.Range(10, 20);
        minSpeedInMud = Random.Range(3, 10);
        // Needs the controller exactly two levels up.
        car = transform.parent.parent.GetComponent<RCCCarControllerV2>();

        
    }

    private void OnTriggerStay(Collider coll)
    {
        // Reaching the upper bound re-arms braking with a fresh lower bound (3 to 9).
        if (car.speed >= maxSpeedInMud)
        {
            
            unSpeeding = true;
            minSpeedInMud = Random.Range(3, 10);
        }

        if (car.speed >= minSpeedInMud && unSpeeding == true)
        {

            // Torque falls as speed rises: brake 100 at speed 10 gives 12.5.
            car.ApplyBrakeTorque(car.RearLeftWheelCollider, car.brake * 1.25f / car.speed);
            car.ApplyBrakeTorque(car.RearRightWheelCollider, car.brake * 1.25f / car.speed);

        }
        else if (unSpeeding == true)
        {

            // Below the lower bound, release both rear brakes and pick the next upper bound (10 to
            // 19).
            maxSpeedInMud = Random.Range(10, 20);

            unSpeeding = false;
            car.ApplyBrakeTorque(car.RearLeftWheelCollider,0f);
            car.ApplyBrakeTorque(car.RearRightWheelCollider,0f);
        }

    }
}
