/*
 * Keeps four direction flags, each set to the passed value by its setter, and exposes one shared
 * instance for other scripts to read.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvascontol : MonoBehaviour {

	public bool left;
	public bool right;
	public bool up;
	public bool down;

	static Canvascontol _instance;
	public static Canvascontol Instance
	{
		get
		{
			// Searches the scene only while nothing is cached, so the getter returns null if no
			// instance exists.
			if (_instance == null) {
				_instance = FindObjectOfType<Canvascontol> ();
			}

			return _instance;
		}
	}

	public void setLeft(bool l) {
		if (l) {
			left = true;
		} else {
			left = false;
		}
	}

	public void setRight(bool l) {
		if (l) {
			right = true;
		} else {
			right = false;
		}
	}

	public void setUp(bool l) {
		if (l) {
			up = true;
		} else {
			up = false;
		}
	}

	public void setDown(bool l) {
		if (l) {
			down = true;
		} else {
			down = false;
		}
	}
}
