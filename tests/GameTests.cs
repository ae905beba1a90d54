using Xunit;

public class GameTests
{
	[Fact]
	public void FourGoodSamplesThenTheNextMoveThrowsByTheirSummedSpeed()
	{
		var screens = new Game("RunOnce=1").Play("press PlayButton", "press EasyButton", Game.Throw, "wait 0.02", "swipe 50 100", "wait 1");
		Assert.Contains("THROWS: 0\n   ball at (-3.80, 1.66, 0.00)", screens[7]);
		Assert.Contains("THROWS: 1\n   ball at (-3.80, 1.66, 0.00)", screens[8]);
		Assert.Contains("THROWS: 1\n   ball at (-3.91, 1.83, 0.02)", screens[9]);
		Assert.Contains("THROWS: 1", screens[^1]);
	}

	[Theory]
	[InlineData("EasyButton", 2790, 2810)]
	[InlineData("MediumButton", 3390, 3410)]
	[InlineData("HardButton", 3490, 3510)]
	public void ASwipeSlowerThanTheDifficultysRuleAsksForMoreForTwoSeconds(string button, int slow, int fast)
	{
		var screens = new Game("RunOnce=1").Play("press PlayButton", "press " + button, $"swipe 0 {slow} 1", "wait 2", $"swipe 0 {fast} 1");
		Assert.Contains("SwipeFaster", screens[4]);
		Assert.DoesNotContain("SwipeFaster", screens[5]);
		Assert.Equal(1, Game.Count(screens, "Swipe Faster!"));
	}

	[Fact]
	public void AZeroTimeSampleIsSkipped()
	{
		var screens = new Game("RunOnce=1").Play("press PlayButton", "press EasyButton", "swipe 0 100 0", Game.Throw);
		Assert.Contains("THROWS: 0", screens[^2]);
		Assert.Contains("THROWS: 1", screens[^1]);
	}

	[Fact]
	public void TheFloorPutsTheBallBackThreeSecondsLaterAndEveryFifthResetShowsAnAd()
	{
		var screens = new Game("RunOnce=1").Play(["press PlayButton", "press EasyButton", .. Game.Repeat(5, Game.Throw, "hit Finish", "wait 2.9", "wait 0.2")]);
		Assert.DoesNotContain("ball at (-3.80, 1.66, 0.00)", screens[^2]);
		Assert.Contains("THROWS: 5\n   ball at (-3.80, 1.66, 0.00)", screens[^1]);
		Assert.Equal(5, Game.Count(screens, "[sound] bounce"));
		Assert.Equal(2, Game.Count(screens, "_AD_UNIT_ID shows"));
	}

	[Fact]
	public void TheHoopScoresSavesTheBestAndOffersTheShareOncePastTen()
	{
		var game = new Game("RunOnce=1", "Sound=1", "Easy=5");
		var screens = game.Play(["press PlayButton", "press EasyButton", .. Game.Repeat(10, "hoop"), "hoop", "press FBClose", "hoop", "press ExitButton"]);
		Assert.DoesNotContain("SharePrompt", screens[13]);
		Assert.Contains("SharePrompt", screens[14]);
		Assert.Contains("SCORE: 11", screens[14]);
		Assert.DoesNotContain("SharePrompt", screens[16]);
		Assert.Contains("MainMenu: Easy: 12", screens[17]);
		Assert.Equal(12, Game.Count(screens, "[sound] win"));
	}

	[Fact]
	public void TheShareIsNotOfferedWithoutAnEarlierBest()
	{
		var game = new Game("RunOnce=1", "Easy=0");
		Assert.Equal(0, Game.Count(game.Play(["press PlayButton", "press EasyButton", .. Game.Repeat(11, "hoop")]), "SharePrompt"));
		Assert.Equal(11, game.Pref("Easy"));
	}

	[Theory]
	[InlineData(null, 1)]
	[InlineData("FB_REFUSE_LOGIN=1", 0)]
	public void TheGamesSharePostsTheBestNamingTheHarderModeOnATie(string setting, int posts)
	{
		var game = new Game("RunOnce=1", "Easy=12", "Hard=5") { Setting = setting };
		var screens = game.Play(["press PlayButton", "press HardButton", .. Game.Repeat(12, "hoop"), "press FBShare"]);
		Assert.Contains("SharePrompt", screens[^2]);
		Assert.Equal(posts, Game.Count(screens, "[feed dialog, time scale 0] Check out my Basket Ball Shooter Pro score of 12! | My highest Basket Ball Shooter Pro score is 12 on HARD mode."));
		Assert.DoesNotContain("SharePrompt", screens[^1]);
		Assert.DoesNotContain("PleaseWait", screens[^1]);
	}

	[Theory]
	[InlineData("", "Generating Advert For Android", 2)]
	[InlineData("IPhonePlayer", "Generating Advert for iOS", 2)]
	[InlineData("LinuxPlayer", "Generating Advert", 0)]
	public void OneAdLoaderLivesOnAndTheGameShowsItsAdOnPhonesOnly(string platform, string generating, int ads)
	{
		var screens = new Game("RunOnce=1") { Platform = platform }.Play("press PlayButton", "press EasyButton");
		Assert.Equal(ads, Game.Count(screens, generating));
		Assert.Equal(ads / 2, Game.Count(screens, "_AD_UNIT_ID shows"));
		Assert.Equal(ads / 2, Game.Count(screens, "_AD_UNIT_ID destroyed"));
		Assert.Equal(1, Game.Count(screens[^1..], "AdController"));
	}

	[Fact]
	public void AFailedLoadIsRetriedEveryTenSecondsUntilOneLoads()
	{
		var screens = new Game("RunOnce=1") { Setting = "ADS_FAIL=2" }.Play("wait 9.9", "wait 0.2", "wait 10", "wait 10");
		Assert.Equal(1, Game.Count(screens[..2], "Advert Failed"));
		Assert.Equal(1, Game.Count(screens[2..3], "Retrying Generate"));
		Assert.Equal(1, Game.Count(screens[3..4], "Got Ad"));
		Assert.Equal(2, Game.Count(screens, "Retrying Generate"));
		Assert.Equal(2, Game.Count(screens, "_AD_UNIT_ID destroyed"));
	}

	[Fact]
	public void TheCameraTurnsTowardTheFlyingBall()
	{
		var screens = new Game("RunOnce=1").Play("press PlayButton", "press EasyButton", Game.Throw, "wait 0.5");
		Assert.Contains("camera looks along (-0.36, -0.03, 0.93)", screens[^2]);
		Assert.Contains("ball at (-6.71, 4.86, 0.52)", screens[^1]);
		Assert.Contains("camera looks along (-0.52, 0.22, 0.82)", screens[^1]);
	}
}
