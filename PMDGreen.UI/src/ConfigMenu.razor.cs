/*
 * Renders a settings modal with a row of tab buttons, quit and close icons, the page for the
 * current tab, a strip of input hints, and a confirmation prompt when one is pending. The current
 * tab is the clicked one, falling back to StartTab. Mod files reach InstallMods either from
 * Dropped on the first render, from a drag-and-drop, or from the Mods page through ChooseFiles.
 * InstallMods switches to the Mods tab and hands Ask to ModInstaller, so its prompts show here.
 * Ask records where focus was, and Tick hands it back once the prompt is gone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LibRecomp;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;

namespace PMDGreen.UI;

public class ConfigMenu : Panel
{
    /// <summary>
    /// The order of this array is the order in which the tab buttons are rendered.
    /// </summary>
    private static readonly (ConfigTab Tab, string Label)[] Tabs =
    [
        (ConfigTab.General,  "General"),
        (ConfigTab.Controls, "Controls"),
        (ConfigTab.Display,  "Display"),
        (ConfigTab.Sound,    "Sound"),
        (ConfigTab.Mods,     "Mods"),
    ];

    /// <summary>
    /// Stays null until a tab is clicked or mods are installed, so StartTab decides the tab until
    /// then.
    /// </summary>
    private ConfigTab? _chosen;
    /// <summary>
    /// While set, the modal is marked disabled, a Prompt is rendered, and Tick skips restoring
    /// focus.
    /// </summary>
    private PromptRequest? _prompt;
    /// <summary>
    /// Set only by the first of a chain of prompts, because Ask uses ??=, and cleared by Tick once
    /// that panel has focus again.
    /// </summary>
    private Panel? _returnFocus;

    [Parameter] public Settings Settings { get; set; }
    [Parameter] public ConfigTab StartTab { get; set; }
    [Parameter] public IReadOnlyList<string>? Dropped { get; set; }
    [Parameter] public Action? Changed { get; set; }
    [Parameter] public Action? Closed { get; set; }
    [Parameter] public Action? Quit { get; set; }
    /// <summary>
    /// Receives a callback for the chosen files; the Mods page passes InstallMods here, so picked
    /// files follow the same path as dropped ones.
    /// </summary>
    [Parameter] public Action<Action<IReadOnlyList<string>>>? ChooseFiles { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "root", null);
        RazorExtensions.AddAttribute(builder, 1, "tabindex", "-1");

        builder.OpenElement(2, "div", null);
        RazorExtensions.AddAttribute(builder, 3, "class", "modal");
        // Set while a prompt is showing, so the tabs and page behind it are marked disabled.
        RazorExtensions.AddAttribute(builder, 4, "disabled", _prompt != null);

        builder.OpenElement(5, "div", null);
        RazorExtensions.AddAttribute(builder, 6, "class", "tabs");
        // The deconstructed loop variables are fresh each iteration, so each click lambda captures
        // its own tab. Only the active tab gets autofocus.
        foreach ((ConfigTab tab, string label) in Tabs)
        {
            builder.OpenElement(7, "button", null);
            RazorExtensions.AddAttribute(builder, 8, "class", "tab");
            RazorExtensions.AddAttribute(builder, 9, "Active", tab == Tab);
            RazorExtensions.AddAttribute(builder, 10, "onclick", new Action(() => _chosen = tab));
            RazorExtensions.AddAttribute(builder, 11, "autofocus", tab == Tab ? "" : null);
            builder.OpenElement(12, "label", null);
            builder.AddContent<string>(13, label);
            builder.CloseElement();
            builder.AddMarkupContent(14, "\r\n                    <div class=\"indicator\"></div>");
            builder.CloseElement();
        }

        builder.OpenElement(15, "div", null);
        RazorExtensions.AddAttribute(builder, 16, "class", "icons");
        builder.OpenElement(17, "button", null);
        RazorExtensions.AddAttribute(builder, 18, "class", "icon");
        RazorExtensions.AddAttribute(builder, 19, "onclick", new Action(AskToQuit));
        builder.AddMarkupContent(20, "<i>logout</i>");
        builder.CloseElement();
        builder.AddMarkupContent(21, "\r\n                ");
        builder.OpenElement(22, "button", null);
        RazorExtensions.AddAttribute(builder, 23, "class", "icon");
        RazorExtensions.AddAttribute(builder, 24, "onclick", new Action(() => Closed?.Invoke()));
        builder.AddMarkupContent(25, "<i>close</i>");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Copied into locals so the attribute lambdas below capture the values read at this
        // render.
        Settings settings = Settings;
        Action? changed = Changed;
        // Exactly one page is rendered. The Mods page gets no Settings or Changed, only an install
        // action.
        switch (Tab)
        {
            case ConfigTab.General:
                builder.OpenElement<GeneralPage>(26, null);
                RazorExtensions.AddAttribute<GeneralPage>(builder, 27, settings, page => page.Settings = settings);
                RazorExtensions.AddAttribute<GeneralPage>(builder, 28, changed, page => page.Changed = changed);
                builder.CloseElement();
                break;
            case ConfigTab.Controls:
                builder.OpenElement<ControlsPage>(29, null);
                RazorExtensions.AddAttribute<ControlsPage>(builder, 30, settings, page => page.Settings = settings);
                RazorExtensions.AddAttribute<ControlsPage>(builder, 31, changed, page => page.Changed = changed);
                builder.CloseElement();
                break;
            case ConfigTab.Display:
                builder.OpenElement<DisplayPage>(32, null);
                RazorExtensions.AddAttribute<DisplayPage>(builder, 33, settings, page => page.Settings = settings);
                RazorExtensions.AddAttribute<DisplayPage>(builder, 34, changed, page => page.Changed = changed);
                builder.CloseElement();
                break;
            case ConfigTab.Sound:
                builder.OpenElement<SoundPage>(35, null);
                RazorExtensions.AddAttribute<SoundPage>(builder, 36, settings, page => page.Settings = settings);
                RazorExtensions.AddAttribute<SoundPage>(builder, 37, changed, page => page.Changed = changed);
                builder.CloseElement();
                break;
            case ConfigTab.Mods:
                builder.OpenElement<ModsPage>(38, null);
                // Does nothing when ChooseFiles is null. Otherwise it asks for files and routes
                // them to InstallMods.
                Action install = () => ChooseFiles?.Invoke(InstallMods);
                RazorExtensions.AddAttribute<ModsPage>(builder, 39, install, page => page.InstallFromFile = install);
                builder.CloseElement();
                break;
        }
        builder.CloseElement();

        builder.AddMarkupContent(40, "\r\n    ");
        builder.OpenElement(41, "div", null);
        RazorExtensions.AddAttribute(builder, 42, "class", "prompts");

        builder.OpenElement(43, "div", null);
        RazorExtensions.AddAttribute(builder, 44, "class", "prompt");
        // On a controller, one move glyph is shown. On a keyboard, Up sits above a row of Left,
        // Down and Right, followed by the Tab glyph.
        if (Input.UsingController)
        {
            AddImage(builder, 45, "glyph", Input.GetMoveGlyph(InputGlyphSize.Medium, false));
        }
        else
        {
            builder.OpenElement(48, "div", null);
            RazorExtensions.AddAttribute(builder, 49, "class", "arrows");
            AddImage(builder, 50, "key", Input.Keyboard.GetGlyph("Up", InputGlyphSize.Medium, false));
            builder.AddMarkupContent(53, "\r\n                    ");
            builder.OpenElement(54, "div", null);
            RazorExtensions.AddAttribute(builder, 55, "class", "row");
            AddImage(builder, 56, "key", Input.Keyboard.GetGlyph("Left", InputGlyphSize.Medium, false));
            builder.AddMarkupContent(59, "\r\n                        ");
            AddImage(builder, 60, "key", Input.Keyboard.GetGlyph("Down", InputGlyphSize.Medium, false));
            builder.AddMarkupContent(63, "\r\n                        ");
            AddImage(builder, 64, "key", Input.Keyboard.GetGlyph("Right", InputGlyphSize.Medium, false));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(67, "\r\n                ");
            AddImage(builder, 68, "glyph", Input.Keyboard.GetGlyph("Tab", InputGlyphSize.Medium, false));
        }
        builder.AddMarkupContent(71, "<label>Move</label>");
        builder.CloseElement();

        builder.AddMarkupContent(72, "\r\n        ");
        builder.OpenElement(73, "div", null);
        RazorExtensions.AddAttribute(builder, 74, "class", "prompt");
        // On a controller an action can have several bound buttons, and each gets its own image.
        // With none bound, only the label appears.
        foreach (Texture glyph in Glyphs(MenuInput.Accept, "Return"))
            AddImage(builder, 75, "glyph", glyph);
        builder.AddMarkupContent(78, "<label>OK</label>");
        builder.CloseElement();

        builder.AddMarkupContent(79, "\r\n        ");
        builder.OpenElement(80, "div", null);
        RazorExtensions.AddAttribute(builder, 81, "class", "prompt");
        foreach (Texture glyph in Glyphs(MenuInput.Toggle, "Escape"))
            AddImage(builder, 82, "glyph", glyph);
        builder.AddMarkupContent(85, "<label>Back</label>");
        builder.CloseElement();
        builder.CloseElement();

        // The request is copied into a local so the close lambda targets this exact prompt.
        // ClosePrompt then ignores it if this prompt has since been replaced.
        if (_prompt is { } prompt)
        {
            builder.OpenElement<Prompt>(86, null);
            RazorExtensions.AddAttribute<Prompt>(builder, 87, prompt, p => p.Request = prompt);
            Action close = () => ClosePrompt(prompt);
            RazorExtensions.AddAttribute<Prompt>(builder, 88, close, p => p.Closed = close);
            builder.CloseElement();
        }

        builder.CloseElement();
    }

    /// <summary>
    /// Uses three sequence numbers, sequence through sequence + 2, so callers leave that gap. For
    /// example, 50 uses 50 to 52 and the next markup is 53.
    /// </summary>
    private static void AddImage(RenderTreeBuilder builder, int sequence, string cssClass, Texture texture)
    {
        builder.OpenElement<Image>(sequence, null);
        RazorExtensions.AddAttribute(builder, sequence + 1, "class", cssClass);
        RazorExtensions.AddAttribute<Image>(builder, sequence + 2, texture, image => image.Texture = texture);
        builder.CloseElement();
    }

    /// <summary>
    /// Only the tab, the prompt reference and the input device go into the hash. Changes to
    /// Settings or other parameters don't change it.
    /// </summary>
    protected override int BuildHash() => HashCode.Combine(Tab, _prompt, Input.UsingController);

    private ConfigTab Tab => _chosen ?? StartTab;

    /// <summary>
    /// Dropped is handled only on the first render. When it is null or empty, nothing happens.
    /// </summary>
    protected override void OnAfterTreeRender(bool firstTime)
    {
        if (firstTime && Dropped is { Count: > 0 } files)
        {
            // Install the mods that were handed over when the menu was opened.
            InstallMods(files);
        }
    }

    /// <summary>
    /// Once no prompt is showing, hands focus back to the control that had it before
    /// the prompt was opened.
    /// </summary>
    public override void Tick()
    {
        base.Tick();
        if (_prompt != null)
            return;

        // Once the saved panel has focus, it is forgotten. Until then, Focus is retried on every
        // tick.
        if (_returnFocus?.HasFocus == true)
            _returnFocus = null;

        _returnFocus?.Focus();
    }

    /// <summary>
    /// Escape closes the whole menu and doesn't dismiss a showing prompt first.
    /// </summary>
    protected override void OnEscape(PanelEvent e) => Closed?.Invoke();

    /// <summary>
    /// The glyphs to show for an action: the given key on a keyboard, or each button
    /// bound to the action on a controller.
    /// </summary>
    private IEnumerable<Texture> Glyphs(MenuInput input, string key)
    {
        // A keyboard gets one glyph for the named key. A controller gets one glyph per button
        // bound to the action in Settings.ControllerMenu, and none if the action has no entry.
        if (!Input.UsingController)
            return [Input.Keyboard.GetGlyph(key, InputGlyphSize.Medium, false)];
        return Settings.ControllerMenu.GetValueOrDefault(input, [])
            .Select(button => Input.Gamepad.GetGlyph(button, InputGlyphSize.Medium, false));
    }

    /// <summary>
    /// Shows a prompt in place of any that is already showing, which is canceled, and
    /// remembers where focus was so that it can be handed back afterwards.
    /// </summary>
    private void Ask(PromptRequest request)
    {
        PromptRequest? old = _prompt;
        // With ??=, a replaced prompt keeps the focus saved by the first one. If A was focused
        // before prompt 1, focus still returns to A after prompt 2 replaces it.
        _returnFocus ??= FindRootPanel()?.Focused;
        _prompt = request;
        // The old prompt is canceled after the new one is stored, so its cancel callback already
        // sees the new prompt in _prompt.
        old?.Canceled?.Invoke();
    }

    /// <summary>
    /// Forgets the prompt, unless it has already been replaced by another one.
    /// </summary>
    private void ClosePrompt(PromptRequest request)
    {
        // Compares references. If prompt A is replaced by B and A's close then fires, _prompt is
        // B, so B stays.
        if (_prompt == request)
            _prompt = null;
    }

    /// <summary>
    /// Quit is read when the prompt is built, so confirming invokes whatever Quit was at that
    /// moment, or nothing if it was null.
    /// </summary>
    private void AskToQuit() => Ask(new PromptRequest(
        "Are you sure you want to quit?",
        "Any progress since your last save will be lost.")
    {
        ConfirmText = "Quit",
        CancelText = "Cancel",
        ConfirmStyle = PromptButton.Danger,
        Confirmed = Quit,
    });

    protected override void OnDrop(PanelEvent e)
    {
        // Ignores events that aren't drops or that carry no files.
        if (e is not DropEvent { Files: { Count: > 0 } files } drop)
            return;
        // Returns without stopping propagation, so the event stays available to other handlers.
        if (Recomp.CurrentGame != null)
            return;

        // Mods can only be installed while no game is running.
        e.StopPropagation();
        // Move is set both while the files hover and on the actual drop. Installing happens only
        // when IsDrop is true.
        drop.Action = DropAction.Move;
        if (!drop.IsDrop)
            return;

        InstallMods(files);
    }

    /// <summary>
    /// Installs the given files as mods, switching to the Mods tab first.
    /// </summary>
    private void InstallMods(IReadOnlyList<string> files)
    {
        // The tab is switched before installing, and Ask is passed so the installer's prompts go
        // through the same replace-and-restore-focus path.
        _chosen = ConfigTab.Mods;
        ModInstaller.Install(files, Ask);
    }
}
