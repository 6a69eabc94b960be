/*
 * Tests startup behaviour and shared helpers. It covers the loading scene's choice of next scene
 * from a saved launch count and its fade-out, and label text taken from TextManager across three
 * scenes. It also covers cutscene audio actions, the GlobalVariable single instance and its sound
 * routing, and how handlers of the static BeforeDeform event decide cancellation.
 */
using System.IO;
using Battlehub.Integration;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests
{
    /// <summary>
    /// Saved counts of 2 and 3 lead to different scenes, and a count of 5 with the amazon flag set
    /// leads to SceneMenu.
    /// </summary>
    [Theory]
    [InlineData(2, false, "SceneMenu")]
    [InlineData(3, false, "Cinematic001")]
    [InlineData(5, true, "SceneMenu")]
    public void LoaderChoosesBySavedLaunchCountThenFadesOutAndGoes(int launches, bool amazon, string scene)
    {
        Host.Start("SceneLoading", () => { PlayerPrefs.SetInt("MMUSIA_PreHomeCount", launches); AndroidPlugin.Core.amazon = amazon; });
        Engine.Run(2);
        Assert.Equal(scene, SceneManager.GetActiveScene().name);
        // The loader saves the launch count plus one, so a saved 2 is written back as 3.
        Assert.Contains("MMUSIA_PreHomeCount=" + (launches + 1), File.ReadAllText("PlayerPrefs.txt"));
        Assert.True(GameObject.Find("Loader"));
        // At 2 s the Loader is still present with its background part-way through the fade, and it
        // is gone after another 1.2 s.
        Assert.InRange(Host.Go("Background").GetComponent<RawImage>().color.a, 0.1f, 0.9f);
        Engine.Run(1.2f);
        Assert.False(GameObject.Find("Loader"));
    }

    [Fact]
    public void LabelsComeFromTextManagerAndSkipAMissingOne()
    {
        Host.Start("SceneMenu");
        Engine.Frame();
        Assert.Equal(TextManager.translate["res_BBR2_play"], Host.Go("PlayLabel").GetComponent<Text>().text);
        Assert.Equal(TextManager.translate["res_privacy_policy"], Host.Go("MenuLabel4").GetComponent<Text>().text);
        Host.Start("SceneLevelSelector");
        Engine.Frame();
        Assert.Equal(TextManager.translate["res_notenoughcoins"], Host.Go("ShopLabel7").GetComponent<Text>().text);
        Host.Start("SceneGame");
        Engine.Frame();
        // This label keeps its literal English text, because no translation is applied to it.
        Assert.Equal("Do you like this game? Please rate it!", Host.Go("GameLabel4").GetComponent<Text>().text);
    }

    [Fact]
    public void CutsceneActionsReachTheAudioSource()
    {
        Host.Start("Cinematic001");
        // Each click names an action and passes its value as a string, which ends up as a float on
        // the AudioSource.
        Program.Click("IntroAudio", "SetVolume", "0.5");
        Program.Click("IntroAudio", "SetPitch", "1.5");
        Program.Click("IntroAudio", "SetTime", "3");
        AudioSource audio = Host.Go("IntroAudio").GetComponent<AudioSource>();
        Assert.Equal(new[] { 0.5f, 1.5f, 3f }, new[] { audio.volume, audio.pitch, audio.time });
    }

    /// <summary>
    /// The method names are Play followed by an enumSounds member name, and the test relies on
    /// playSound reaching them by those names on the main camera object.
    /// </summary>
    class SoundProbe : MonoBehaviour
    {
        public string heard = "";
        void PlayboingSound() { heard += "boing "; }
        void PlaylevelIntro() { heard += "levelIntro"; }
    }

    [Fact]
    public void GlobalVariableIsOneInstanceAndSendsSoundsToTheMainCamera()
    {
        GlobalVariable global = GlobalVariable.Instance;
        Assert.Same(global, GlobalVariable.Instance);
        Assert.Equal(global.WorldCountMax(), global.WorldList.Count);
        // The maximum stars per world is three for each level in a world.
        Assert.Equal(global.LevelPerWorld() * 3, global.StarsCountMaxPerWorld());
        Host.Start("SceneGame");
        SoundProbe probe = Camera.main.gameObject.AddComponent<SoundProbe>();
        GlobalVariable.playSound(GlobalVariable.enumSounds.boingSound);
        GlobalVariable.playSound(GlobalVariable.enumSounds.levelIntro);
        Assert.Equal("boing levelIntro", probe.heard);
    }

    [Fact]
    public void MeshDeformProceedsUnlessTheLastSubscriberCancels()
    {
        // With no subscribers, raising the event reports that the deform may go ahead.
        Assert.True(MeshDeformerIntegration.RaiseBeforeDeform(null, null));
        IntegrationHandler cancel = args => args.Cancel = true, allow = args => args.Cancel = false;
        MeshDeformerIntegration.BeforeDeform += cancel;
        MeshDeformerIntegration.BeforeDeform += allow;
        // Both handlers run, and the last one to set Cancel wins. Cancel followed by allow gives
        // true, and moving cancel to the end gives false.
        Assert.True(MeshDeformerIntegration.RaiseBeforeDeform(null, null));
        MeshDeformerIntegration.BeforeDeform -= cancel;
        MeshDeformerIntegration.BeforeDeform += cancel;
        Assert.False(MeshDeformerIntegration.RaiseBeforeDeform(null, null));
        // The event is static, so the handlers are removed to keep them from affecting other
        // tests.
        MeshDeformerIntegration.BeforeDeform -= cancel;
        MeshDeformerIntegration.BeforeDeform -= allow;
    }
}
