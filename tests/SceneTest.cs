using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps the scene in static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test builds its own scene through example/'s scene builder, with stored settings of its
/// own, and drives it with the example's commands.
/// </summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.filePath = Path.Combine(Path.GetTempPath(), "PlayerPrefs-" + System.Guid.NewGuid() + ".txt");
        SceneBuilder.Build();
    }

    protected static ReferenceManager game
    {
        get { return Singleton<ReferenceManager>.Instance; }
    }

    protected static string Run(params string[] lines)
    {
        return string.Concat(lines.Select(Commands.Run));
    }

    protected static string Task(int level, int step)
    {
        return MsgArray.Instance.taskMsgList[level][step];
    }

    protected static string Get(string path)
    {
        return Commands.Run("get " + path).TrimEnd('\n');
    }

    /// <summary>
    /// Starts level N from the level menu and closes its opening dialog.
    /// </summary>
    protected static void StartLevel(int level)
    {
        Run("call OnButtonHomePlay", "level " + level, "call OnMsgPositiveBtnClick");
    }
}
