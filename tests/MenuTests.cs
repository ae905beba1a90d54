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
}
