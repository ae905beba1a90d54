/*
 * Runs the same score-sharing flow as the menu controller, but it is triggered from outside
 * through the static instance instead of by polling a button. When the flow ends, it hides the
 * message1 panel rather than showing a menu. Start publishes the instance, so calls through it
 * must wait until Start has run.
 */
using UnityEngine;

public class GameFBController : MonoBehaviour
{
	/// <summary>
	/// This stays null until Start runs, and it points to the most recently started controller if
	/// there is more than one.
	/// </summary>
	public static GameFBController instance;
	/// <summary>
	/// Snapshot taken in Awake only; CheckLogin checks FB.IsLoggedIn directly.
	/// </summary>
	private bool IsInit;
	private bool IsLogged;

	public GameObject message1;
	public GameObject pleasewait;
	
	void Awake() 
	{		
		IsInit = FB.IsInitialized;
		
		if(IsInit)
		{
			IsLogged = FB.IsLoggedIn;
		}
	}
	
	void Start()
	{
		instance = this;
	}
	
	public void OnPressed()
	{
		message1.SetActive(false);
		pleasewait.SetActive(true);
		if(IsInit)
		{
			if(IsLogged)
			{
				ShareScores();
			}
			else
			{
				Login();
			}
		}
		else
		{	
			FB.Init(OnInit, OnHideUnity);
		}
	}
		
	void OnInit()
	{		
		if(FB.IsInitialized)
		{
			Login();
		}
		else
		{
			pleasewait.SetActive(false);
			// Both panels are deactivated on every ending path of this controller, so neither
			// stays visible.
			message1.SetActive(false);
		}
	}
		
	void Login()
	{		
		FB.Login("", CheckLogin);
	}
	
	void CheckLogin(FBResult result)
	{	
		Debug.Log(result.Text);
		if(FB.IsLoggedIn)
		{
			Debug.Log("Logged In As " + FB.UserId);
			ShareScores();
		}
		else
		{
			pleasewait.SetActive(false);
			message1.SetActive(false);
		}
	}
	
    void ShareScores()
    {
		int Easy = PlayerPrefs.GetInt("Easy");
		int Medium = PlayerPrefs.GetInt("Medium");
		int Hard = PlayerPrefs.GetInt("Hard");
		
		// When scores tie, the hardest mode wins: equal Easy and Hard values give the HARD message
		// because later checks overwrite Message. Unsaved keys read as 0.
		int Max = Mathf.Max(Mathf.Max(Easy, Medium),Hard);
		
		string Message = string.Empty;
		
		if(Max == Easy)
		{
			Message = "My highest Basket Ball Shooter Pro score is " + Max.ToString() + " on EASY mode. BEAT THAT!";
		}
		
		if(Max == Medium)
		{
			Message = "My highest Basket Ball Shooter Pro score is " + Max.ToString() + " on MEDIUM mode. BEAT THAT!";
		}
		
		if(Max == Hard)
		{
			Message = "My highest Basket Ball Shooter Pro score is " + Max.ToString() + " on HARD mode. BEAT THAT!";
		}
	
        FB.Feed(string.Empty, "http://play.google.com/store/apps/details?id=com.example.BasketBallPro", "Check out my Basket Ball Shooter Pro score of "+ Max.ToString() +"!", 
			"Download Basket Ball Shooter Pro!", Message, "http://www.gamestudio.example/images/bbsp120.png",
			string.Empty, string.Empty, string.Empty, string.Empty, 
			null, LogCallback);
		
		pleasewait.SetActive(false);
		message1.SetActive(false);
    }

	/// <summary>
	/// Called by FB.Feed with its result, after ShareScores has already hidden the panels.
	/// </summary>
	void LogCallback(FBResult result)
    {
        Debug.Log(result.Text);
		pleasewait.SetActive(false);
		message1.SetActive(false);
    }
	
    /// <summary>
    /// A timeScale of 0 stops time-scaled updates while the SDK overlay hides the game, and 1
    /// restores normal speed.
    /// </summary>
    void OnHideUnity(bool isGameShown)
    {
		Debug.Log("OnHideUnity");
        if (!isGameShown)
        {
            // pause the game - we will need to hide
			Time.timeScale = 0;
        }
        else
        {
            // start the game back up - we're getting focus again
            Time.timeScale = 1;
        }
    }
	

}
