/*
 * Shows a remapping page for game inputs on either the keyboard or the controller, with one row
 * per action, two binding slots per row, and a picture of the device that highlights the hovered
 * or focused button. Clicking a slot records that row and slot in `_listening`, and `Bind` later
 * writes the pressed name into that slot. Every edit writes straight into the `Settings`
 * dictionaries and then calls `Save`. `Save` bumps `_revision` and raises `Changed`. `BuildHash`
 * combines the page state, so a change to the device, listen, focus or revision alters the hash.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using AGBModern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;


namespace PMDGreen.UI;

[ClassFileLocation("UI/ControlsPage.razor")]
public partial class ControlsPage : Panel
{
    /// <summary>
    /// Its `Keyboard`, `Controller` and `ControllerMenu` dictionaries are changed in place by
    /// `SetNames`, `ResetMenu` and `ResetToDefaults`, or replaced whole.
    /// </summary>
    [Parameter]
    public Settings Settings { get; set; }

    /// <summary>
    /// Raised by `Save` after every change to the bindings.
    /// </summary>
    [Parameter]
    public Action Changed { get; set; }

    /// <summary>
    /// Binding arrays may hold fewer names than this, and the missing slots render as empty
    /// buttons.
    /// </summary>
    private const int SlotCount = 2;

    /// <summary>
    /// The starting device follows whether a controller is in use when the page is created.
    /// </summary>
    private bool _keyboard = !Input.UsingController;
    /// <summary>
    /// Holds the row and slot awaiting input, or null when idle. Because `Row` is a record,
    /// comparisons match by label and action, not by instance.
    /// </summary>
    private (Row, int)? _listening;
    /// <summary>
    /// Set by hover and focus handlers and passed to `InputVisual`, which receives it as `Focused`.
    /// </summary>
    private Buttons? _focused;
    /// <summary>
    /// Dictionaries edited in place keep the same reference, so this counter is what changes the
    /// hash and the value given to `InputVisual` after an edit.
    /// </summary>
    private int _revision;

    /// <summary>
    /// The keyboard page shows the ten game rows. The controller page also appends the two menu
    /// rows.
    /// </summary>
    private IEnumerable<Row> Rows => _keyboard ? GameRows : [.. GameRows, .. MenuRows];

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "root", null);
        RazorExtensions.AddAttribute(builder, 1, "class", "form");

        builder.OpenElement(2, "div", null);
        RazorExtensions.AddAttribute(builder, 3, "class", "header");
        builder.OpenElement(4, "button", null);
        RazorExtensions.AddAttribute(builder, 5, "class", "device " + (_keyboard ? "keyboard" : ""));
        RazorExtensions.AddAttribute(builder, 6, "onclick", new Action(ToggleDevice));
        builder.AddMarkupContent(7, "<div class=\"floater\"></div>\r\n            ");
        builder.AddMarkupContent(8, "<div class=\"icons\"><i class=\"gamepad\">sports_esports</i>\r\n                <i class=\"keys\">keyboard</i></div>");
        builder.CloseElement();
        builder.AddMarkupContent(9, "\r\n        ");
        builder.OpenElement(10, "button", null);
        RazorExtensions.AddAttribute(builder, 11, "class", "action warning");
        RazorExtensions.AddAttribute(builder, 12, "onclick", new Action(ResetToDefaults));
        builder.AddContent(13, "Reset to Default");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(14, "\r\n    ");

        builder.OpenElement(15, "div", null);
        RazorExtensions.AddAttribute(builder, 16, "class", "split");
        builder.OpenElement(17, "div", null);
        RazorExtensions.AddAttribute(builder, 18, "class", "mappings");
        RazorExtensions.AddAttribute(builder, 19, "onmouseout", new Action<PanelEvent>(LeaveMappings));
        foreach (var row in Rows)
        {
            var names = Names(row);
            builder.OpenElement(20, "div", null);
            // Marks the whole row while either of its slots is listening.
            RazorExtensions.AddAttribute(builder, 21, "class", "mapping " + (_listening?.Item1 == row ? "listening" : ""));
            RazorExtensions.AddAttribute(builder, 22, "onmouseover", new Action(() => _focused = row.Button));
            builder.OpenElement(23, "label", null);
            RazorExtensions.AddAttribute(builder, 24, "class", "name");
            builder.AddContent(25, row.Label);
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n                    ");
            builder.OpenElement(27, "div", null);
            RazorExtensions.AddAttribute(builder, 28, "class", "bindings");
            for (var i = 0; i < SlotCount; i++)
            {
                // A copy made for each pass of the loop. The lambdas below would otherwise all
                // capture the shared `i`, which ends at `SlotCount`.
                var slot = i;
                // A row with one binding gives null for slot 1, so that button is left empty.
                var name = slot < names.Length ? names[slot] : null;
                var listening = _listening == (row, slot);
                builder.OpenElement(29, "button", null);
                RazorExtensions.AddAttribute(builder, 30, "class", "binding " + (listening ? "listening" : ""));
                RazorExtensions.AddAttribute(builder, 31, "onclick", new Action(() => Listen(row, slot)));
                RazorExtensions.AddAttribute(builder, 32, "onfocus", new Action(() => _focused = row.Button));
                RazorExtensions.AddAttribute(builder, 33, "onblur", new Action(() => _focused = null));
                // Display priority: the listen hint first, then a device glyph, then the plain
                // name as text, otherwise nothing.
                if (listening)
                {
                    builder.OpenElement(34, "label", null);
                    RazorExtensions.AddAttribute(builder, 35, "class", "hint");
                    builder.AddContent(36, _keyboard ? "Press a key" : "Press a button");
                    builder.CloseElement();
                }
                else if (name != null && Glyph(name) is { } glyph)
                {
                    builder.OpenElement<Image>(37, null);
                    RazorExtensions.AddAttribute(builder, 38, "class", "glyph");
                    RazorExtensions.AddAttribute<Image>(builder, 39, glyph, image => image.Texture = glyph);
                    builder.CloseElement();
                }
                else if (name != null)
                {
                    builder.OpenElement(40, "label", null);
                    RazorExtensions.AddAttribute(builder, 41, "class", "key");
                    builder.AddContent(42, name);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            // Menu rows get a reset-to-default button, while game rows get a delete button that
            // empties them.
            if (row.Menu is { } menu)
            {
                builder.OpenElement(43, "button", null);
                RazorExtensions.AddAttribute(builder, 44, "class", "clear");
                RazorExtensions.AddAttribute(builder, 45, "onclick", new Action(() => ResetMenu(menu)));
                RazorExtensions.AddAttribute(builder, 46, "onfocus", new Action(() => _focused = null));
                builder.AddMarkupContent(47, "<i>restart_alt</i>");
                builder.CloseElement();
            }
            else
            {
                builder.OpenElement(48, "button", null);
                RazorExtensions.AddAttribute(builder, 49, "class", "clear");
                RazorExtensions.AddAttribute(builder, 50, "onclick", new Action(() => Clear(row)));
                RazorExtensions.AddAttribute(builder, 51, "onfocus", new Action(() => _focused = row.Button));
                RazorExtensions.AddAttribute(builder, 52, "onblur", new Action(() => _focused = null));
                builder.AddMarkupContent(53, "<i>delete</i>");
                builder.CloseElement();
            }
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.AddMarkupContent(54, "\r\n        ");

        builder.OpenElement<InputVisual>(55, null);
        // The values are copied into locals so each setter lambda applies the value from this
        // render.
        var bindings = _keyboard ? Settings.Keyboard : Settings.Controller;
        RazorExtensions.AddAttribute<InputVisual>(builder, 56, bindings, visual => visual.Bindings = bindings);
        var keyboard = _keyboard;
        RazorExtensions.AddAttribute<InputVisual>(builder, 57, keyboard, visual => visual.Keyboard = keyboard);
        var focused = _focused;
        RazorExtensions.AddAttribute<InputVisual>(builder, 58, focused, visual => visual.Focused = focused);
        var revision = _revision;
        RazorExtensions.AddAttribute<InputVisual>(builder, 59, revision, visual => visual.Revision = revision);
        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    protected override int BuildHash() => HashCode.Combine(_keyboard, _listening, _focused, _revision);

    /// <summary>
    /// Ends an input listen still open when the page goes away.
    /// </summary>
    public override void OnDeleted()
    {
        if (_listening != null)
            Input.StopListening();
        base.OnDeleted();
    }

    // The names bound to a row's action, or none.
    private string[] Names(Row row) => row?.Button is { } button
        ? (_keyboard ? Settings.Keyboard : Settings.Controller).GetValueOrDefault(button, [])
        : row?.Menu is { } menu
            ? Settings.ControllerMenu.GetValueOrDefault(menu, [])
            : [];

    /// <summary>
    /// Replaces the whole array for the row's key. The keyboard or controller dictionary is chosen
    /// by the current device, and a row with neither action changes nothing.
    /// </summary>
    private void SetNames(Row row, string[] names)
    {
        if (row.Button is { } button)
        {
            (_keyboard ? Settings.Keyboard : Settings.Controller)[button] = names;
        }
        else if (row.Menu is { } menu)
        {
            Settings.ControllerMenu[menu] = names;
        }
    }

    // The glyph for a name in the current device, or null when there is no icon for it.
    private Texture Glyph(string name) => _keyboard
        ? Input.Keyboard.GetGlyph(name, InputGlyphSize.Medium)
        : Input.Gamepad.GetGlyph(name, InputGlyphSize.Medium);

    // Leaving the mapping list clears the highlighted button.
    private void LeaveMappings(PanelEvent e)
    {
        // Clears only once the pointer has truly left the list, so moving between rows inside it
        // keeps the highlight.
        if (e.This is { HasHovered: false })
            _focused = null;
    }

    // Switching devices stops a listen in progress; its mapping belongs to the other device.
    private void ToggleDevice()
    {
        // The listen is cancelled before the device flips, so a pending slot never receives input
        // meant for the other device.
        StopListening();
        _keyboard = !_keyboard;
    }

    private void StopListening()
    {
        // `Input.StopListening` is called only when a listen is actually open.
        if (_listening != null)
        {
            _listening = null;
            Input.StopListening();
        }
    }

    // Replaces the listened-for slot with what was pressed. A name already bound to the row is ignored.
    private void Bind(Row row, int slot, string name)
    {
        // Cleared first, so input that gets ignored still ends listening.
        _listening = null;
        var names = Names(row);
        // A null name or one the row already holds leaves the bindings unchanged and does not
        // save.
        if (name == null || names.Contains(name))
            return;
        // With names ["W","Up"], slot 1 and "K", the result is ["W","K"]. With ["W"] and slot 1 it
        // appends to give ["W","K"]. With [] and slot 1 the result is ["K"], so the name moves
        // down into slot 0.
        SetNames(row, slot < names.Length ? [.. names[..slot], name, .. names[(slot + 1)..]] : [.. names, name]);
        Save();
    }

    // Clears a row's bindings. Any listen in progress is dropped rather than landing in the
    // freed slot.
    private void Clear(Row row)
    {
        StopListening();
        // Writing an empty array keeps the key present, so `Names` returns no names for the row.
        SetNames(row, []);
        Save();
    }

    // Puts a menu input back to its default bindings.
    private void ResetMenu(MenuInput menu)
    {
        StopListening();
        // A fresh `Settings` supplies the defaults, and only this menu input's entry is copied
        // from it.
        Settings.ControllerMenu[menu] = new Settings().ControllerMenu[menu];
        Save();
    }

    // Restores the device on screen to its default bindings.
    private void ResetToDefaults()
    {
        StopListening();
        // The keyboard resets only `Keyboard`. The controller resets both `Controller` and
        // `ControllerMenu`, since its page shows the menu rows too.
        var defaults = new Settings();
        if (_keyboard)
        {
            Settings.Keyboard = defaults.Keyboard;
        }
        else
        {
            Settings.Controller = defaults.Controller;
            Settings.ControllerMenu = defaults.ControllerMenu;
        }
        Save();
    }

    private void Save()
    {
        // Counted before `Changed` runs, so the next render passes a new revision to
        // `InputVisual`.
        _revision++;
        Changed?.Invoke();
    }

    /// <summary>
    /// The array order is the order the rows appear on the page.
    /// </summary>
    private static readonly Row[] GameRows =
    [
        new("Up", Buttons.A_Up),
        new("Down", Buttons.A_Down),
        new("Left", Buttons.A_Left),
        new("Right", Buttons.A_Right),
        new("A", Buttons.A),
        new("B", Buttons.B),
        new("L", Buttons.L),
        new("R", Buttons.R),
        new("START", Buttons.Start),
        new("SELECT", Buttons.Select),
    ];

    /// <summary>
    /// Shown only on the controller page, and their bindings live in `ControllerMenu`.
    /// </summary>
    private static readonly Row[] MenuRows =
    [
        new("Toggle Menu", Menu: MenuInput.Toggle),
        new("Accept (Menu)", Menu: MenuInput.Accept),
    ];

    /// <summary>
    /// A row carries either `Button` or `Menu`. `Names` and `SetNames` check `Button` first.
    /// </summary>
    private sealed record Row(string Label, Buttons? Button = null, MenuInput? Menu = null);
}
