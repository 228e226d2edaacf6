/*
 * These tests check the home screen: its music, the sound toggle and the Play button. They also
 * check that mute survives a rebuilt scene.
 */
using System.Reflection;
using UnityEngine;
using Xunit;

public class StartTests : SceneTest
{
    [Fact]
    public void StartShowsTheHomeMenuWithMusic()
    {
        string shown = Run("show");
        Assert.Contains("panel: HomeMenu", shown);
        Assert.Contains("playing: bgSound", shown);
        Assert.Contains("image btnSound: soundEnabledImage", shown);
        Assert.Contains("muted: false", shown);
    }

    [Fact]
    public void SoundButtonMutesEverySourceAndIsRememberedAtTheNextStart()
    {
        Run("call OnButtonHomeSound");
        Assert.Contains("image btnSound: soundDisabledImage", Run("show"));
        // Reflection walks every public SoundsManager field that holds an AudioSource, and the
        // field name labels any failure.
        foreach (FieldInfo field in typeof(SoundsManager).GetFields())
        {
            if (field.GetValue(Singleton<SoundsManager>.Instance) is AudioSource source)
            {
                Assert.True(source.mute, field.Name);
            }
        }

        // Rebuilding with the same settings file acts as the next start, so the saved mute comes
        // back. Toggling once more and rebuilding unmutes.
        SceneBuilder.Build();
        Assert.Contains("playing: bgSound (muted)", Run("show"));
        Run("call OnButtonHomeSound");
        SceneBuilder.Build();
        Assert.Contains("muted: false", Run("show"));
    }

    [Fact]
    public void PlayOpensTheLevelMenu()
    {
        string shown = Run("call OnButtonHomePlay", "show");
        Assert.Contains("panel: LevelMenu", shown);
        Assert.DoesNotContain("panel: HomeMenu", shown);
    }
}
