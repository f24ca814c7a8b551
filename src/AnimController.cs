/*
 * Each frame, copies speed, steering input and braking state from the motorcycle controller
 * singleton into the biker Animator's parameters. Speed and steer angle are also kept in public
 * fields, which other scripts read through Instance.
 */
using UnityEngine;

public class AnimController : MonoBehaviour
{
	public float _speed;
	public bool _break;
	public bool _start;
	public bool _stand;
	public bool _jump;
	public bool _needleft;
	public bool _needright;

	public float _angle;

	public Animator biker;

	private static AnimController _instance;
	/// <summary>
	/// Finds the scene's AnimController on first access and caches it. It stays null if the scene
	/// has none.
	/// </summary>
	public static AnimController Instance {
		get {
			if (_instance == null) {
				_instance = FindObjectOfType<AnimController> ();
			}

			return _instance;
		}
	}
	// Use this for initialization
	void Start ()
	{
		_speed = 0f;
		_break = false;
		_start = true;
		_stand = true;
		_jump = false;
		_needleft = false;
		_needright = false;
		_angle = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		_speed = RMCRealisticMotorcycleController.Instance.Speed;
		biker.SetFloat ("Speed", _speed);


		_angle = RMCRealisticMotorcycleController.Instance.steerInput;

		if (RMCRealisticMotorcycleController.Instance.brakingNow) {
			_break = true;
			biker.SetBool ("Break", _break);
		} else {
			_break = false;
			biker.SetBool ("Break", _break);
		}
		if (RMCRealisticMotorcycleController.Instance.Speed < 0.05f) {
			_stand = true;
			biker.SetBool ("Stand", _stand);
		} else {
			_stand = false;
			biker.SetBool ("Stand", _stand);
		}
		// Steer input beyond ±0.2 picks the lean side. At exactly -0.2 or 0.2, none of the three
		// blocks runs, so the previous lean values remain.
		if (_angle < -0.2f) {
			biker.SetBool ("NeedLeft", true);
			biker.SetBool ("NeedRight", false);
		}
		if (_angle > 0.2f) {
			biker.SetBool ("NeedLeft", false);
			biker.SetBool ("NeedRight", true);
		}
		if (_angle > -0.2f && _angle < 0.2f) {
			biker.SetBool ("NeedLeft", false);
			biker.SetBool ("NeedRight", false);
		}
			
	}
}
