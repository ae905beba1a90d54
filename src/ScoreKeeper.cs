/*
 * Tracks a round's throws and score. Each trigger exit adds a point, plays the win clip when the
 * saved sound flag is 1, and starts CheckScores. CheckScores compares the score with the best
 * loaded in Start for the saved difficulty and stores any higher score. Start also publishes the
 * static instance. Update polls the exit, share and close buttons.
 */
using UnityEngine;
using System.Collections;

public class ScoreKeeper : MonoBehaviour {

	public static ScoreKeeper instance;	
	public int score;
	public int throws;
	public UILabel label;
	public UILabel ThrowLabel;
	public AudioClip win;
	public AudioClip applause;
	public GameObject fbMessage;
	bool hasMessaged = false;
	/// <summary>
	/// 0 selects Easy, 1 selects Medium, and any other value selects Hard.
	/// </summary>
	private int difficulty = 0;
	int higheasy;
	int highmedium;
	int highhard;
	public int sound = 1;
	
	// Use this for initialization
	void Start () 
	{
		higheasy = PlayerPrefs.GetInt("Easy");
		highmedium = PlayerPrefs.GetInt("Medium");
		highhard = PlayerPrefs.GetInt("Hard");
		instance = this;
		sound = PlayerPrefs.GetInt("Sound");
		difficulty = PlayerPrefs.GetInt("Difficulty");
	}
	
	/// <summary>
	/// The cached best values are not raised after a save. With a best of 5, points 6, 7 and 8 each
	/// save again. The share prompt appears at most once per instance, and only when the score is
	/// above 10 and an earlier nonzero best existed.
	/// </summary>
	IEnumerator CheckScores(){
		//check each difficulty, the score, then save if the score is higher.
		if(difficulty == 0)
		{
			if(score > higheasy)
			{
				PlayerPrefs.SetInt("Easy",score);
				PlayerPrefs.Save();
				if(!hasMessaged)
				{
					if(score > 10)
					{
						if(higheasy != 0)
						{
							fbMessage.SetActive(true);
							hasMessaged = true;
						}
					}
				}
				yield return null;
			}
		}
		else if(difficulty == 1)
		{
			if(score > highmedium)
			{
				PlayerPrefs.SetInt("Medium",score);
				PlayerPrefs.Save();
				if(!hasMessaged)
				{
					if(score > 10)
					{
						if(highmedium != 0)
						{
							fbMessage.SetActive(true);
							hasMessaged = true;
						}
					}
				}	
				yield return null;
			}
		}
		else
		{
			if(score > highhard)
			{
				PlayerPrefs.SetInt("Hard",score);
				PlayerPrefs.Save();
				if(!hasMessaged)
				{
					if(score > 10)
					{
						if(highhard != 0)
						{
							fbMessage.SetActive(true);
							hasMessaged = true;
						}
					}
				}		
				yield return null;
			}
		}
		yield return null;
	}
	
	void Update()
	{
		VCButtonBase button = VCButtonBase.GetInstance ("ExitButton");
		VCButtonBase button2 = VCButtonBase.GetInstance ("FBShare");
		VCButtonBase button3 = VCButtonBase.GetInstance ("FBClose");
		if (button != null && button.PressBeganThisFrame) 
		{
			Application.LoadLevel ("MainMenu");
		}
		if (button2 != null && button2.PressBeganThisFrame) 
		{
			GameFBController.instance.OnPressed ();
		}
		if (button3 != null && button3.PressBeganThisFrame) 
		{
			fbMessage.SetActive(false);
		}
	}
	
	public void AddThrow()
	{
		throws++;
		// "N0" groups thousands with the culture's separator, for example 1234 becomes "1,234" in
		// English cultures.
		ThrowLabel.text = "THROWS: " + throws.ToString("N0");
	}
	
	void OnTriggerExit(Collider other) 
	{
		if(sound == 1) //if sound is enabled in the options
		{
			audio.PlayOneShot(win);
		}
		score++;
		label.text = "SCORE: " + score.ToString("N0");
		
		// Runs the high-score check after every point, so a new best is saved as soon as it is
		// passed.
		StartCoroutine(CheckScores());//check to see if its a new highscore

	}
}
