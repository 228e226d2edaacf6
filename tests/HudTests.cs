/*
 * These tests check the HUD. They cover which picture the use button shows for each aimed-at
 * object, how the cup and feeder pictures follow what is held, and where the mini-map marker sits
 * and when the map is visible. They also cover showing and hiding map points, and the timing of
 * the pain overlay's fade.
 */
using UnityEngine;
using Xunit;

public class HudTests : SceneTest
{
    /// <summary>
    /// Aims at the named object with "look", requires the use button to be visible, and returns its
    /// sprite as an "images[i]" string.
    /// </summary>
    static string UseButton(string item)
    {
        Run("look " + item);
        Assert.True(game.btnUse.activeSelf);
        return Get("btnUse.Image.sprite");
    }

    [Fact]
    public void TheUseButtonShowsThePictureOfWhatThePlayerAimsAt()
    {
        Assert.Equal("images[11]", UseButton("OvenStart"));
        Assert.Equal("images[5]", UseButton("basket"));
        Assert.Equal("images[7]", UseButton("foods[3]"));
        Assert.Equal("images[9]", UseButton("Toilet"));
        // Both toilets share picture 9.
        Assert.Equal("images[9]", UseButton("toilet2"));
        Assert.Equal("images[4]", UseButton("WashEmpty"));
        Assert.Equal("images[10]", UseButton("WashEmptyHand"));
        Assert.Equal("images[0]", UseButton("baby"));
    }

    [Fact]
    public void TheCupAndFeederPicturesDependOnWhatIsHeld()
    {
        // With nothing held, the cup and the feeder both show picture 0. Holding the coffee mug
        // changes the cup's picture only once HasBabyItem is also set. The feeder switches to
        // picture 1 when milk is held, and back to 0 once isMilkAdded is set.
        Assert.Equal("images[0]", UseButton("Cup2"));
        Assert.Equal("images[0]", UseButton("Feeder"));
        Run("call SetBabyItem coffeeMug");
        Assert.Equal("images[0]", UseButton("Cup2"));
        Run("set HasBabyItem true");
        Assert.Equal("images[12]", UseButton("Cup2"));
        Assert.Equal("images[0]", UseButton("Feeder"));
        Run("call SetBabyItem milk_pickup");
        Assert.Equal("images[1]", UseButton("Feeder"));
        Run("set isMilkAdded true");
        Assert.Equal("images[0]", UseButton("Feeder"));
    }

    [Fact]
    public void TheMapMarkerMovesAndTheMapShowsFromLevel7On()
    {
        StartLevel(8);
        // At level 8 the map is shown and point 3 moves the marker. Point 10 then leaves the
        // marker where point 3 put it.
        string shown = Run("call SetMapPoint 3", "show");
        Assert.Contains("panel: miniMap", shown);
        Assert.Contains("map marker: mapObject at (4.93, -1.56, 13.66)", shown);
        Run("call SetMapPoint 10");
        Assert.Equal("(4.93, -1.56, 13.66)", Get("mapObject.transform.localPosition"));

        // At level 6 the map stays hidden, but the marker still moves.
        StartLevel(6);
        Run("call SetMapPoint 2");
        Assert.False(game.miniMap.activeSelf);
        Assert.Equal("(1.57, -1.56, 8.12)", Get("mapObject.transform.localPosition"));
    }

    [Fact]
    public void MapPointsShowAndHideAndAnIndexPastTheListDoesNothing()
    {
        Run("call HideMapPoint 1");
        Assert.False(game.mapPoints[1].GetComponent<bl_MiniMapItem>().isShown);
        Assert.True(game.mapPoints[0].GetComponent<bl_MiniMapItem>().isShown);
        Run("call ShowMapPoint 1");
        Assert.True(game.mapPoints[1].GetComponent<bl_MiniMapItem>().isShown);
        // Index 3 for both hide and show produces no output.
        Assert.Equal("", Run("call HideMapPoint 3", "call ShowMapPoint 3"));
    }

    [Fact]
    public void ThePainOverlayFadesOutAndItsCoroutineEnds()
    {
        PainFade pain = Object.FindObjectOfType<PainFade>();
        // The fade starts at alpha 0.8 with a 1 s duration. The overlay is between 0.3 and 0.4 at
        // 0.5 s, still above 0 at 0.85 s, and fully clear at 0.9 s.
        Run("call PainFade.FadeIn 1,0,0,0.8 1");
        Assert.Equal(0.8f, pain.painImageComponent.color.a, 2);
        Run("wait 0.5");
        Assert.InRange(pain.painImageComponent.color.a, 0.3f, 0.4f);
        Run("wait 0.35");
        Assert.True(pain.painImageComponent.color.a > 0f);
        Run("wait 0.05");
        Assert.Equal(0f, pain.painImageComponent.color.a);

        // At about 2.55 s the coroutine is still forcing alpha back to 0. By about 2.7 s it has
        // ended, so an alpha set by hand stays at 0.5.
        Run("wait 1.6");
        pain.painImageComponent.color = new Color(1, 0, 0, 0.5f);
        Run("wait 0.05");
        Assert.Equal(0f, pain.painImageComponent.color.a);
        Run("wait 0.1");
        pain.painImageComponent.color = new Color(1, 0, 0, 0.5f);
        Run("wait 0.1");
        Assert.Equal(0.5f, pain.painImageComponent.color.a);
    }
}
