// Start screen jobs (S1-S12) through the host's "Start" scene.
using Xunit;

public class StartScreenTests : GameTest
{
	[Fact]
	public void NewPlayerSeesStart()
	{
		Load("Start");
		string screen = Run("frames 5", "show");
		Assert.Contains("startContinue: Start", screen);
		Assert.Contains("login: not logged in", screen);
	}
}
