/*
 * Shares the player's best saved score to Facebook when the on-screen button named "FBButton" is
 * pressed. Update polls the button, and OnPressed swaps the main menu for a wait panel. It then
 * shares directly, logs in first, or initialises the SDK first, and each callback chain ends in
 * ShareScores or a return to the menu.
 */
using UnityEngine;

public class FacebookController : MonoBehaviour
{
	/// <summary>
	/// Taken once in Awake and never updated by this class, so a login made later is detected
	/// through FB.IsLoggedIn in CheckLogin instead.
	/// </summary>
	private bool IsInit;
	private bool IsLogged;

	public GameObject mainmenu;
	public GameObject pleasewait;
	
	void Awake() 
	{		
		IsInit = FB.IsInitialized;
		
		if(IsInit)
		{
			IsLogged = FB.IsLoggedIn;
		}
	}
	
	
	void Update()
	{
		// Looked up by name every frame; a null result just skips that frame.
		VCButtonBase button = VCButtonBase.GetInstance("FBButton");
		if( button != null)
		{
			if(button.PressBeganThisFrame)
				OnPressed();
		}
		
	}
	
	
	void OnPressed()
	{
		mainmenu.SetActive(false);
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
		
	/// <summary>
	/// Callback from FB.Init; if initialisation did not succeed, the wait panel is hidden and the
	/// menu is shown again.
	/// </summary>
	void OnInit()
	{		
		if(FB.IsInitialized)
		{
			Login();
		}
		else
		{
			pleasewait.SetActive(false);
			mainmenu.SetActive(true);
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
			mainmenu.SetActive(true);
		}
	}
	
    void ShareScores()
    {
		int Easy = PlayerPrefs.GetInt("Easy");
		int Medium = PlayerPrefs.GetInt("Medium");
		int Hard = PlayerPrefs.GetInt("Hard");
		
		// Example: Easy 40, Medium 55, Hard 55 gives Max 55, and HARD wins because the later check
		// assigns Message last; a key that was never saved reads as 0.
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
		
		// The menu comes back as soon as the feed call is issued, and LogCallback repeats this
		// when the result arrives.
		pleasewait.SetActive(false);
		mainmenu.SetActive(true);
    }

	void LogCallback(FBResult result)
    {
        Debug.Log(result.Text);
		pleasewait.SetActive(false);
		mainmenu.SetActive(true);
    }
	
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
