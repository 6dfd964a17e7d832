using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToggleTests
{
    [Fact]
    public void OnButtonStepsUpToOnAndOffButtonBackToOff()
    {
        PlayerPrefs.DeleteAll();
        var label = new GameObject("PTLabel").AddComponent<Text>();
        var toggle = new GameObject("PTOnOff").AddComponent<PTOnOffScript>();
        toggle.DifficultyText = label;
        var on = new GameObject("OnButton");
        on.AddComponent<Button>();
        on.AddComponent<PTOnOffButton>().PTOnOff = toggle;
        var off = new GameObject("OffButton");
        off.AddComponent<Button>();
        off.AddComponent<PTOnOffButton>().PTOnOff = toggle;
        PlayerLoop.RunFrame(1f / 60);

        on.GetComponent<Button>().onClick.Invoke();
        PlayerLoop.RunFrame(1f / 60);
        on.GetComponent<Button>().onClick.Invoke();
        PlayerLoop.RunFrame(1f / 60);
        Assert.Equal(1f, toggle.DifficultySet);
        Assert.Equal(("On", Color.green), (label.text, label.color));
        Assert.Equal(1f, PlayerPrefs.GetFloat("PTOnOff"));

        off.GetComponent<Button>().onClick.Invoke();
        PlayerLoop.RunFrame(1f / 60);
        Assert.Equal(("Off", Color.red), (label.text, label.color));
    }
}
