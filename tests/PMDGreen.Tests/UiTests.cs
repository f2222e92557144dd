/*
 * Drives the launcher and settings pages through text-host commands and checks the printout and
 * the saved settings. `Program.LoadSettings` reads the settings back from disk, and `Start` begins
 * a new session on the same data folder to check what persists. `At` finds the row a control sits
 * in, for controls like "On", "Off" or binding buttons whose text repeats. The last two tests give
 * a lone `ConfigRange` or `Prompt` a host of its own.
 */
using AGBModern;
using PMDGreen.UI;
using Socotra;

namespace PMDGreen.Tests;

// The launcher and the settings screens, from the program's start on the text host.
[Collection("Runtime")]
public sealed class UiTests : ProgramOnHost
{
    // The number of the line holding the last of the texts, each looked for after the one before.
    int At(params string[] texts)
    {
        var lines = tree.Split('\n');
        var line = -1;
        foreach (var text in texts)
            line = Array.FindIndex(lines, line + 1, l => l.Contains(text));
        // Made 1-based to match the line numbers the host's commands take; if the last text is
        // missing, the result is 0.
        return line + 1;
    }

    [Fact]
    public void ChoosingARomCopiesItIntoTheDataFolderAndOffersPlay()
    {
        var rom = Path.Combine(data, "game.gba");
        File.WriteAllBytes(rom, [1, 2, 3]);
        Assert.Contains("label \"Play\"", Run("click Choose a ROM", "choose " + rom));
        Assert.Equal([1, 2, 3], File.ReadAllBytes(DataFolder.Rom));
        Assert.Contains($"label.version \"Version {typeof(Program).Assembly.GetName().Version}\"", tree);
        // A new start finds the copied ROM and offers Play without choosing again.
        Assert.Contains("label \"Play\"", Start().Item1.Print());
    }

    [Fact]
    public void QuitEndsTheProgram()
    {
        Run("click Quit");
        Assert.False(host.Running);
    }

    [Fact]
    public void EscapeClosesTheSettingsAndFocusGoesBackToTheSettingsButton()
    {
        Assert.Contains("ConfigMenu", Run("click Settings"));
        Assert.DoesNotContain("ConfigMenu", Run("keys escape"));
        // The label's 1-based number minus 3 indexes the line two above it, where the launcher's
        // Settings item button prints.
        Assert.Contains("button.item [focused]", tree.Split('\n')[At("label \"Settings\"") - 3]);
    }

    [Fact]
    public void AControllersAcceptClicksTheFocusedPanelAndToggleMenuClosesTheSettings()
    {
        Assert.Contains("SoundPage", Run("click Settings", "focus Sound", "pad a"));
        // The binding is changed on the live settings object and takes effect on the next press,
        // with no restart.
        launcher.Settings.ControllerMenu[MenuInput.Accept] = ["X"];
        Assert.Contains("DisplayPage", Run("focus Display", "pad x"));
        // Guide is the default Toggle Menu input, as the reset in
        // OnTheControllerAButtonIsBoundAndAMenuInputReset shows.
        Assert.DoesNotContain("ConfigMenu", Run("pad guide"));
    }

    [Fact]
    public void GeneralPageChangesAreSavedAndBackAtTheNextStart()
    {
        Run("click Settings", "focus Stick Dead Zone", "keys right");
        Run($"click {At("Background Input", "\"On\"")}");
        // Both values are already on disk right after the clicks.
        Assert.Equal((21, true), (Program.LoadSettings().StickDeadzone, Program.LoadSettings().BackgroundInput));
        var (next, _) = Start();
        next.Execute("click Settings");
        Assert.Contains("label.value \"21%\"", next.Print());
        Assert.Contains("button.choice [active] \"On\"", next.Print());
    }

    [Fact]
    public void DisplayPageSetsEachOption()
    {
        Run("click Settings", "click Display", "click Full Screen");
        // The Full Screen text is unique; the On/Off choices repeat in every row, so they are
        // clicked by line number.
        Run($"click {At("Widescreen", "\"On\"")}");
        Run($"click {At("Pixel-Perfect Scaling", "\"On\"")}");
        Run($"click {At("Smooth Motion", "\"Off\"")}");
        var settings = Program.LoadSettings();
        Assert.Equal((WindowMode.FullScreen, true, true, false),
            (settings.WindowMode, settings.Widescreen, settings.IntegerScaling, settings.InterpolateMotion));
    }

    [Fact]
    public void SoundPageSetsBothVolumes()
    {
        Run("click Settings", "click Sound", "focus Volume", "keys left", "focus Music Volume", "type 40");
        Assert.Equal((99, 40), (Program.LoadSettings().Volume, Program.LoadSettings().MusicVolume));
    }

    [Fact]
    public void AnOptionIsDescribedOnHoverAndOnFocus()
    {
        Assert.Contains("label \"Lets the game read your controller", Run("click Settings", "hover Background Input"));
        // Any line of the printout can be hovered by its number.
        Assert.Contains("label [hovered]", Run("hover 55"));
        Assert.Contains("[hovered] \"How far you need to tilt the stick", Run("focus Stick Dead Zone"));
    }

    [Fact]
    public void ABoundKeyShowsInItsRowAndOnTheDiagram()
    {
        Run("click Settings", "click Controls");
        // This is the Up row's second binding slot; its first slot holds Up by default.
        Run($"click {At("label.name \"Up\"", "button.binding", "button.binding")}", "keys w");
        Assert.Equal(["Up", "W"], Program.LoadSettings().Keyboard[Buttons.Up]);
        Assert.Equal(2, tree.Split('\n').Count(l => l.Contains("Image.glyph key W")));
    }

    [Fact]
    public void ABindingReplacesItsSlotAndANameTheRowHoldsIsRefused()
    {
        Run("click Settings", "click Controls");
        Run($"click {At("label.name \"Up\"", "button.binding", "button.binding")}", "keys w");
        // Pressing W in the first slot is refused because the row already holds W, so the bindings
        // stay the same.
        Run($"click {At("label.name \"Up\"", "button.binding")}", "keys w");
        Assert.Equal(["Up", "W"], Program.LoadSettings().Keyboard[Buttons.Up]);
        // K replaces the first slot's Up and leaves the second slot's W.
        Run($"click {At("label.name \"Up\"", "button.binding")}", "keys k");
        Assert.Equal(["K", "W"], Program.LoadSettings().Keyboard[Buttons.Up]);
    }

    [Fact]
    public void ClearingARowAndResettingTheKeyboardToDefault()
    {
        Run("click Settings", "click Controls");
        Run($"click {At("label.name \"Up\"", "button.clear")}");
        Assert.Empty(Program.LoadSettings().Keyboard[Buttons.Up]);
        Run("click Reset to Default");
        // Resetting restores exactly the keyboard map of a new `Settings`.
        Assert.Equal(new Settings().Keyboard, Program.LoadSettings().Keyboard);
    }

    [Fact]
    public void OnTheControllerAButtonIsBoundAndAMenuInputReset()
    {
        Run("click Settings", "click Controls");
        Run($"click {At("button.device")}");
        Run($"click {At("label.name \"Toggle Menu\"", "button.binding")}", "pad x");
        Assert.Equal(["X"], Program.LoadSettings().ControllerMenu[MenuInput.Toggle]);
        Run($"click {At("label.name \"Toggle Menu\"", "button.clear")}");
        // Clearing a menu input restores its default, Guide, whereas clearing a keyboard row above
        // left it empty.
        Assert.Equal(["Guide"], Program.LoadSettings().ControllerMenu[MenuInput.Toggle]);
    }

    [Fact]
    public void TheQuitPromptClosesOnCancelAndEscapeAndQuitEndsTheProgram()
    {
        Assert.Contains("Are you sure you want to quit?", Run("click Settings", "click logout"));
        Assert.DoesNotContain("Prompt", Run("keys escape"));
        Assert.DoesNotContain("Prompt", Run("click logout", "click Cancel"));
        // After Cancel, focus returns to the icon button that opened the prompt.
        Assert.Contains("button.icon [focused]", tree);
        Run("click logout", "click Quit");
        Assert.False(host.Running);
    }

    [Fact]
    public void ARangeSnapsToItsStepBeforeClampingAndReportsOnlyChanges()
    {
        var changes = new List<double>();
        var range = new TextHost(TextReader.Null, TextWriter.Null);
        range.Show(new ConfigRange { Min = 0, Max = 10, Step = 4, Value = 5, Changed = changes.Add });
        range.Execute("focus 1");
        // Three presses from 5 with step 4 and max 10 give 8, then 10, then 10 again; the last is
        // not a change, so it is not reported.
        range.Execute("keys right right right");
        Assert.Equal([8, 10], changes);
    }

    [Fact]
    public void APromptReplacesTheOneShowing()
    {
        var file = Path.Combine(data, "notes.txt");
        File.WriteAllText(file, "not a mod");
        // A file that is not a mod is dropped while the quit prompt is open, so its refusal prompt
        // takes the quit prompt's place.
        Run("click Settings", "click logout", "drop " + file);
        Assert.DoesNotContain("Are you sure you want to quit?", tree);
        Assert.Contains("Prompt", tree);
    }

    [Fact]
    public void EscapeLeavesAPromptWithoutACancelButton()
    {
        var closed = 0;
        var alert = new TextHost(TextReader.Null, TextWriter.Null);
        alert.Show(new Prompt { Request = new("Saved", "Your settings are saved.") { ConfirmText = "OK", FocusConfirm = true }, Closed = () => closed++ });
        // The prompt has no cancel text, so Escape leaves it open and `Closed` is not called.
        alert.Execute("keys escape");
        Assert.Equal(0, closed);
        alert.Execute("keys enter");
        Assert.Equal(1, closed);
    }
}
