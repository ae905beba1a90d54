/*
 * Shows instructions only on first launch, saving a PlayerPrefs flag; later launches or any touch
 * load MainMenu.
 */
using UnityEngine;

public class InstructionsController : TouchLogic
{
	
	void Start ()
	{
		if (!PlayerPrefs.HasKey ("RunOnce")) {
			PlayerPrefs.SetInt("RunOnce", 1);
			PlayerPrefs.Save ();

		} else {
			Application.LoadLevel ("MainMenu");		
		}
	}

	public override void OnTouchBeganAnywhere ()
	{
		Application.LoadLevel("MainMenu");
	}
}
