using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LabelTests
{
    [Fact]
    public void PlayLabelIsFilledFromTextManager()
    {
        Engine.Clear();
        NamePlay label = new GameObject("Play").AddComponent<NamePlay>();
        label.play = new GameObject("PlayLabel").AddComponent<Text>();
        Engine.Frame();
        Assert.Equal(TextManager.translate["res_BBR2_play"], label.play.text);
    }
}
