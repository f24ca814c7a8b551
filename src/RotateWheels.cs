/*
 * Spins this transform about its local X axis at 25 degrees per second per unit of biker speed.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour
{
	public Rigidbody rid;
	public bool forward=false;
	public int gear;
	// Use this for initialization
	void Start ()
	{
	}


	// Update is called once per frame
	void Update ()
	{

		gear = RMCRealisticMotorcycleController.Instance.currentGear;
		// This unbraced if governs the whole if/else below, so the wheel stays still at speeds up
		// to 0.05 and spins backward when the gear is not above zero.
		if (AnimController.Instance._speed > 0.05f)
		if (gear > 0) {
			
				transform.Rotate (new Vector3 (Time.deltaTime  * AnimController.Instance._speed * 25, 0f, 0f));
			
		} else {
			transform.Rotate (new Vector3 (- Time.deltaTime  * AnimController.Instance._speed * 25, 0f, 0f));
		}


				
	}
}
