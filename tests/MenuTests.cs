using System;
using System.Diagnostics;
using System.IO;
using Xunit;

// Each test starts the host example as a user would, in a folder of its own that holds the
// PlayerPrefs file, feeds it input lines and reads what it prints.
public class MenuTests {

    private readonly string Folder = Directory.CreateTempSubdirectory("menu").FullName;

    private string Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            WorkingDirectory = Folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using Process player = Process.Start(start);
        player.StandardInput.Write(string.Join("\n", lines) + "\n");
        player.StandardInput.Close();
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        Assert.Equal(0, player.ExitCode);
        return output;
    }

    [Fact]
    public void PlayRemovesTheBannerAndLoadsLevel3()
    {
        string output = Run("tap 540 590", "escape");
        Assert.EndsWith("> tap 540 590\nTapForTap.RemoveAdView\nApplication.LoadLevel 3\n", output);
    }
}
