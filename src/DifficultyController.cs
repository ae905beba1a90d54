/*
 * Polls four named virtual buttons every frame. An Easy, Medium or Hard press saves 0, 1 or 2
 * under the "Difficulty" key and loads MainGame, and Back swaps this panel for the main menu.
 */
using UnityEngine;
//For setting the difficulty.
public class DifficultyController : MonoBehaviour {

	public GameObject mainmenu;

	void Update()
	{
		VCButtonBase diffEZ = VCButtonBase.GetInstance ("EasyButton");
		VCButtonBase diffMD = VCButtonBase.GetInstance ("MediumButton");
		VCButtonBase diffHD = VCButtonBase.GetInstance ("HardButton");
		VCButtonBase diffBack = VCButtonBase.GetInstance ("DifficultyBack");

		// A lookup is null when no button has that name, so each check is guarded.
		if (diffEZ != null && diffEZ.PressBeganThisFrame) {
						PlayerPrefs.SetInt ("Difficulty", 0);
						PlayerPrefs.Save ();
						Application.LoadLevel ("MainGame");
				}
		if (diffMD != null && diffMD.PressBeganThisFrame) {
						PlayerPrefs.SetInt ("Difficulty", 1);
						PlayerPrefs.Save ();
						Application.LoadLevel ("MainGame");
				}
		if (diffHD != null && diffHD.PressBeganThisFrame) {
						PlayerPrefs.SetInt ("Difficulty", 2);
						PlayerPrefs.Save ();
						Application.LoadLevel ("MainGame");
				}

		if (diffBack != null && diffBack.PressBeganThisFrame) {
						mainmenu.SetActive (true);
						gameObject.SetActive (false);
				}
	}



}
