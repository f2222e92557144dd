using AGBModern;

namespace PMDGreen.UI;

/// <summary>
/// The player's settings, kept as JSON in the data folder. A new Settings holds the defaults.
/// </summary>
public sealed class Settings
{
    /// <summary>The keys bound to each console button, two slots a button.</summary>
    public Dictionary<Buttons, string[]> Keyboard { get; set; } = new()
    {
        [Buttons.Up] = ["Up"],
        [Buttons.Down] = ["Down"],
        [Buttons.Left] = ["Left"],
        [Buttons.Right] = ["Right"],
        [Buttons.A] = ["X"],
        [Buttons.B] = ["Z"],
        [Buttons.L] = ["A"],
        [Buttons.R] = ["S"],
        [Buttons.Start] = ["Return"],
        [Buttons.Select] = ["Backspace"],
    };

    /// <summary>The controller buttons bound to each console button.</summary>
    public Dictionary<Buttons, string[]> Controller { get; set; } = new()
    {
        [Buttons.Up] = ["DpadUp"],
        [Buttons.Down] = ["DpadDown"],
        [Buttons.Left] = ["DpadLeft"],
        [Buttons.Right] = ["DpadRight"],
        [Buttons.A] = ["A"],
        [Buttons.B] = ["B"],
        [Buttons.L] = ["LB"],
        [Buttons.R] = ["RB"],
        [Buttons.Start] = ["Start"],
        [Buttons.Select] = ["Back"],
    };

    /// <summary>The controller buttons that open and close the menu and accept in it.</summary>
    public Dictionary<MenuInput, string[]> ControllerMenu { get; set; } = new()
    {
        [MenuInput.Toggle] = ["Guide"],
        [MenuInput.Accept] = ["A"],
    };

    public WindowMode WindowMode { get; set; } = WindowMode.Window;
    public bool Widescreen { get; set; }
    public bool IntegerScaling { get; set; }
    /// <summary>Null is Auto: on when the screen is faster than 60 Hz.</summary>
    public bool? InterpolateMotion { get; set; }
    /// <summary>In percent of the stick's travel.</summary>
    public int StickDeadzone { get; set; } = 20;
    public bool BackgroundInput { get; set; }
    /// <summary>In percent.</summary>
    public int Volume { get; set; } = 100;
    public int MusicVolume { get; set; } = 100;
}

/// <summary>How the game's window fits on the screen, in the Display page's order.</summary>
public enum WindowMode { Window, Borderless, FullScreen }

/// <summary>The menu's own controller inputs.</summary>
public enum MenuInput { Toggle, Accept }
