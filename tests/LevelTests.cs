/*
 * Covers the level flow: the opening dialog and first task of all fourteen levels, the countdown
 * and game over, pause and resume, and exit to the home menu. Levels are indexed from 0, and the
 * dialog title shows the index plus one. The message and task texts come from MsgArray's lists,
 * indexed by level. Pause must freeze the timer, task progress, sounds and the baby's mood, and
 * resume restores only what pause stopped.
 */
using UnityEngine;
using Xunit;

public class LevelTests : SceneTest
{
    [Fact]
    public void LevelOpensWithItsDialogAndTaskThenOkStartsItsCountdown()
    {
        // Level index 2 shows as Level: 3 with the first entry of msgList[2], and the feeder is
        // the active item rather than the choosni.
        string shown = Run("call OnButtonHomePlay", "level 2", "show");
        Assert.Contains("text dialogTitleTxt: Level: 3", shown);
        Assert.Contains("text msgTxt: " + MsgArray.Instance.msgList[2][0], shown);
        Assert.Equal("(-0.97, 1.30, -10.37)", Get("fpsPlayer.transform.position"));
        Assert.Equal("true", Get("feederKitchen.activeSelf"));
        Assert.Equal("false", Get("choosniKitchen.activeSelf"));

        // After OK the dialog closes and the first task of taskMsgList[2] shows. The clock reads
        // 01:09 one second after OK and 01:00 after 10.3 s, which fits a drop of one displayed
        // second per second.
        shown = Run("call OnMsgPositiveBtnClick", "wait 1", "show");
        Assert.DoesNotContain("panel: mgsDialog", shown);
        Assert.Contains("text currentTaskMsg: " + MsgArray.Instance.taskMsgList[2][0], shown);
        Assert.Contains("text uiText: 01:09", shown);
        Run("wait 9.3");
        Assert.Equal("01:00", Get("CountDownTimer.uiText.text"));
    }

    [Fact]
    public void EveryLevelHasItsOpeningDialogAndFirstTask()
    {
        Run("call OnButtonHomePlay");
        // Every level index from 0 to 13 must open with a title of the index plus one, a message
        // with no unfilled {0} placeholder, and a non-blank first task.
        for (int level = 0; level < 14; level++)
        {
            Run("level " + level);
            Assert.Equal("Level: " + (level + 1), game.dialogTitleTxt.text);
            Assert.False(string.IsNullOrWhiteSpace(game.msgTxt.text));
            Assert.DoesNotContain("{0}", game.msgTxt.text);
            Assert.False(string.IsNullOrWhiteSpace(game.currentTaskMsg.text));
        }
    }

    [Fact]
    public void CountdownTurnsRedWithTheClockThenGameOverResetsTheLevel()
    {
        StartLevel(0);
        // At 34 s the clock reads 00:16 with no colour suffix, since the match ends at the
        // newline, and no tick plays. By 36 s it reads 00:14 in red, and levelCompleteSound plays
        // the clock tick clip, so the warning starts somewhere between 16 and 14 seconds left.
        string shown = Run("wait 34", "show");
        Assert.Contains("text uiText: 00:16\n", shown);
        Assert.DoesNotContain("levelCompleteSound", shown);
        shown = Run("wait 2", "show");
        Assert.Contains("text uiText: 00:14 (colour " + Color.red + ")", shown);
        Assert.Contains("playing: levelCompleteSound", shown);
        Assert.Equal("clockTickSound", Get("SoundsManager.levelCompleteSound.clip"));

        // 15 s later the time is out. The game-over panel and sound replace the background and
        // crying sounds, and the choosni is hidden. Retry shows level 1's dialog again with the
        // background sound back.
        shown = Run("wait 15", "show");
        Assert.Contains("panel: gameOverPanel", shown);
        Assert.Contains("playing: gameOver", shown);
        Assert.DoesNotContain("bgSound", shown);
        Assert.DoesNotContain("babyCrySound", shown);
        Assert.Equal("00:00", Get("CountDownTimer.uiText.text"));
        Assert.Equal("false", Get("choosniKitchen.activeSelf"));

        shown = Run("call onCompleteRetry", "show");
        Assert.DoesNotContain("gameOver", shown);
        Assert.Contains("text dialogTitleTxt: Level: 1", shown);
        Assert.Contains("playing: bgSound", shown);
    }

    [Fact]
    public void PauseStopsTimerTasksSoundsAndMoodsAndResumeBringsThemBack()
    {
        StartLevel(2);
        // Pausing 0.5 s into the milk pour freezes both the progress and the clock through 3 s of
        // waiting, stops every sound and clears the crying flag. Resume restarts the crying,
        // pouring and background sounds, and the progress grows again.
        Run("call StartMilkAnim", "wait 0.5", "call OnButtonPause");
        float progress = game.progress;
        string timer = Get("CountDownTimer.uiText.text");
        string shown = Run("wait 3", "show");
        Assert.Contains("panel: PauseMenu", shown);
        Assert.DoesNotContain("playing:", shown);
        Assert.False(game.babyAnim.GetBool("isCrying"));
        Assert.Equal(progress, game.progress);
        Assert.Equal(timer, Get("CountDownTimer.uiText.text"));

        shown = Run("call OnButtonResume", "show");
        Assert.Contains("playing: babyCrySound", shown);
        Assert.Contains("playing: milkpouringSound", shown);
        Assert.Contains("playing: bgSound", shown);
        Assert.True(game.babyAnim.GetBool("isCrying"));
        Run("wait 1");
        Assert.True(game.progress > progress);
    }

    [Fact]
    public void ExitLeavesForTheHomeMenu()
    {
        StartLevel(1);
        // Exiting from the pause menu shows the home menu, clears isPaused and leaves the crying
        // sound off.
        string shown = Run("call OnButtonPause", "call onButtonExit", "show");
        Assert.Contains("panel: HomeMenu", shown);
        Assert.DoesNotContain("panel: PauseMenu", shown);
        Assert.DoesNotContain("babyCrySound", shown);
        Assert.Equal("false", Get("isPaused"));
    }

    [Fact]
    public void ResumeReplaysOnlyTheSoundsThatPauseStopped()
    {
        StartLevel(7);
        // Two sounds started directly are replayed by resume only when they were playing at the
        // moment of pausing. If they were stopped before the pause, they stay stopped.
        SoundsManager sounds = Singleton<SoundsManager>.Instance;
        sounds.babyHappySound2.Play();
        sounds.milkpouringSound2.Play();
        Run("call OnButtonPause", "call OnButtonResume");
        Assert.True(sounds.babyHappySound2.isPlaying);
        Assert.True(sounds.milkpouringSound2.isPlaying);

        sounds.babyHappySound2.Stop();
        sounds.milkpouringSound2.Stop();
        Run("call OnButtonPause", "call OnButtonResume");
        Assert.False(sounds.babyHappySound2.isPlaying);
        Assert.False(sounds.milkpouringSound2.isPlaying);
    }
}
