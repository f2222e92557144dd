using Microsoft.AspNetCore.Components;
using Socotra;

namespace PMDGreen.UI;

/// <summary>
/// The base of the settings pages: each option describes itself while hovered or focused, and each
/// change goes through Set, which reports it through Changed.
/// </summary>
public abstract class SettingsPage : Panel
{
    private int _revision;

    [Parameter] public Settings Settings { get; set; }
    [Parameter] public Action Changed { get; set; }

    /// <summary>The description of the option last hovered or focused; empty for none.</summary>
    protected string Description { get; private set; } = "";

    protected void Describe(string description) => Description = description;

    // The pointer left the options: clear the description once none of them is hovered.
    protected void LeaveOptions(PanelEvent e)
    {
        if (e.This is { HasHovered: false })
            Describe("");
    }

    protected void Set(Action change)
    {
        change();
        _revision++;
        Changed?.Invoke();
    }

    protected override int BuildHash() => HashCode.Combine(Description, _revision);
}
