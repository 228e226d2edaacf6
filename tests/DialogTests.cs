/*
 * These tests check the level-complete dialog, its Next, Retry and Home buttons, and the error
 * dialogs. They drive the scene with text commands through Run and then read state back with Get
 * or from the singleton's fields. Each test first opens a level with StartLevel, which also closes
 * the level's opening dialog.
 */
using System;
using System.IO;
using Xunit;

public class DialogTests : SceneTest
{
    [Fact]
    public void LevelCompleteShowsDoneThenTheCompleteDialogWithTheAdStandIn()
    {
        StartLevel(0);
        // The current error writer is kept so it can be restored once the ad message has been
        // captured into log.
        StringWriter log = new StringWriter();
        TextWriter error = Console.Error;
        Console.SetError(log);
        string shown = Run("wait 1", "call ShowCompleteDialog", "show");
        // The countdown text is read when the level completes. It is compared at the end to show
        // that the timer stayed put while the dialog was pending.
        string timer = Get("CountDownTimer.uiText.text");
        Assert.Contains("text currentTaskMsg: Done!", shown);
        Assert.Contains("playing: levelCompleteSound", shown);
        Assert.DoesNotContain("bgSound", shown);
        // Finishing level index 0 records 1 as the highest completed level.
        Assert.Equal("1", Get("MaxCompletedLevel"));

        // The dialog is still hidden 3.9 s after ShowCompleteDialog. After 4.1 s in total it is
        // shown, so it appears somewhere in that 0.2 s window.
        shown = Run("wait 3.9", "show");
        Assert.DoesNotContain("MsgCompleteDialog", shown);
        shown = Run("wait 0.2", "show");
        Console.SetError(error);
        Assert.Contains("panel: MsgCompleteDialog", shown);
        Assert.Contains("text dialogCompleteTitle: Level Completed", shown);
        // The message is the third entry of level 0's message list.
        Assert.Contains("text dialogCompleteMsg: " + MsgArray.Instance.msgList[0][2], shown);
        Assert.Contains("adManager stand-in: no ad shown", log.ToString());
        Assert.Equal(timer, Get("CountDownTimer.uiText.text"));

        // Next opens level index 1, whose title reads "Level: 2", so titles count from one. The
        // background music also comes back.
        shown = Run("call onCompleteNext", "show");
        Assert.Contains("text dialogTitleTxt: Level: 2", shown);
        Assert.Contains("playing: bgSound", shown);
    }

    [Fact]
    public void RetryReplaysWithoutUnlockingAndHomeReturnsToTheMenu()
    {
        StartLevel(0);
        // Retry followed by closing the opening dialog brings back level index 0, which is titled
        // "Level: 1".
        Run("call ShowCompleteDialog", "wait 4", "call onCompleteRetry", "call OnMsgPositiveBtnClick");
        Assert.Equal("Level: 1", game.dialogTitleTxt.text);
        Run("call ShowCompleteDialog", "wait 4");
        // Completing the same level again leaves the recorded maximum at 1.
        Assert.Equal("1", Get("MaxCompletedLevel"));

        string shown = Run("call onCompleteHome", "show");
        Assert.Contains("panel: HomeMenu", shown);
        Assert.DoesNotContain("MsgCompleteDialog", shown);
        // Going home resets currentLevel to 0.
        Assert.Equal("0", Get("currentLevel"));
    }

    [Fact]
    public void NextAfterTheLastLevelShowsTheGameFinishPanel()
    {
        StartLevel(13);
        // After level index 13, Next shows the finish panel instead of another level's dialog.
        string shown = Run("call ShowCompleteDialog", "wait 4", "call onCompleteNext", "show");
        Assert.Contains("panel: gameFinishPanel", shown);
        Assert.DoesNotContain("mgsDialog", shown);
    }

    [Fact]
    public void ErrorDialogStopsTheTimerAndOkResumesItWhereItStopped()
    {
        StartLevel(1);
        // The error dialog opens 2 s into the level. The timer text read at that point must still
        // match after 5 s with the dialog open and 0.1 s after OK.
        Run("wait 2", "call showErrorMsg");
        Assert.Equal("Pull Of diaper and throw it in the trash bin first.", game.msgTxt.text);
        string timer = Get("CountDownTimer.uiText.text");
        Run("wait 5", "call OnMsgPositiveBtnClick", "wait 0.1");
        Assert.Equal(timer, Get("CountDownTimer.uiText.text"));

        // The messages follow an order: the diaper task comes first, then washing hands. Once both
        // flags are set, showErrorMsg opens no dialog at all.
        Run("set isThrownToBasket true", "call showErrorMsg");
        Assert.Equal("Wash Hands first.", game.msgTxt.text);
        Run("call OnMsgPositiveBtnClick", "set isHandWashed true", "call showErrorMsg");
        Assert.False(game.mgsDialog.activeSelf);
    }

    [Fact]
    public void ErrorDialogsSayEachLevelsTask()
    {
        StartLevel(6);
        string toy = MsgArray.Instance.toyNames[game.RequiredToyId];
        // Level 6's messages are format strings, filled in with the name of the toy that the level
        // requires.
        Assert.Equal(string.Format(MsgArray.Instance.msgList[6][0], toy), game.msgTxt.text);
        Run("call showErrorMsg");
        Assert.Equal(string.Format(MsgArray.Instance.msgList[6][1], toy), game.msgTxt.text);

        StartLevel(10);
        Run("call showErrorMsg");
        Assert.Equal("Complete Task", game.dialogTitleTxt.text);
        Assert.Equal("Wash Hands first.", game.msgTxt.text);

        StartLevel(3);
        Run("call showErrorMsg");
        // At level 3, showErrorMsg shows message 1 and showErrorMsg2 shows message 3 under a
        // different title.
        Assert.Equal(MsgArray.Instance.msgList[3][1], game.msgTxt.text);
        Run("call OnMsgPositiveBtnClick", "call showErrorMsg2");
        Assert.Equal("Task is Incomplete", game.dialogTitleTxt.text);
        Assert.Equal(MsgArray.Instance.msgList[3][3], game.msgTxt.text);
    }
}
