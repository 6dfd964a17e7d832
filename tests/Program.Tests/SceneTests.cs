using System;
using System.IO;
using UnityEngine.SceneManagement;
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
        TextWriter console = Console.Out;
        var output = new StringWriter();
        Console.SetOut(output);
        try
        {
            Host.Load(scene);
            Host.Wait(300f);
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.StartsWith("Scene loaded: " + scene, output.ToString());
        Assert.DoesNotContain("Exception", output.ToString());
    }
}
