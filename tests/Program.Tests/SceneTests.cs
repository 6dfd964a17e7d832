/*
 * Loads each listed scene and lets five minutes of game time pass. The printed output must then
 * start with that scene's load message and contain no exception text.
 */
using Xunit;

public class SceneTests
{
    [Theory]
    [InlineData("MainMenu")]
    [InlineData("School")]
    [InlineData("AppleControlMinigame")]
    [InlineData("EndCredits")]
    [InlineData("SecretEnding")]
    public void EachSceneRunsFiveMinutesWithoutAnException(string scene)
    {
        string output = Game.Printed(() =>
        {
            Host.Load(scene);
            Host.Wait(300f);
        });
        Assert.StartsWith("Scene loaded: " + scene, output);
        Assert.DoesNotContain("Exception", output);
    }
}
