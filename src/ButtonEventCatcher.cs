/*
 * Gives UI buttons press handlers that set, and underscore-prefixed release handlers that clear,
 * direction flags on the scene's AnimControllerATV, which feeds them to its Animator.
 */
using UnityEngine;

public class ButtonEventCatcher : MonoBehaviour
{
	public AnimControllerATV ac;
	void Awake(){
		ac = FindObjectOfType<AnimControllerATV>();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
	public void goL(){
		ac.toLeft=true;
	}
	public void _goL(){
		ac.toLeft=false;
	}
	public void goR(){
		ac.toRight=true;
	}
	public void _goR(){
		ac.toRight=false;
	}
	public void goF(){
		ac.toForward=true;
	}
	public void _goF(){
		ac.toForward=false;
	}
	public void goB(){
		ac.toBackward=true;
	}
	public void _goB(){
		ac.toBackward=false;
	}
}
