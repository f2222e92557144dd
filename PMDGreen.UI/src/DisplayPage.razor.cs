using Socotra;

namespace PMDGreen.UI;

[ClassFileLocation("UI/DisplayPage.razor")]
public partial class DisplayPage : SettingsPage
{
    // Labels for the Screen Mode dropdown, one per WindowMode value.
    private static readonly string[] ScreenModes = { "Window", "Borderless", "Full Screen" };

    // Choices for settings that only need an on or off.
    private static readonly string[] OnOff = { "On", "Off" };

    // Adds an Auto choice for the settings that can be decided automatically.
    private static readonly string[] AutoOnOff = { "Auto", "On", "Off" };
}
