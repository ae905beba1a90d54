using UnityEngine;

public class Deactivate : MonoBehaviour {
	//Used for the messages of "go faster"	
	void OnEnable()
	{
		// Hides the message two seconds after each time it is shown.
		Invoke ("Disable", 2f);
	}
	
	void Disable()
	{
		gameObject.SetActive (false);
	}
}
