/*
 * Start screen panel with a menu of three buttons. The first button plays when HasROM is true and
 * asks for a ROM otherwise, followed by Settings and Quit. A ConfigMenu overlay is shown while
 * _settingsRequest is set. Clicking Settings or dropping files creates that request, and closing
 * the overlay clears it and queues focus back to the Settings button. Focus is applied from Tick:
 * Focus is called on _pendingFocus every tick until that panel reports focus, and then the field
 * is cleared.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;
using Input = Socotra.Input;

namespace PMDGreen.UI;

[ClassFileLocation("UI/Launcher.razor")]
public class Launcher : Panel
{
    [Parameter]
    public bool HasROM { get; set; }

    [Parameter]
    public Settings? Settings { get; set; }

    [Parameter]
    public Func<bool>? StartGame { get; set; }

    [Parameter]
    public Action? SelectROM { get; set; }

    [Parameter]
    public Action? SettingsChanged { get; set; }

    [Parameter]
    public Action? Exit { get; set; }

    /// <summary>
    /// This is only forwarded to ConfigMenu. It takes a callback that receives the list of chosen
    /// paths.
    /// </summary>
    [Parameter]
    public Action<Action<IReadOnlyList<string>>>? ChooseFiles { get; set; }

    [Parameter]
    public string Version { get; set; } = "";

    /// <summary>
    /// While this is non-null, the overlay is rendered and the menu is disabled. It holds the tab
    /// to open and any dropped file list.
    /// </summary>
    private SettingsRequest? _settingsRequest;
    /// <summary>
    /// The reference captures set _firstButton and _settingsButton during rendering. _pendingFocus
    /// is the panel that Tick keeps focusing.
    /// </summary>
    private Panel? _firstButton, _settingsButton, _pendingFocus;

    private sealed record SettingsRequest(ConfigTab Tab, IReadOnlyList<string>? Dropped);

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "root", null);
        builder.AddMarkupContent(1, "<div class=\"art\"></div>\r\n    <div class=\"shade\"></div>\r\n    <div class=\"corner\"></div>\r\n    <div class=\"glow\"></div>\r\n    <div class=\"logo\"></div>\r\n    ");

        builder.OpenElement(2, "div", null);
        builder.AddAttribute(3, "class", "menu");
        builder.AddAttribute(4, "disabled", _settingsRequest is not null);

        if (HasROM)
        {
            builder.OpenElement(5, "button", null);
            builder.AddAttribute(6, "class", "item");
            // Both first-button branches capture into _firstButton, so the initial focus works whether
            // or not a ROM is present.
            builder.AddReferenceCapture<Panel>(7, _firstButton, panel => _firstButton = panel);
            builder.AddAttribute(8, "onclick", new Action(Start));
            builder.AddAttribute(9, "autofocus", true);
            builder.AddMarkupContent(10, "<div class=\"marker\"></div>\r\n                ");
            builder.AddMarkupContent(11, "<label>Play</label>");
            builder.CloseElement();
        }
        else
        {
            builder.OpenElement(12, "button", null);
            builder.AddAttribute(13, "class", "item");
            builder.AddReferenceCapture<Panel>(14, _firstButton, panel => _firstButton = panel);
            builder.AddAttribute(15, "onclick", new Action(() => SelectROM?.Invoke()));
            builder.AddAttribute(16, "autofocus", true);
            builder.AddMarkupContent(17, "<div class=\"marker\"></div>\r\n                ");
            builder.AddMarkupContent(18, "<label>Choose a ROM</label>");
            builder.CloseElement();
        }

        builder.OpenElement(19, "button", null);
        builder.AddAttribute(20, "class", "item");
        builder.AddReferenceCapture<Panel>(21, _settingsButton, panel => _settingsButton = panel);
        builder.AddAttribute(22, "onclick", new Action(() => OpenSettings(ConfigTab.General, null)));
        builder.AddMarkupContent(23, "<div class=\"marker\"></div>\r\n            ");
        builder.AddMarkupContent(24, "<label>Settings</label>");
        builder.CloseElement();

        builder.AddMarkupContent(25, "\r\n        ");

        builder.OpenElement(26, "button", null);
        builder.AddAttribute(27, "class", "item");
        builder.AddAttribute(28, "onclick", new Action(() => Exit?.Invoke()));
        builder.AddMarkupContent(29, "<div class=\"marker\"></div>\r\n            ");
        builder.AddMarkupContent(30, "<label>Quit</label>");
        builder.CloseElement();

        builder.AddMarkupContent(31, "\r\n        ");

        builder.OpenElement(32, "label", null);
        builder.AddAttribute(33, "class", "version");
        builder.AddContent(34, "Version ");
        builder.AddContent(35, Version);
        builder.CloseElement();

        builder.CloseElement();

        if (_settingsRequest is { } request)
        {
            builder.OpenElement<ConfigMenu>(36, null);

            // Each value is copied to a local before its lambda so the setter captures what was
            // read in this render, not the field.
            var settings = Settings;
            builder.AddAttribute<ConfigMenu>(37, settings, menu => menu.Settings = settings);

            var tab = request.Tab;
            builder.AddAttribute<ConfigMenu>(38, tab, menu => menu.StartTab = tab);

            var dropped = request.Dropped;
            builder.AddAttribute<ConfigMenu>(39, dropped, menu => menu.Dropped = dropped);

            var changed = SettingsChanged;
            builder.AddAttribute<ConfigMenu>(40, changed, menu => menu.Changed = changed);

            var closed = new Action(CloseSettings);
            builder.AddAttribute<ConfigMenu>(41, closed, menu => menu.Closed = closed);

            var exit = Exit;
            builder.AddAttribute<ConfigMenu>(42, exit, menu => menu.Quit = exit);

            var chooseFiles = ChooseFiles;
            builder.AddAttribute<ConfigMenu>(43, chooseFiles, menu => menu.ChooseFiles = chooseFiles);

            builder.CloseElement();
        }

        builder.CloseElement();
    }

    protected override int BuildHash()
    {
        // _settingsRequest is a record, so opening settings again with the same tab and the same file
        // list object leaves the hash unchanged. Settings and the callbacks are not hashed.
        return HashCode.Combine(HasROM, Version, _settingsRequest);
    }

    /// <summary>
    /// Focus is only queued here, and only after the first render, when the capture has had a
    /// chance to set _firstButton. Tick does the actual focusing.
    /// </summary>
    protected override void OnAfterTreeRender(bool firstTime)
    {
        if (firstTime)
        {
            _pendingFocus = _firstButton;
        }
    }

    public override void Tick()
    {
        base.Tick();

        // Once the target holds focus, stop calling Focus. Until then the call repeats every tick,
        // and a null target does nothing.
        if (_pendingFocus?.HasFocus == true)
        {
            _pendingFocus = null;
        }

        _pendingFocus?.Focus();
    }

    private void Start()
    {
        // If StartGame is null or returns false, the launcher stays in place. It is deleted only
        // on a true result.
        if (StartGame?.Invoke() == true)
        {
            Delete(false);
        }
    }

    private void OpenSettings(ConfigTab tab, IReadOnlyList<string>? dropped)
    {
        _settingsRequest = new(tab, dropped);
    }

    private void CloseSettings()
    {
        _settingsRequest = null;
        // After the overlay closes, focus returns to the Settings button through the same Tick
        // retry.
        _pendingFocus = _settingsButton;
    }

    protected override void OnDrop(PanelEvent e)
    {
        // The list pattern needs at least one file, and drops are ignored while settings are
        // already open. Copy is set for any qualifying event, but settings open only when IsDrop
        // is true.
        if (e is DropEvent {Files: [_, ..]} drop && _settingsRequest is null)
        {
            drop.Action = DropAction.Copy;

            if (drop.IsDrop)
            {
                // For example, dropping two files opens ConfigMenu on the Mods tab with Dropped
                // holding both paths.
                OpenSettings(ConfigTab.Mods, drop.Files);
            }
        }
    }
}
