using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstLaunchKeepsInstructionsUntilATouchAndLaterStartsSkipThem()
	{
		var game = new Game();
		var screens = game.Play("wait 1", "touch");
		Assert.StartsWith("Instructions", screens[1]);
		Assert.StartsWith("Instructions", screens[2]);
		Assert.StartsWith("MainMenu", screens[3]);
		Assert.Contains("MainMenu: Easy: 0 Medium: 0 Hard: 0", screens[3]);
		Assert.StartsWith("MainMenu", game.Play()[1]);
	}

	[Fact]
	public void MainMenuSavesDefaultsAndOpensOnlyThePanelsOnScreen()
	{
		var game = new Game("RunOnce=1");
		var screens = game.Play("press PlayButton", "press DifficultyBack", "press OptionsButton", "press EasyButton");
		Assert.Equal((1, 0, 0), (game.Pref("Sound"), game.Pref("Difficulty"), game.Pref("Hard")));
		Assert.StartsWith("MainMenu | shown: AdController, Difficulty, FacebookController", screens[2]);
		Assert.StartsWith("MainMenu | shown: AdController, MainMenu, FacebookController", screens[3]);
		Assert.StartsWith("MainMenu | shown: AdController, Options, FacebookController", screens[4]);
		Assert.StartsWith("MainMenu | shown: AdController, Options, FacebookController", screens[5]);
	}

	[Theory]
	[InlineData("EasyButton", 0)]
	[InlineData("MediumButton", 1)]
	[InlineData("HardButton", 2)]
	public void DifficultySavesItsChoiceAndLoadsTheGame(string button, int difficulty)
	{
		var game = new Game("RunOnce=1", "Difficulty=1");
		Assert.StartsWith("MainGame", game.Play("press PlayButton", "press " + button)[^1]);
		Assert.Equal(difficulty, game.Pref("Difficulty"));
	}

	[Fact]
	public void ResetZeroesTheBestsAndTheMenuRereadsThem()
	{
		var game = new Game("RunOnce=1", "Easy=3", "Medium=7", "Hard=9");
		var screens = game.Play("press OptionsButton", "press ResetButton", "press OptionsBack");
		Assert.Contains("MainMenu: Easy: 3 Medium: 7 Hard: 9", screens[1]);
		Assert.Contains("Options: Scores Have Been Reset", screens[3]);
		Assert.Contains("MainMenu: Easy: 0 Medium: 0 Hard: 0", screens[4]);
		Assert.Equal(0, game.Pref("Hard"));
	}

	[Fact]
	public void SoundTogglesBothWaysAndTheGameHearsIt()
	{
		var game = new Game("RunOnce=1");
		var screens = game.Play("press OptionsButton", "press SoundButton", "press OptionsBack", "press PlayButton", "press EasyButton", "hoop", "hit Finish");
		Assert.Contains("Options: Sound On", screens[2]);
		Assert.Contains("Options: Sound Off", screens[3]);
		Assert.Equal(0, game.Pref("Sound"));
		Assert.Equal(0, Game.Count(screens, "[sound]"));
		screens = game.Play("press OptionsButton", "press SoundButton");
		Assert.Contains("Options: Sound Off", screens[2]);
		Assert.Contains("Options: Sound On", screens[3]);
		Assert.Equal(1, game.Pref("Sound"));
	}

	[Theory]
	[InlineData(null, 1)]
	[InlineData("FB_REFUSE_LOGIN=1", 0)]
	public void MainMenuSharePostsTheBestWhileTimeStopsAndComesBack(string setting, int posts)
	{
		var game = new Game("RunOnce=1", "Easy=40", "Medium=25", "Hard=40") { Setting = setting };
		var screens = game.Play("press FBButton");
		Assert.Equal(posts, Game.Count(screens, "[feed dialog, time scale 0] Check out my Basket Ball Shooter Pro score of 40! | My highest Basket Ball Shooter Pro score is 40 on HARD mode."));
		Assert.StartsWith("MainMenu | shown: AdController, MainMenu, FacebookController\n", screens[2]);
	}
}
