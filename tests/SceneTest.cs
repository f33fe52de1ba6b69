/*
 * Base class for every scene test. The constructor points BALLGAME_SAVE at a new temporary
 * directory and builds the scene, so each test starts with an empty save. Run feeds commands to
 * UnityPlayer and returns what they printed. Tests run one at a time because they share static
 * instances and redirect the console.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// 每个测试用一个新的存档目录，通过start里的UnityPlayer搭场景、跑命令
public abstract class SceneTest
{
    protected SceneTest()
    {
        // A new GUID for each test keeps every save in its own directory.
        Environment.SetEnvironmentVariable("BALLGAME_SAVE", Path.Combine(Path.GetTempPath(), "ballgame-tests", Guid.NewGuid().ToString()));
        UnityPlayer.Build();
    }

    // 退出再启动，存档不变
    protected static void Restart()
    {
        PlayerLoop.Unload();
        UnityPlayer.Build();
    }

    protected static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        // Output is captured only for these commands, and the finally block restores the console
        // even if one of them throws. Any "error:" in the output fails the test.
        Console.SetOut(output);
        try
        {
            foreach (string command in commands)
            {
                UnityPlayer.Run(command);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.DoesNotContain("error:", output.ToString());
        return output.ToString();
    }

    protected static GameObject Dlg(DlgId id) => UIControl._instance.dlgList[(int)id];

    protected static GameObject Tip(TipsId id) => UIControl._instance.tipsList[(int)id];
}
