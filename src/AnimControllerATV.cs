using UnityEngine;

public class AnimControllerATV : MonoBehaviour
{
	Animator anim;
	public bool toRight;
	public bool toLeft;
	public bool toForward;
	public bool toBackward;
	// Use this for initialization
	void Start ()
	{
		// Needs an Animator on the same GameObject.
		anim = GetComponent<Animator> ();
	}
	
	// Update is called once per frame
	void Update ()
	{

		// The flags set by ButtonEventCatcher's touch buttons are written to the Animator every
		// frame.
		if (toRight)
			anim.SetBool ("toRight", true);
		else
			anim.SetBool ("toRight", false);
		
		if (toLeft)
			anim.SetBool ("toLeft", true);
		else
			anim.SetBool ("toLeft", false);
			
		if (toForward)
			anim.SetBool ("toForward", true);
		else
			anim.SetBool ("toForward", false);
		
		if (toBackward)
			anim.SetBool ("toBackward", true);
		else
			anim.SetBool ("toBackward", false);


		// Runs after the flag block, so while a key is held, and on the frame it goes up, its value
		// overrides the flag.
		if (Input.GetKey (KeyCode.D))
			anim.SetBool ("toRight", true);
		if (Input.GetKeyUp (KeyCode.D))
			anim.SetBool ("toRight", false);
		
		if (Input.GetKey (KeyCode.A))
			anim.SetBool ("toLeft", true);
		if (Input.GetKeyUp (KeyCode.A))
			anim.SetBool ("toLeft", false);
			
		if (Input.GetKey (KeyCode.W))
			anim.SetBool ("toForward", true);
		if (Input.GetKeyUp (KeyCode.W))
			anim.SetBool ("toForward", false);
		
		if (Input.GetKey (KeyCode.S))
			anim.SetBool ("toBackward", true);
		if (Input.GetKeyUp (KeyCode.S))
			anim.SetBool ("toBackward", false);
	}
}
