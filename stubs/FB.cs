// Stand-in for the Facebook SDK, a sign-in service: Init, Login and Feed answer at once, and Feed prints the post
// in place of its dialog. A test that sets FB_REFUSE_LOGIN=1 has the user refuse the login.
using System;
using System.Collections.Generic;

public class FBResult
{
	public string Text;
}

public static class FB
{
	static Action<bool> hideUnity;
	public static bool IsInitialized, IsLoggedIn;
	public static string UserId;

	public static void Init(Action onInitComplete, Action<bool> onHideUnity)
	{
		IsInitialized = true;
		hideUnity = onHideUnity;
		onInitComplete();
	}

	public static void Login(string scope, Action<FBResult> callback)
	{
		IsLoggedIn = Environment.GetEnvironmentVariable("FB_REFUSE_LOGIN") != "1";
		UserId = IsLoggedIn ? "player" : null;
		callback(new FBResult { Text = IsLoggedIn ? "login: signed in" : "login: refused by the user" });
	}

	/// <summary>The game is hidden while the dialog covers it, then shown again.</summary>
	public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription, string picture,
		string mediaSource, string actionName, string actionLink, string reference, Dictionary<string, string[]> properties, Action<FBResult> callback)
	{
		hideUnity(false);
		Console.WriteLine("[feed dialog, time scale " + UnityEngine.Time.timeScale + "] " + linkName + " | " + linkDescription + " | " + link);
		hideUnity(true);
		callback(new FBResult { Text = "feed: posted" });
	}
}
