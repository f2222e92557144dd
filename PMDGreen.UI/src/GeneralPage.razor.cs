using Socotra;

namespace PMDGreen.UI;

[ClassFileLocation("UI/GeneralPage.razor")]
public partial class GeneralPage : SettingsPage
{
    // Choices for the yes/no setting.
    private static readonly string[] OnOff = { "On", "Off" };
}
