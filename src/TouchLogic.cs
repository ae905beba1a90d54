using UnityEngine;

// Base class for touch input: each frame, every touch that began or moved is handed to the methods below.
public class TouchLogic : MonoBehaviour {

	void Update () {
		foreach (Touch touch in Input.touches) {
			if (touch.phase == TouchPhase.Began)
				OnTouchBeganAnywhere ();
			else if (touch.phase == TouchPhase.Moved)
				OnTouchMovedAnywhere ();
		}
	}

	public virtual void OnTouchBeganAnywhere () {
	}

	public virtual void OnTouchMovedAnywhere () {
	}
}
