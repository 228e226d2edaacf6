/*
 * Drives the scene's baby-care tasks through SceneTest's command script. Each test starts a level,
 * issues call, set and wait commands through Run, and then checks the game's flags, the current
 * task text, the active level paths and what the show dump reports as playing. Pairs of waits
 * often bracket a timed step, one just short of its end and one just past it, so a test pins down
 * how long an animation lasts as well as what it leaves behind. Get returns a value as text, so
 * positions are compared in Vector3's two-decimal format.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CareTests : SceneTest
{
    [Fact]
    public void WashingHandsFillsTheBarThenLevel1MovesToTheCleanDiaper()
    {
        StartLevel(1);
        // 1.9 s is just short of the hand wash, so the sound is still playing and isHandWashed is
        // still false. The next 0.2 s crosses the end, which puts the length of the wash between
        // 1.9 and 2.1 seconds.
        string shown = Run("call StartWashHandAnim", "wait 1.9", "show");
        Assert.Contains("playing: waterWashSound1", shown);
        Assert.True(game.HandsWashObject.activeSelf);
        Assert.False(game.isHandWashed);
        shown = Run("wait 0.2", "show");
        Assert.True(game.isHandWashed);
        Assert.Contains("text currentTaskMsg: " + Task(1, 3), shown);
        Assert.DoesNotContain("waterWashSound1", shown);
        // After the wash on level 1, the path at index 8 is shown, the second hose is not playing
        // and the player is moved to the point next to the clean diaper.
        Assert.True(game.levelPaths[8].activeSelf);
        Assert.False(game.hose2.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("(-0.97, 1.30, -27.15)", Get("fpsPlayer.transform.position"));
    }

    [Fact]
    public void HandsAreWashedOnceALevelWithEmptyHandsAndWhatFollowsDependsOnTheLevel()
    {
        StartLevel(4);
        // With an item held, StartWashHandAnim does not start a wash at all. Without one the wash
        // runs, and a second call made after it finishes starts nothing, so hands are washed only
        // once per level.
        Run("set HasBabyItem true", "call StartWashHandAnim");
        Assert.False(game.isWashingHand);
        Run("set HasBabyItem false", "call StartWashHandAnim", "wait 2.1", "call StartWashHandAnim");
        Assert.Equal(Task(4, 3), game.currentTaskMsg.text);
        Assert.False(game.isWashingHand);

        StartLevel(7);
        // Level 7 moves on to the same task index as level 4, while level 10 goes to task 1 and
        // also moves the map object.
        Run("call StartWashHandAnim", "wait 2.1");
        Assert.Equal(Task(7, 3), game.currentTaskMsg.text);

        StartLevel(10);
        Run("call StartWashHandAnim", "wait 2.1");
        Assert.Equal(Task(10, 1), game.currentTaskMsg.text);
        Assert.Equal("(0.31, -1.56, -5.77)", Get("mapObject.transform.localPosition"));
    }

    [Fact]
    public void TheDiaperIsThrownIntoTheBasketAndRemovedLater()
    {
        StartLevel(1);
        // StartThrowAnim only fires the hands' isThrow trigger: 0.1 s later no DestroyObject
        // exists, so the thrown copy is made only when OnThrowObject runs.
        Run("set hasBabyDiaper true", "call StartThrowAnim basket", "wait 0.1");
        Assert.Null(GameObject.FindObjectOfType<DestroyObject>());
        Assert.Contains("isThrow", game.handsAnim.triggers);
        Run("call OnThrowObject", "wait 0.02");
        Assert.False(game.diapperHand.activeSelf);
        Assert.True(game.isThrownToBasket);
        Assert.False(game.hasBabyDiaper);
        Assert.True(game.levelPaths[10].activeSelf);
        Assert.Equal(Task(1, 2), game.currentTaskMsg.text);
        Assert.Equal("(1.57, -1.56, 8.12)", Get("mapObject.transform.localPosition"));
        // The thrown copy, named DiapperWithRb, leaves with a velocity of (2, 4.91, 0) and a
        // _Blend of 1.
        Assert.Equal("(2.00, 4.91, 0.00)", Get("DiapperWithRb.Rigidbody.velocity"));
        GameObject thrown = Engine.sceneObjects.Single(go => go.name == "DiapperWithRb");
        Assert.Equal(1f, thrown.GetComponent<Renderer>().material.GetFloat("_Blend"));

        // Within 3.1 s the copy is gone. The == null check relies on the engine's equality for
        // destroyed objects, and the scene-list check confirms that the object was removed.
        Run("wait 3.1");
        Assert.True(thrown == null);
        Assert.DoesNotContain(Engine.sceneObjects, go => go.name == "DiapperWithRb");
    }

    [Fact]
    public void FourShakesOfPowderOpenTheDiapersAndDrawer()
    {
        StartLevel(4);
        // The second startPowderAnim comes before any OnBartendingEnd and leaves the bar at 25%,
        // one shake's worth. Each later OnBartendingEnd and startPowderAnim pair adds 25%, so
        // three more pairs reach 100%.
        Run("call SetBabyItem Powder", "call startPowderAnim", "call startPowderAnim");
        Assert.Equal("25%", game.progressText.text);
        // While a shake runs, OnBartending plays the powder effect and turns off the first
        // diaper's collider. Once powdering is done, the third diaper and the drawer become
        // clickable.
        Run("call OnBartending");
        Assert.True(game.powderEffect.isPlaying);
        Assert.False(game.diapper1.GetComponent<Collider>().enabled);
        for (int shake = 2; shake <= 4; shake++)
        {
            Run("call OnBartendingEnd", "call startPowderAnim");
        }
        Assert.Equal("100%", game.progressText.text);
        Assert.True(game.isPowderd);
        Assert.True(game.diapper3.GetComponent<Collider>().enabled);
        Assert.True(game.drawer.GetComponent<Collider>().enabled);
        Assert.True(game.babyAnim.GetBool("isHappy"));
        Assert.Equal(Task(4, 5), game.currentTaskMsg.text);

        StartLevel(8);
        // On level 8, the same four shakes lead to task 1 instead of task 5.
        Run("call SetBabyItem Powder");
        for (int shake = 1; shake <= 4; shake++)
        {
            Run("call startPowderAnim", "call OnBartendingEnd");
        }
        Assert.Equal(Task(8, 1), game.currentTaskMsg.text);
    }

    [Fact]
    public void TheToiletCountsDownThenTheFlushAndWashedHandsCompleteTheLevel()
    {
        StartLevel(5);
        // The toilet takes about 10 s. At 5 s the text reads 50%, and 5.1 s more completes it,
        // moving the player and showing the poop in the toilet.
        string shown = Run("call StartPoopAnim", "wait 5", "show");
        Assert.Contains("text poopText: 50%", shown);
        Assert.Contains("playing: poopSound", shown);
        Run("wait 5.1");
        Assert.True(game.isPooped);
        Assert.Equal("(-0.97, 1.30, -10.37)", Get("fpsPlayer.transform.position"));
        Assert.True(game.poopToilet.activeSelf);
        Assert.Equal(Task(5, 1), game.currentTaskMsg.text);
        Assert.DoesNotContain("poopSound", Run("show"));

        // The flush completes as soon as it is called, and a hand wash after it ends level 5 with
        // Done!.
        shown = Run("call startFlushSound", "show");
        Assert.True(game.isPoopFlushed);
        Assert.Contains("playing: toiletFlushSound", shown);
        Assert.Equal(Task(5, 2), game.currentTaskMsg.text);
        Run("call StartWashHandAnim", "wait 2.1");
        Assert.Equal("Done!", game.currentTaskMsg.text);
    }

    [Fact]
    public void PoopingWaitsForLevel5()
    {
        StartLevel(4);
        // On level 4 StartPoopAnim does nothing: after 0.1 s neither the pooping flag nor the
        // progress object is on.
        Run("call StartPoopAnim", "wait 0.1");
        Assert.False(game.isPooping);
        Assert.False(game.poopProgress.activeSelf);
    }

    [Fact]
    public void Level6AsksForOneToyAndAHeldToyIsDropped()
    {
        StartLevel(6);
        // The required toy index lies in 0 to 8, and every room toy starts out clickable.
        Assert.InRange(game.RequiredToyId, 0, 8);
        Assert.True(game.roomToys.All(toy => toy.GetComponent<Collider>().enabled));

        // The test puts toy 3 in the hand directly. OnPickingUp with an item already held then
        // drops it, which shows the room toy again, hides the hand toy and clears the held item.
        game.roomToys[3].SetActive(false);
        game.handToys[3].SetActive(true);
        Run("call SetBabyItem roomToys[3]", "set HasBabyItem true", "call OnPickingUp");
        Assert.True(game.roomToys[3].activeSelf);
        Assert.False(game.handToys[3].activeSelf);
        Assert.False(game.HasBabyItem);
        Assert.Null(game.GetBabyItem());
    }

    [Fact]
    public void TheBathFillsThenSoapShampooAndShowerFollowInTurn()
    {
        StartLevel(7);
        // The tub fills in between 8 and 8.2 seconds. The water surface ends at local y -1.25, up
        // from the -1.74 it keeps when the tub does not fill.
        Run("call startTubWaterAnim", "wait 8");
        Assert.False(game.isTubFilled);
        Run("wait 0.2");
        Assert.True(game.isTubFilled);
        Assert.False(game.runningWaterTub.isPlaying);
        Assert.Equal(-1.25f, game.tubWater.transform.localPosition.y, 2);

        // Soap, shampoo and shower each enable the collider of the next step and move the task on
        // by one. Soaping swaps the body texture to faceTexture2, and bathing swaps it back to
        // faceTexture1.
        Run("call StartSoapAnim", "wait 2.1");
        Assert.True(game.hasSoaped);
        Assert.Equal(game.faceTexture2, game.babyWashroomBody.GetComponent<Renderer>().material.mainTexture);
        Assert.True(game.shampooWashroom.GetComponent<Collider>().enabled);
        Assert.Equal(Task(7, 8), game.currentTaskMsg.text);

        Run("call StartShampooAnim");
        // Shampoo activates the Obi solver object. After 3 s its disk emitter is disabled and the
        // second solver object is hidden.
        Assert.True(game.ObiSolvers.activeSelf);
        Run("wait 3");
        Assert.True(game.hasShampooed);
        Assert.False(game.ObiSolvers.GetComponent<Obi.ObiEmitterShapeDisk>().enabled);
        Assert.False(game.ObiSolvers2.activeSelf);
        Assert.True(game.showerWashroom.GetComponent<Collider>().enabled);
        Assert.Equal(Task(7, 9), game.currentTaskMsg.text);

        Run("call StartShowerAnim", "wait 3");
        Assert.True(game.hasBabyBathed);
        Assert.Equal(game.faceTexture1, game.babyWashroomBody.GetComponent<Renderer>().material.mainTexture);
        Assert.False(game.showerWater.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(Task(7, 10), game.currentTaskMsg.text);
    }

    [Fact]
    public void TheTubFillsOnlyOnLevel7()
    {
        StartLevel(6);
        // On any other level the call leaves the tap water off and the surface at -1.74.
        Run("call startTubWaterAnim", "wait 0.5");
        Assert.False(game.runningWaterTub.isPlaying);
        Assert.Equal(-1.74f, game.tubWater.transform.localPosition.y, 3);
    }

    [Fact]
    public void TheChosenClothesAreOnTheBabyFromLevel9On()
    {
        // The cloth id set before a level starts is what that level puts on both dress objects.
        // Get names the texture by its slot in babyClothes.
        Run("call SetClothId 2");
        StartLevel(9);
        Assert.Equal("babyClothes[2]", Get("babyDressObject.Renderer.material.mainTexture"));
        Assert.Equal("babyClothes[2]", Get("babyDressObject2.Renderer.material.mainTexture"));
        Run("call SetClothId 1");
        StartLevel(11);
        Assert.Equal("babyClothes[1]", Get("babyDressObject.Renderer.material.mainTexture"));
    }
}
