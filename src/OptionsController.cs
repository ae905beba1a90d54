/*
 * Runs the options screen. When it is enabled, it reads the saved "Sound" preference and shows it
 * on soundLabel. Each frame it polls three named buttons: one toggles sound, one zeroes the three
 * stored high scores, and one switches back to the main menu object.
 */
using UnityEngine;

public class OptionsController : MonoBehaviour {
	
	public GameObject mainmenu;
	public UILabel soundLabel;
	public UILabel scoresLabel;
	private int soundison = 1;
	
	// Use this for initialization
	void OnEnable() 
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so the label shows "Sound Off" until
		// sound is first toggled.
		soundison = PlayerPrefs.GetInt("Sound");
		if(soundison == 1)
		{
			soundLabel.text = "Sound On";
		}
		else
		{
			soundLabel.text = "Sound Off";
		}
	}
	
	void ToggleSound()
	{
		if(soundison == 1)
		{
			soundison = 0;
			// Saving right away keeps the flag for ScoreKeeper, which reads "Sound" again when its
			// scene starts.
			PlayerPrefs.SetInt("Sound",soundison);
			PlayerPrefs.Save();
			soundLabel.text = "Sound Off";
		}
		else
		{
			soundison = 1;
			PlayerPrefs.SetInt("Sound",soundison);
			PlayerPrefs.Save();
			soundLabel.text = "Sound On";
		}
	}
	
	void ResetScores()
	{
		PlayerPrefs.SetInt("Easy",0);
		PlayerPrefs.SetInt("Medium",0);
		PlayerPrefs.SetInt("Hard",0);
		PlayerPrefs.Save();
		scoresLabel.text = "Scores Have\nBeen Reset";
	}
	
	
	// Update is called once per frame
	void Update ()
	{
		VCButtonBase button = VCButtonBase.GetInstance ("SoundButton");
		VCButtonBase button2 = VCButtonBase.GetInstance ("ResetButton");
		VCButtonBase button3 = VCButtonBase.GetInstance ("OptionsBack");
		if (button != null && button.PressBeganThisFrame) 
		{
			ToggleSound();
		}
		if (button2 != null && button2.PressBeganThisFrame) 
		{
			ResetScores();
		}
		if(button3 != null && button3.PressBeganThisFrame)
        {
			mainmenu.SetActive(true);
			// Showing the menu first and then deactivating this object makes OnEnable re-read the
			// preference the next time the options open.
			gameObject.SetActive(false);
        }
		
	}
}
