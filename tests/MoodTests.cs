/*
 * These tests check that each baby mood call sets its animator flag, rotates the baby to a set
 * pitch and plays or stops the matching sound. Drinking and sleeping swap the first baby for a
 * second one.
 */
using UnityEngine;
using Xunit;

public class MoodTests : SceneTest
{
    /// <summary>
    /// Compares each quaternion component to 4 decimals against a rotation of x about the first
    /// axis, with a 90° yaw.
    /// </summary>
    static void AssertPose(float x)
    {
        Quaternion expected = Quaternion.Euler(x, 90, 0);
        Quaternion pose = game.baby.transform.rotation;
        Assert.Equal(expected.x, pose.x, 4);
        Assert.Equal(expected.y, pose.y, 4);
        Assert.Equal(expected.z, pose.z, 4);
        Assert.Equal(expected.w, pose.w, 4);
    }

    static bool Playing(string sound)
    {
        return Run("show").Contains("playing: " + sound);
    }

    [Fact]
    public void CryingAndHappyMoodsSetTheAnimatorPoseAndSound()
    {
        StartLevel(3);
        Run("call SetBabyCryAnim true");
        Assert.True(game.babyAnim.GetBool("isCrying"));
        // Crying uses a pitch of -65.3. Turning on happy clears crying, moves to -88.9 and swaps
        // the sound. Turning happy off settles at -73.9 and stops the sound.
        AssertPose(-65.3f);
        Assert.True(Playing("babyCrySound"));

        Run("call SetBabyHappyAnim true");
        Assert.False(game.babyAnim.GetBool("isCrying"));
        Assert.True(game.babyAnim.GetBool("isHappy"));
        AssertPose(-88.9f);
        Assert.False(Playing("babyCrySound"));
        Assert.True(Playing("babyHappySound"));

        Run("call SetBabyHappyAnim false");
        AssertPose(-73.9f);
        Assert.False(Playing("babyHappySound"));
    }

    [Fact]
    public void DrinkingAndSleepingUseTheSecondBaby()
    {
        StartLevel(0);
        // At level 0 the second baby appears in one crib. At level 9 it appears in the other crib
        // instead.
        Run("call SetBabyDrinkingMilkAnim true");
        Assert.False(game.baby.activeSelf);
        Assert.True(game.baby2.activeSelf);
        Assert.True(game.babyAnim2.GetBool("isDrinkingMilk"));
        Assert.True(game.choosniCrib2.activeSelf);
        Assert.True(Playing("babyMilkingSound"));

        StartLevel(9);
        Run("call SetBabyDrinkingMilkAnim true");
        Assert.True(game.feederCribe2.activeSelf);
        Assert.False(game.choosniCrib2.activeSelf);

        // Sleeping clears drinking. Crying afterwards brings back the first baby and clears
        // sleeping.
        Run("call SetBabySleepAnim true");
        Assert.True(game.babyAnim2.GetBool("isSleeping"));
        Assert.False(game.babyAnim2.GetBool("isDrinkingMilk"));
        Run("call SetBabyCryAnim true");
        Assert.True(game.baby.activeSelf);
        Assert.False(game.babyAnim2.GetBool("isSleeping"));
    }

    [Fact]
    public void AngryLaughingAndClappingMoods()
    {
        StartLevel(3);
        Run("call SetBabyAngryAnim true");
        Assert.True(game.babyAnim.GetBool("isAngry"));
        // Angry, laughing and clapping all share the pitch -71.54. Laughing plays the happy sound,
        // which stops once clapping follows.
        AssertPose(-71.54f);
        Run("call SetBabyCryAnim true", "call SetBabyLaughingAnim true");
        Assert.False(game.babyAnim.GetBool("isAngry"));
        Assert.True(game.babyAnim.GetBool("isLaughing"));
        AssertPose(-71.54f);
        Assert.True(Playing("babyHappySound"));
        Run("call SetBabyLaughingAnim false", "call SetBabyClappingAnim true");
        Assert.True(game.babyAnim.GetBool("isClapping"));
        AssertPose(-71.54f);
        Assert.False(Playing("babyHappySound"));
    }
}
