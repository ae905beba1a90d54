/*
 * Seeds default settings and zero scores on first run, lists saved per-difficulty scores whenever
 * enabled, and hides itself for the difficulty or options menu when their button is pressed.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public GameObject difficultymenu;
	public GameObject optionsmenu;
	public UILabel scoresLabel;
	int easy;
	int medium;
	int hard;
	
	void Awake(){
		
		// Only the Easy key is checked; its absence is treated as first run.
		if (!PlayerPrefs.HasKey ("Easy")) {
			PlayerPrefs.SetInt("Difficulty", 0);
			PlayerPrefs.SetInt("Sound", 1);
			PlayerPrefs.SetInt("Easy", 0);
			PlayerPrefs.SetInt("Medium", 0);
			PlayerPrefs.SetInt("Hard", 0);
			PlayerPrefs.Save();
		}
	}

	/// <summary>
	/// Runs each time the menu is reactivated, refreshing the shown scores.
	/// </summary>
	void OnEnable(){
		easy = PlayerPrefs.GetInt("Easy");
		medium = PlayerPrefs.GetInt("Medium");
		hard = PlayerPrefs.GetInt("Hard");
		scoresLabel.text = "Easy: " + easy.ToString ();
		scoresLabel.text += "\nMedium: " + medium.ToString();
		scoresLabel.text += "\nHard: " + hard.ToString();
		
		
	}
	
	void Update(){
		
		VCButtonBase pb = VCButtonBase.GetInstance("PlayButton");
		if (pb != null) {
			if (pb.PressBeganThisFrame) {
				difficultymenu.SetActive(true);
				gameObject.SetActive(false);
			}
		}
		VCButtonBase ob = VCButtonBase.GetInstance("OptionsButton");
		if (ob != null) {
			if (ob.PressBeganThisFrame) {
				optionsmenu.SetActive(true);
				gameObject.SetActive(false);
			}
		}
	}
}
