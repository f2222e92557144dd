/*
 * Drives the Mods tab through text-host commands (click, choose, drop, drag, focus, type) and
 * checks the printout that `Run` keeps in `tree`, the mod files under `DataFolder.Mods`, and
 * `ModManager`'s state. Mod files are built as zips in the test's data folder, each holding a
 * `mod.json` manifest. `click`, `focus` and `drag` can take a 1-based printout line number, which
 * `Lines` finds.
 */
using System.IO.Compression;
using System.Text.Json;
using LibRecomp;
using LibRecomp.Mods;
using PMDGreen.UI;
using SDL;
using Socotra;

namespace PMDGreen.Tests;

// The Mods tab from the program's start on the text host.
[Collection("Runtime")]
public sealed class ModsPageTests : ProgramOnHost
{
    /// <summary>
    /// One test sets `Recomp.CurrentGame`, and that state is static, so it is cleared before the
    /// base class restores the data folder variable and deletes the folder.
    /// </summary>
    public override void Dispose()
    {
        Recomp.CurrentGame = null;
        base.Dispose();
    }

    // The numbers of the lines holding the text.
    int[] Lines(string text) => [.. tree.Split('\n').Select((line, i) => (line, i + 1)).Where(l => l.line.Contains(text)).Select(l => l.Item2)];

    // A mod file beside the data folder: the manifest, and a 1x1 PNG thumbnail when asked.
    string Zip(string name, object manifest, bool thumbnail = false)
    {
        var path = Path.Combine(data, name);
        // `ZipFile.Open` in Create mode refuses a file that already exists, so each mod property
        // can be read only once per test.
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        // The manifest goes through `JsonSerializer`'s defaults, so the anonymous object's
        // property names become the JSON keys as written, and `@default` becomes `default`.
        using (var stream = zip.CreateEntry("mod.json").Open()) JsonSerializer.Serialize(stream, manifest);
        if (thumbnail)
            using (var stream = zip.CreateEntry("thumbnail.png").Open()) stream.Write([0x89, .."PNG\r\n\x1a\n\0\0\0\rIHDR\0\0\0\x01\0\0\0\x01"u8]);
        return path;
    }

    /// <summary>
    /// All files go in a single `choose` command, separated by spaces, and the printout after it is
    /// returned.
    /// </summary>
    string Install(params string[] files) => Run("click Settings", "click Mods", "click Install Mods", "choose " + string.Join(' ', files));

    /// <summary>
    /// The names are sorted, so the checks do not depend on the order in which files were copied or
    /// listed.
    /// </summary>
    static string[] Installed => [.. Directory.GetFiles(DataFolder.Mods).Select(Path.GetFileName).Order()];

    // Each of these writes its mod file, so a test reads it once.
    string Faster => Zip("faster.zip", new
    {
        id = "faster", displayName = "Faster Text", shortDescription = "Text at once.", description = "Fills text boxes at once.",
        version = "1.2.0", authors = new[] { "Ann", "Bo", "Cy" }, dependencies = new[] { "hooks" },
        options = new object[]
        {
            new { type = "enum", id = "speed", name = "Speed", options = new[] { "Fast", "Instant" }, @default = 1 },
            new { type = "number", id = "volume", name = "Volume", max = 100, step = 5, percent = true, @default = 50 },
            new { type = "text", id = "greeting", name = "Greeting", @default = "Hello" },
        },
    }, true);

    /// <summary>
    /// Has no options, authors or description; the `Faster` mod names its id as a dependency.
    /// </summary>
    string Hooks => Zip("hooks.zip", new { id = "hooks", displayName = "Text Hooks", version = "0.9" });

    [Fact]
    public void WithNoModsTheTabSaysSo() =>
        Assert.Contains("label.heading \"No mods yet!\"", Run("click Settings", "click Mods"));

    [Fact]
    public void InstallModsCopiesTheChosenFilesAndListsThem()
    {
        // `Hooks` is chosen first, yet the next check expects Faster Text's row above it.
        Install(Hooks, Faster);
        Assert.Equal(["faster.zip", "hooks.zip"], Installed);
        Assert.True(Lines("label.name \"Faster Text\"")[0] < Lines("label.name \"Text Hooks\"")[0]);
        Assert.Contains("Image.thumbnail png 1x1", tree);
    }

    [Fact]
    public void DroppingOnTheLauncherOrTheSettingsInstallsOnTheModsTab()
    {
        Run("drop " + Hooks);
        // `Lines` gives 1-based numbers, so index n - 2 is the line directly above the Mods label,
        // where its tab button prints.
        Assert.Contains("button.tab [active] [focused]", tree.Split('\n')[Lines("label \"Mods\"")[0] - 2]);
        Assert.Contains("\"Text Hooks\"", tree);
        // The second drop comes from the General page, so dropping works from any settings page,
        // not only from the launcher.
        Run("click General", "drop " + Faster);
        Assert.Contains("\"Faster Text\"", tree);
        Assert.Equal(["faster.zip", "hooks.zip"], Installed);
    }

    [Fact]
    public void SelectingAModShowsItsDetails()
    {
        Install(Hooks, Faster);
        Run("click Text Hooks");
        Assert.Contains("label.heading \"Text Hooks\"", tree);
        Run("click Faster Text");
        Assert.Contains("label.version \"Version 1.2.0\"", tree);
        // Three authors are joined with commas and a final "and".
        Assert.Contains("label.authors \"By Ann, Bo and Cy\"", tree);
        Assert.Contains("label \"Fills text boxes at once.\"", tree);
    }

    [Fact]
    public void TheSwitchTurnsAModOnAndOff()
    {
        Install(Hooks);
        // With one mod installed, the first toggle line is Hooks's switch; the first click turns
        // it on.
        Run($"click {Lines("button.toggle")[0]}");
        Assert.True(ModManager.IsEnabled("hooks"));
        Assert.Contains("SwitchControl on \"On\"", tree);
        Run($"click {Lines("button.toggle")[0]}");
        Assert.False(ModManager.IsEnabled("hooks"));
        Assert.Contains("ModEntry.entry.off", tree);
    }

    [Fact]
    public void ADependencyOfAModTurnedOnStaysOnWithItsNote()
    {
        Install(Hooks, Faster);
        // The first toggle is Faster Text's, since its row comes first; turning it on locks on
        // Hooks, which it depends on.
        Run($"click {Lines("button.toggle")[0]}", "click Text Hooks");
        Assert.Contains("button.toggle [disabled]", tree);
        Assert.Contains("SwitchControl on \"On\"", tree);
        Assert.Contains("label.note \"Another mod needs this one, so it stays on.\"", tree);
    }

    [Fact]
    public void DraggingAModDownAndUpReordersTheList()
    {
        Install(Zip("a.zip", new { id = "a" }), Zip("b.zip", new { id = "b" }), Zip("c.zip", new { id = "c" }));
        // Down into the gap between b and c, then c up into the gap at the top.
        Run($"drag a {Lines("div.spacer")[2]}");
        // Dropping `a` into the third spacer moves it below `b`.
        Assert.Equal(["b", "a", "c"], ModManager.Mods.Select(mod => mod.Manifest.Id));
        // The first spacer is the gap above the top row.
        Run($"drag c {Lines("div.spacer")[0]}");
        Assert.Equal(["c", "b", "a"], ModManager.Mods.Select(mod => mod.Manifest.Id));
    }

    [Fact]
    public void OptionChangesAreKeptAndBackAtTheNextStart()
    {
        Install(Faster);
        // Fast is index 0, against a default of 1; Volume is a percent option, so 80 prints as
        // `80%`.
        Run("click Options", "click Fast", "focus Volume", "type 80");
        Run($"focus {Lines("TextEntry")[0]}", "type Hi");
        // The new host and launcher share only the data folder, so the three values must have been
        // saved to disk.
        var (next, _) = Start();
        foreach (var command in new[] { "click Settings", "click Mods", "click Options" })
            next.Execute(command);
        Assert.Contains("button.choice [active] \"Fast\"", next.Print());
        Assert.Contains("label.value \"80%\"", next.Print());
        Assert.Contains("TextEntry.field [Hi]", next.Print());
    }

    [Fact]
    public void RefreshFindsModsAddedAndRemovedByHand()
    {
        Run("click Settings", "click Mods");
        // This copy bypasses Install Mods, so the page lists the mod only after Refresh.
        File.Copy(Hooks, Path.Combine(DataFolder.Mods, "hooks.zip"));
        Assert.Contains("\"Text Hooks\"", Run("click Refresh"));
        File.Delete(Path.Combine(DataFolder.Mods, "hooks.zip"));
        Assert.Contains("\"No mods yet!\"", Run("click Refresh"));
    }

    [Fact]
    public void OpenModsFolderHandsTheFolderToTheDesktop()
    {
        // On Linux the desktop's opener is xdg-open; here a script that notes what it was asked to open.
        if (!OperatingSystem.IsLinux())
            return;
        var opened = Path.Combine(data, "opened");
        var opener = Path.Combine(Directory.CreateDirectory(Path.Combine(data, "bin")).FullName, "xdg-open");
        // The script writes to a `.part` file and renames it, so the polling below never reads a
        // half-written file.
        File.WriteAllText(opener, $"#!/bin/sh\necho \"$1\" > {opened}.part && mv {opened}.part {opened}\n");
        File.SetUnixFileMode(opener, UnixFileMode.UserRead | UnixFileMode.UserExecute);
        var path = Environment.GetEnvironmentVariable("PATH");
        // PATH is set through SDL rather than `Environment`, because on Unix .NET keeps its own
        // copy of the environment. The script's folder goes first, so this opener is found before
        // any other.
        SDL3.SDL_setenv_unsafe("PATH", Path.GetDirectoryName(opener) + ":" + path, 1);
        try
        {
            Run("click Settings", "click Mods", "click Open Mods Folder");
            // The opener runs apart from the click, so the test polls for up to ten seconds.
            Assert.True(SpinWait.SpinUntil(() => File.Exists(opened), 10000));
        }
        finally
        {
            // Restored in `finally`, so a failed wait does not leave later tests with the altered
            // PATH.
            SDL3.SDL_setenv_unsafe("PATH", path, 1);
        }
        // The folder arrives as a `file:` URI, not as a plain path.
        Assert.Equal(new Uri(DataFolder.Mods).AbsoluteUri, File.ReadAllText(opened).Trim());
    }

    [Fact]
    public void InstallRefreshAndReorderAreRefusedWhileAGameRuns()
    {
        Install(Zip("a.zip", new { id = "a" }), Zip("b.zip", new { id = "b" }));
        // Any non-null object counts as a running game here; `Dispose` clears it.
        Recomp.CurrentGame = new object();
        // Leaving and re-entering the tab makes it print again with the game running.
        Run("click General", "click Mods");
        Assert.Contains("button.action [disabled] \"Install Mods\"", tree);
        Assert.Contains("button.action [disabled] \"Refresh\"", tree);
        // `[^1]` is the last spacer, below `b`; both the drag and the drop must be ignored.
        Run($"drag a {Lines("div.spacer")[^1]}", "drop " + Hooks);
        Assert.Equal(["a", "b"], ModManager.Mods.Select(mod => mod.Manifest.Id));
        Assert.Equal(["a.zip", "b.zip"], Installed);
    }

    [Fact]
    public void AModOfAnInstalledIdIsKeptOrReplacedAsTheUserAnswers()
    {
        Install(Faster);
        // Same id as the installed mod but a different file name, which is what raises the
        // question.
        var newer = Zip("faster2.zip", new { id = "faster", version = "1.3.0" });
        Assert.Contains("label.title \"Replace Faster Text?\"", Run("click Install Mods", "choose " + newer));
        Assert.Contains("\"Version 1.2.0\"", Run("click Keep"));
        Assert.Equal(["faster.zip"], Installed);
        Run("click Install Mods", "choose " + newer, "click Replace");
        Assert.Contains("\"Version 1.3.0\"", tree);
        // Replace removes the old file, so only the new one remains.
        Assert.Equal(["faster2.zip"], Installed);
    }

    [Fact]
    public void AFileThatIsNotAModIsRefusedWithAPromptAndTheRestInstalled()
    {
        var notes = Path.Combine(data, "notes.txt");
        File.WriteAllText(notes, "not a mod");
        Install(notes, Hooks);
        Assert.Contains("label.message \"notes.txt is not a mod.", tree);
        // While the refusal prompt shows, nothing has been installed yet, not even the valid
        // `Hooks`.
        Assert.Empty(Installed);
        // The prompt's button is the last `button.action` line; answering it lets the remaining
        // file install.
        Run($"click {Lines("button.action")[^1]}");
        Assert.DoesNotContain("Prompt", tree);
        Assert.Equal(["hooks.zip"], Installed);
    }
}
