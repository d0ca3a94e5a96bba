/*
 * End-to-end tests of the menu: each test writes an optional PlayerPrefs file, runs the host
 * example as a separate process with input lines, then checks what each frame printed and what was
 * saved. The screen positions in taps and expected labels come from the GUI stub printing Rect
 * values, so a tap works only if it falls inside a rect the menu drew that frame.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

// Each test starts the host example as a user would, in a folder of its own that holds the
// PlayerPrefs file, feeds it input lines and reads what it prints.
public class MenuTests {

    /// <summary>
    /// The same rect holds Jouer on the main menu and Retour on the other pages, so these two lines
    /// tell which screen a frame drew.
    /// </summary>
    private const string MainMenu = "label (270, 480, 540, 235) Jouer";
    private const string Back = "label (270, 480, 540, 235) Retour";
    /// <summary>
    /// xUnit creates a new instance for each test, so each test gets its own empty folder and its
    /// own PlayerPrefs file.
    /// </summary>
    private readonly string Folder = Directory.CreateTempSubdirectory("menu").FullName;

    //Ecrit le fichier PlayerPrefs avant le démarrage
    private void Prefs(params string[] lines)
    {
        // The stub reads this file only once, when PlayerPrefs is first used, so it must be
        // written before Run starts the process.
        File.WriteAllLines(Path.Combine(Folder, "PlayerPrefs.txt"), lines);
    }

    //Lit le fichier PlayerPrefs sauvegardé
    private string Saved()
    {
        // Throws if the run saved nothing; the last test checks that case with File.Exists
        // instead.
        return File.ReadAllText(Path.Combine(Folder, "PlayerPrefs.txt"));
    }

    // Returns what each frame printed: the first screen, then one frame for each line.
    private string[] Run(params string[] lines)
    {
        var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Player.dll"))
        {
            WorkingDirectory = Folder,
            RedirectStandardInput = true,
            RedirectStandardOutput = true
        };
        using Process player = Process.Start(start);
        player.StandardInput.Write(string.Join("\n", lines) + "\n");
        // Closing stdin makes the host's ReadLine return null, ending its loop; without it the
        // process would wait forever.
        player.StandardInput.Close();
        // Reading all output before WaitForExit keeps a full output pipe from blocking the child.
        string output = player.StandardOutput.ReadToEnd();
        player.WaitForExit();
        // Application.Quit and LoadLevel also exit with code 0, so this only catches crashes.
        Assert.Equal(0, player.ExitCode);
        // The host echoes each input as "> line", so frames[0] is the start screen and frames[i]
        // begins with input line i without its prefix.
        return Regex.Split(output, "(?m)^> ");
    }

    // After "page, Back, page, Escape": the main menu, the page again, the main menu.
    private void AssertBackAndEscapeReturn(string[] frames)
    {
        // Input is page, Back, page, Escape: frames[2] follows Back, frames[3] reopens the page,
        // frames[4] follows Escape.
        Assert.Contains(MainMenu, frames[2]);
        Assert.Contains(Back, frames[3]);
        Assert.Contains(MainMenu, frames[4]);
    }

    [Fact]
    public void FirstRunWipesScoresAndSetsDefaults()
    {
        Prefs("int Score_1 50");
        string[] frames = Run("tap 1000 60", "escape", "escape");

        Assert.StartsWith("TapForTap.CreateAdView top center\nTapForTap.PrepareInterstitial\n", frames[0]);
        Assert.EndsWith("music enabled True volume 0.4\n", frames[0]);
        // Five occurrences split into six pieces, hence the minus one.
        Assert.Equal(5, frames[1].Split("<OUI>").Length - 1);
        Assert.Contains("slider (555, 1080, 510, 120) 0.1\nslider (555, 1320, 510, 120) 0.3\nslider (555, 1560, 510, 120) 0.4\n", frames[1]);
        // Score_1 was 50 but is saved as 0, because no Version key was present.
        Assert.Contains("string Version V 1.4.3.1\nint Score_1 0\nint Score_2 0\nint Score_3 0\n", Saved());
    }

    [Fact]
    public void LaterRunReadsSettingsAndTurnsOldScoresIntoInts()
    {
        // Score_3 is absent and must show as 0; 12.7 must show as 12, not 13.
        Prefs("string Version V 1.3", "float Score_1 12.7", "float Score_2 3.2", "int Is_Music_Enabled 0", "int Is_Vibrate_Enabled 0", "float Volume_Music 0.7", "float Accelerometer_Sensibility 0.5");
        string[] frames = Run("tap 540 1070", "escape", "tap 1000 60", "escape", "escape");

        Assert.EndsWith("music enabled False volume 0.7\n", frames[0]);
        Assert.Contains("Meilleurs scores | 12 sec | 3 sec | 0 sec", frames[1]);
        Assert.Contains("label (810, 840, 270, 120) <NON>", frames[3]);
        Assert.Contains("slider (555, 1080, 510, 120) 0.5", frames[3]);
        Assert.Contains("string Version V 1.4.3.1", Saved());
        Assert.Contains("int Score_1 12\n", Saved());
    }

    [Fact]
    public void EveryLanguageShowsAllItsTexts()
    {
        // The array index is the LanguageChoice value, so the order must match the menu's.
        string[] files = { "French", "English", "Spanish", "Italian", "German", "Polish", "Turkish" };
        for (int choice = 0; choice < files.Length; choice++)
        {
            // Rewritten each round, since the previous run may have saved its own file.
            Prefs("int LanguageChoice " + choice);
            // Visits every page; tapping 600 780 flips a choice so both the ON and OFF texts get
            // printed.
            string output = string.Join("", Run("tap 540 830", "escape", "tap 540 1070", "escape", "tap 1000 200", "escape", "tap 1000 60", "tap 600 780"));
            var texts = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Resources", files[choice] + ".xml")).Root.Element("language").Elements();
            Assert.Equal(23, texts.Count());
            foreach (XElement text in texts)
                Assert.Contains(text.Value, output);
        }
    }

    [Fact]
    public void MainMenuShowsItsLabelsAndImagesAndIgnoresAMissedTap()
    {
        string[] frames = Run("tap 20 1900");

        Assert.Contains("label (5, 5, 50, 50) V 1.4.3.1\n" + MainMenu + "\nlabel (270, 720, 540, 235) Règles\nlabel (270, 960, 540, 235) Scores\nlabel (270, 1200, 540, 235) Quitter\nimage (945, 5, 130, 130) gear\nimage (945, 140, 130, 130) thanks\n", frames[0]);
        // Compares from the first label on, skipping the ad calls and the echoed input.
        Assert.Equal(frames[0].Substring(frames[0].IndexOf("label")), frames[1].Substring(frames[1].IndexOf("label")));
    }

    [Fact]
    public void PlayRemovesTheBannerAndLoadsLevel3()
    {
        string[] frames = Run("tap 540 590", "escape");
        // LoadLevel exits, so "escape" is never echoed and this is the final frame.
        Assert.Equal("tap 540 590\nTapForTap.RemoveAdView\nApplication.LoadLevel 3\n", frames.Last());
    }

    [Fact]
    public void RulesPageShowsSixLinesAndGoesBack()
    {
        string[] frames = Run("tap 540 830", "tap 540 590", "tap 540 830", "escape");

        Assert.Contains(Back + "\nlabel (135, 720, 810, 1200) Chaque caisse de couleur a son effet : | Rouge : une vie de plus | Bleue : plus de vitesse | Verte : bullet time | Jaune : du temps en plus | Les autres : aïe !\n", frames[1]);
        AssertBackAndEscapeReturn(frames);
    }

    [Fact]
    public void ScoresPageShowsTheThreeBestScoresAndGoesBack()
    {
        Prefs("string Version V 1.4.3.1", "int Score_1 95", "int Score_2 60", "int Score_3 7");
        string[] frames = Run("tap 540 1070", "tap 540 590", "tap 540 1070", "escape");

        Assert.Contains(Back + "\nlabel (135, 720, 810, 1200) Meilleurs scores | 95 sec | 60 sec | 7 sec\n", frames[1]);
        AssertBackAndEscapeReturn(frames);
    }

    [Fact]
    public void SettingsAreChangedSavedOnBackAndReadAtNextStart()
    {
        // x 600 lies in the ON rect (540 to 810); x 810 is halfway across a slider rect (555,
        // width 510), so each slider takes the midpoint of its own range, giving 0.5 and 0.505.
        string[] frames = Run("tap 1000 60", "tap 600 780", "tap 600 900", "tap 600 1020", "tap 600 1260", "tap 600 1500", "tap 810 1140", "tap 810 1380", "tap 810 1620", "tap 540 590");

        Assert.EndsWith("music enabled False volume 0.4\n", frames[6]);
        Assert.EndsWith("music enabled False volume 0.505\n", frames[10]);
        Assert.Contains(MainMenu, frames[10]);
        frames = Run("tap 1000 60");
        Assert.Equal(5, frames[1].Split("<NON>").Length - 1);
        Assert.Contains("slider (555, 1080, 510, 120) 0.5\nslider (555, 1320, 510, 120) 0.505\nslider (555, 1560, 510, 120) 0.505\n", frames[1]);
        Assert.EndsWith("music enabled False volume 0.505\n", frames[1]);
    }

    [Fact]
    public void CreditsPageShowsTheInterstitialAndGoesBack()
    {
        string[] frames = Run("tap 1000 200", "tap 540 590", "tap 1000 200", "escape");

        Assert.StartsWith("tap 1000 200\nTapForTap.ShowInterstitial\n", frames[1]);
        Assert.Contains(Back + "\nlabel (135, 720, 810, 1200) Merci à : | sound-fishing.net", frames[1]);
        AssertBackAndEscapeReturn(frames);
    }

    [Fact]
    public void QuitAndEscapeSavePrefsAndQuit()
    {
        foreach (string quit in new[] { "tap 540 1310", "escape" })
        {
            File.Delete(Path.Combine(Folder, "PlayerPrefs.txt"));
            // The process quits before reading "tap 540 590", so the quit frame is the final one.
            Assert.Equal(quit + "\nApplication.Quit\n", Run(quit, "tap 540 590").Last());
            Assert.Contains("string Version V 1.4.3.1", Saved());
        }
    }

    // A choice flips only when the tap falls on the one shown, and music starts or stops at once.
    [Fact]
    public void ToggleFlipsOnlyOnTheChoiceShown()
    {
        // While <OUI> is at x 540, a tap at x 900 misses it; after flipping, <NON> sits at x 810,
        // so x 600 misses.
        string[] frames = Run("tap 1000 60", "tap 900 1500", "tap 600 1500", "tap 600 1500", "tap 900 1500", "tap 600 1260");

        Assert.Contains("label (540, 1440, 270, 120) <OUI>", frames[2]);
        Assert.Contains("label (810, 1440, 270, 120) <NON>", frames[3]);
        Assert.EndsWith("music enabled False volume 0.4\n", frames[3]);
        Assert.Contains("label (810, 1440, 270, 120) <NON>", frames[4]);
        Assert.Contains("label (540, 1440, 270, 120) <OUI>", frames[5]);
        Assert.EndsWith("music enabled True volume 0.4\n", frames[5]);
        Assert.Contains("label (810, 1200, 270, 120) <NON>", frames[6]);
        Assert.EndsWith("music enabled True volume 0.4\n", frames[6]);
    }

    // Escape on the settings page saves as Back does; leaving the other pages saves nothing.
    [Fact]
    public void SettingsAreSavedOnlyWhenLeavingTheSettingsPage()
    {
        Run("tap 540 830", "escape", "tap 540 1070", "tap 540 590", "tap 1000 200", "escape");
        // Without a visit to the settings page, no file is written at all.
        Assert.False(File.Exists(Path.Combine(Folder, "PlayerPrefs.txt")));

        Run("tap 1000 60", "tap 600 780", "escape");
        Assert.Contains("int Is_Collision_Message_Enabled 0", Saved());
    }
}
