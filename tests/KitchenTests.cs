/*
 * Runs the kitchen tasks through the same SceneTest script: washing the choosni, feeder and cups,
 * pouring milk, coffee, cerilac and water, feeding food and cerilac, roasting, and making coffee.
 * Wash and spray commands name a target and an amount. Plain water reaches 50% at 100 units and
 * finishes just past 200, while each sprayed unit counts twice. Timed pours are bracketed by waits
 * of 1.9 and 2.1 s, and each test ends by checking the next task text, the shown path or Done!.
 */
using UnityEngine;
using Xunit;

public class KitchenTests : SceneTest
{
    [Fact]
    public void WashingTheChoosniUnderTheTapCleansItAndMovesOn()
    {
        StartLevel(0);
        // OnbtnClicked opens the tap, so the first hose is playing before anything is washed.
        Run("call OnbtnClicked");
        Assert.True(game.hose1.GetComponent<ParticleSystem>().isPlaying);
        // 100 units of plain water bring the bar to 50%. At that point the red channel of the
        // choosni's third material reads 0.75.
        string shown = Run("wash Choosni 100", "show");
        Assert.Contains("text progressText: 50%", shown);
        Assert.Contains("playing: waterWashSound2", shown);
        Color colour = game.choosniKitchen.GetComponent<Renderer>().materials[2].color;
        Assert.Equal(0.75f, colour.r, 2);

        // 102 more units pass the 200 mark, which completes the wash. The progress panel and wash
        // sound go, path 2 replaces path 0, the hose stops, the player moves and mouse look is
        // enabled again.
        shown = Run("wash Choosni 102", "show");
        Assert.True(game.isWashed);
        Assert.Contains("text currentTaskMsg: " + Task(0, 2), shown);
        Assert.DoesNotContain("ProgressPanel", shown);
        Assert.DoesNotContain("waterWashSound2", shown);
        Assert.True(game.levelPaths[2].activeSelf);
        Assert.False(game.levelPaths[0].activeSelf);
        Assert.False(game.hose1.GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal("(-0.97, 1.30, -10.37)", Get("fpsPlayer.transform.position"));
        Assert.True(game.fpsCamera.GetComponent<SmoothMouseLook>().enabled);
    }

    [Fact]
    public void SprayedWaterWashesTwiceAsFast()
    {
        StartLevel(0);
        // Spraying 50 counts as 100 units of plain water and gives 50%. Then 1 washed plus 52
        // sprayed adds 105 more and passes 200.
        Run("call OnbtnClicked", "spray Choosni 50");
        Assert.Equal("50%", game.progressText.text);
        Run("wash Choosni 1", "spray Choosni 52");
        Assert.True(game.isWashed);
        Assert.Equal(Task(0, 2), game.currentTaskMsg.text);
        Assert.DoesNotContain("waterWashSound2", Run("show"));
    }

    [Fact]
    public void SprayedWaterWashesTheFeederClean()
    {
        StartLevel(2);
        // 1 unit washed and 102 sprayed make 205 units, which is enough for the feeder, and the
        // wash sound is off afterwards.
        Run("call OnbtnClicked", "wash Feeder 1", "spray Feeder 102");
        Assert.True(game.isFeederCleen);
        Assert.True(game.levelPaths[9].activeSelf);
        Assert.DoesNotContain("waterWashSound2", Run("show"));
    }

    [Fact]
    public void TheFeederBlendsCleanAndWashingWaitsWhilePaused()
    {
        StartLevel(2);
        // The second wash of 100 comes while the game is paused and adds nothing, so progress
        // stays at 0.5. The blend of the feeder's first child follows progress to 0.5, and after
        // resuming, 102 more units finish the feeder.
        Run("call OnbtnClicked", "wash Feeder 100", "call OnButtonPause", "wash Feeder 100");
        Assert.Equal(0.5f, game.progress, 3);
        Assert.Equal(0.5f, game.feederKitchen.transform.GetChild(0).GetComponent<Renderer>().material.GetFloat("_Blend"), 3);
        Run("call OnButtonResume", "wash Feeder 102");
        Assert.True(game.isFeederCleen);
        Assert.True(game.levelPaths[9].activeSelf);
        Assert.Equal(Task(2, 2), game.currentTaskMsg.text);
    }

    [Fact]
    public void WashingACupMarksThatCupClean()
    {
        StartLevel(11);
        // 202 units clean only the second cup, and its _Blend passes 0.99. The second start
        // activates the first cup and sprays it, where 102 sprayed units count as 204.
        Run("call OnbtnClicked", "wash Cup2 202");
        Assert.True(game.isCup2Cleen);
        Assert.False(game.isCup1Cleen);
        Assert.True(game.cup2Table.GetComponent<Renderer>().material.GetFloat("_Blend") > 0.99f);
        Assert.Equal(Task(11, 1), game.currentTaskMsg.text);

        StartLevel(11);
        game.cup1Table.SetActive(true);
        Run("call OnbtnClicked", "spray Cup1 102");
        Assert.True(game.isCup1Cleen);
        Assert.False(game.isCup2Cleen);
    }

    [Fact]
    public void PouringMilkIntoTheFeederTakesAboutTwoSecondsAndHappensOnce()
    {
        StartLevel(2);
        // Milk pours for between 1.9 and 2.1 s. Once done, the washing pose and the milk particles
        // stop, and a second StartMilkAnim starts nothing and opens no progress panel.
        string shown = Run("call StartMilkAnim", "wait 1.9", "show");
        Assert.Contains("playing: milkpouringSound", shown);
        Assert.False(game.isMilkAdded);
        shown = Run("wait 0.2", "show");
        Assert.True(game.isMilkAdded);
        Assert.Contains("text currentTaskMsg: " + Task(2, 5), shown);
        Assert.DoesNotContain("milkpouringSound", shown);
        Assert.False(game.handsAnim.GetBool("isWashing"));
        Assert.False(game.milkParticles.isPlaying);

        Run("call StartMilkAnim");
        Assert.False(game.isAddingMilk);
        Assert.False(game.ProgressPanel.activeSelf);
    }

    [Fact]
    public void CoffeeThenMilkArePouredOnLevel11()
    {
        StartLevel(11);
        // On level 11 with isAddingCoffee set, StartMilkAnim pours coffee first and leaves the
        // milk to the next call. Each pour takes about 2 s and moves the task on by one.
        Run("set isAddingCoffee true", "call StartMilkAnim");
        Assert.True(game.cofeeParticles.isPlaying);
        Run("wait 2.1");
        Assert.True(game.isCoffeeAdded);
        Assert.False(game.isMilkAdded);
        Assert.False(game.cofeeParticles.isPlaying);
        Assert.Equal(Task(11, 3), game.currentTaskMsg.text);
        Run("call StartMilkAnim", "wait 2.1");
        Assert.True(game.isMilkAdded);
        Assert.Equal(Task(11, 4), game.currentTaskMsg.text);
    }

    [Fact]
    public void CerilacThenWaterArePouredIntoTheBowlOnLevel12()
    {
        StartLevel(12);
        // Level 12 routes StartMilkAnim the same way. Once cerilac has been started, the call
        // pours the cerilac, and the next call pours water from the bottle.
        Run("call StartCerilacAnim true", "call StartMilkAnim");
        Assert.True(game.cerilacParticls.isPlaying);
        Run("wait 2.1");
        Assert.True(game.isCerilacPoured);
        Assert.True(game.cerilacMat.activeSelf);
        Assert.Equal(Task(12, 1), game.currentTaskMsg.text);
        Run("call StartMilkAnim");
        Assert.True(game.waterBotalParticles.isPlaying);
        Run("wait 2.1");
        Assert.True(game.iswaterAdded);
        Assert.True(game.waterBowl.activeSelf);
        Assert.Equal(Task(12, 2), game.currentTaskMsg.text);
    }

    [Fact]
    public void EachFoodAddsTenPercentAndAFullBarCompletesTheLevelOnce()
    {
        StartLevel(3);
        // One DecreaseHealth leaves the bar at 0.148. Nine foods at 10% each would make 1.048, but
        // the bar reads exactly 1, so the value is held at 1.
        Run("call DecreaseHealth");
        Assert.Equal(0.148f, game.healthBar.value, 4);
        for (int i = 0; i < 9; i++)
        {
            Run("call StartPickUpAnim foods[" + i + "]", "call OnPickingUp");
            Assert.False(game.foods[i].activeSelf);
        }
        Assert.Equal("100%", game.healthText.text);
        Assert.Equal(1f, game.healthBar.value);
        Assert.Equal("Done!", game.currentTaskMsg.text);
        Assert.Contains("isPicking", game.handsAnim.triggers);

        // After the text is cleared, a further OnPickingUp leaves it empty, which shows that the
        // completion is written only once.
        game.currentTaskMsg.text = "";
        Run("call OnPickingUp");
        Assert.Equal("", game.currentTaskMsg.text);
    }

    [Fact]
    public void RoastingClosesTheDoorTurnsThePlateAndLetsTheChickenBeTaken()
    {
        StartLevel(10);
        // StartOvenProgress closes the door at once, but roasting begins only within the first 0.5
        // s. The plate turns while the chicken roasts.
        Run("call OpenOven.SetOven true", "call StartOvenProgress");
        Assert.Equal("false", Run("call OpenOven.isDoorOpen").Trim());
        Assert.False(game.isChickenRoasting);
        Run("wait 0.5");
        Assert.True(game.isChickenRoasting);
        Quaternion plate = game.microwaveOven.GetComponent<OpenOven>().plate.localRotation;
        // Roasting ends between 5.4 and 5.6 s after the start. After that the chicken is fully
        // blended and clickable, the door is open again, and the plate keeps the same rotation
        // over a further second.
        Run("wait 4.9");
        Assert.False(game.isChickenRoasted);
        Assert.NotEqual(plate.y, game.microwaveOven.GetComponent<OpenOven>().plate.localRotation.y);
        Assert.Contains("playing: ovenSound", Run("show"));

        Run("wait 0.2");
        Assert.True(game.isChickenRoasted);
        Assert.Equal(Task(10, 3), game.currentTaskMsg.text);
        Assert.DoesNotContain("ovenSound", Run("show"));
        Assert.Equal(1f, game.chickenOven.GetComponent<Renderer>().material.GetFloat("_Blend"));
        Assert.True(game.chickenOven.GetComponent<Collider>().enabled);
        Assert.Equal("true", Run("call OpenOven.isDoorOpen").Trim());
        plate = game.microwaveOven.GetComponent<OpenOven>().plate.localRotation;
        Run("wait 1");
        Assert.Equal(plate.y, game.microwaveOven.GetComponent<OpenOven>().plate.localRotation.y);
    }

    [Fact]
    public void CoffeeIsMadeThenPouredAndTheLevelCompletes()
    {
        StartLevel(11);
        // Making the coffee and pouring it each take about 2 s. Pouring shows the coffee sprite
        // and finishes level 11.
        Run("call StartMakingCoffeeAnim", "wait 2.1");
        Assert.True(game.isCofeeReady);
        Assert.Equal(Task(11, 5), game.currentTaskMsg.text);
        Run("call StartPouringCoffeeAnim", "wait 2.1");
        Assert.True(game.isCoffeeAddedToCup);
        Assert.True(game.cofeeSprite.activeSelf);
        Assert.Equal("Done!", game.currentTaskMsg.text);
    }

    [Fact]
    public void CerilacIsMixedThenPouredAndFedSpoonBySpoon()
    {
        StartLevel(12);
        // At 1.05 s the mixed mat's isOpen flag is set, and by 5.15 s the cerilac is ready and the
        // spoon is shown.
        Run("call StartShakeAnim true", "wait 1.05");
        Assert.True(game.cerilacMatComplete.GetComponent<Animator>().GetBool("isOpen"));
        Run("wait 4.1");
        Assert.True(game.isCerilacReady);
        Assert.True(game.spoon.activeSelf);
        Assert.Equal(Task(12, 4), game.currentTaskMsg.text);

        StartLevel(13);
        Run("call StartBowlCerilacAnim", "wait 2.1");
        Assert.True(game.hasPouredCerilacInPlate);
        Assert.True(game.cerlacMatPlate.activeSelf);
        Assert.Equal(Task(13, 5), game.currentTaskMsg.text);

        // An OnCerilacFeed before any spoon is picked up feeds nothing, and the powder level stays
        // at 0. Each of the four pickup-and-feed rounds then adds 25%.
        Run("call OnCerilacFeed");
        Assert.Equal(0f, game.powderLevel);
        for (int spoon = 1; spoon <= 4; spoon++)
        {
            Run("call PlayFeedingAnim", "call OnCerilacPickup", "call SetBabyItem handSpoon", "call OnCerilacFeed");
            Assert.Equal(spoon * 25 + "%", game.progressText.text);
        }
        // After the fourth spoon, the cerilac on the plate is hidden with an x scale of 4, the
        // baby sits happy and the level is done.
        Assert.False(game.cerlacMatPlate.activeSelf);
        Assert.Equal(4f, game.cerlacMatPlate.transform.localScale.x);
        Assert.True(game.babyChairAnim.GetBool("isSitHappy"));
        Assert.Equal("Done!", game.currentTaskMsg.text);
    }
}
