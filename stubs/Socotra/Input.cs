// Stand-in for Socotra (not to be had): the keyboard and the controller, their glyphs, and listening for the next press.
namespace Socotra;

public enum InputGlyphSize { Small, Medium, Large }

public static class Input
{
    static (InputDevice Device, Action<string> Pressed)? listener;

    /// <summary>True when the last input came from a controller.</summary>
    public static bool UsingController { get; internal set; }

    public static InputDevice Keyboard { get; } = new("key",
        ["Up", "Down", "Left", "Right", "Return", "Escape", "Tab", "Space", "Backspace", "Delete", "Shift", "Ctrl", "Alt"]);

    public static InputDevice Gamepad { get; } = new("pad",
        ["A", "B", "X", "Y", "LB", "RB", "LT", "RT", "Back", "Start", "Guide", "LeftStick", "RightStick",
            "DpadUp", "DpadDown", "DpadLeft", "DpadRight"]);

    /// <summary>The glyph for moving: the left stick.</summary>
    public static Texture GetMoveGlyph(InputGlyphSize size, bool outline = false) => new("move");

    public static void StopListening() => listener = null;

    internal static void Listen(InputDevice device, Action<string> pressed) => listener = (device, pressed);

    internal static void Reset()
    {
        listener = null;
        UsingController = false;
    }

    /// <summary>
    /// A press from the host. A listener on its device takes it (once), with null for Escape on the keyboard,
    /// which cancels; the result tells whether it was taken.
    /// </summary>
    internal static bool Press(InputDevice device, string name)
    {
        UsingController = device == Gamepad;
        if (listener is not { } l || l.Device != device)
            return false;
        listener = null;
        l.Pressed(device == Keyboard && name == "Escape" ? null : name);
        return true;
    }
}

public sealed class InputDevice(string prefix, string[] named)
{
    /// <summary>The name as the device writes it: a known name in its case, a single letter in upper case.</summary>
    internal string Canonical(string name) =>
        named.FirstOrDefault(n => n.Equals(name, StringComparison.OrdinalIgnoreCase))
        ?? (this == Input.Keyboard && name.Equals("enter", StringComparison.OrdinalIgnoreCase) ? "Return" : null)
        ?? (name.Length == 1 ? name.ToUpperInvariant() : name);

    /// <summary>The glyph for a key or button, or null when there is none for the name.</summary>
    public Texture GetGlyph(string name, InputGlyphSize size, bool outline = false) =>
        named.Contains(name) || this == Input.Keyboard && name is [var c] && char.IsAsciiLetterOrDigit(c)
            ? new Texture($"{prefix} {name}")
            : null;

    /// <summary>Hands the next key or button pressed on this device to pressed.</summary>
    public void Listen(Action<string> pressed) => Input.Listen(this, pressed);
}
