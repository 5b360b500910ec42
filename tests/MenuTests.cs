using Xunit;

public class MenuTests
{
	[Fact]
	public void ArcadeButtonOpensTheWorldPicker()
	{
		string output = Game.Play("ClassicChoose", "click 300 100");
		Assert.Contains("level LevelChose", output);
	}
}
