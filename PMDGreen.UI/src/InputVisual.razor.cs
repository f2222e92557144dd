/*
 * Draws a controller diagram from a fixed table of callouts. Each callout gets an SVG line graphic
 * and a caption with one row per button. Each row shows the glyphs for that button's bound names,
 * taken from the keyboard or the gamepad set according to Keyboard. A row and its callout get the
 * "focused" class when the row's button equals Focused. Bindings is not part of BuildHash, and
 * Revision is the only hashed value that can stand in for a change to it.
 */
using AGBModern;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;
using Input = Socotra.Input;

namespace PMDGreen.UI;

[ClassFileLocation("UI/InputVisual.razor")]
public class InputVisual : Panel
{
    [Parameter]
    public bool Keyboard { get; set; }

    [Parameter]
    public Buttons? Focused { get; set; }

    [Parameter]
    public Dictionary<Buttons, string[]> Bindings { get; set; } = [];

    /// <summary>
    /// Rendering never reads this value. It only feeds BuildHash.
    /// </summary>
    [Parameter]
    public int Revision { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "root", null);
        builder.OpenElement(1, "div", null);
        builder.AddAttribute(2, "class", "diagram");
        builder.AddMarkupContent(3, "<div class=\"outline\"></div>");

        foreach (var callout in Callouts)
        {
            builder.OpenElement(4, "div", null);
            // A callout is focused if any of its rows holds the focused button. When Focused is
            // null no row matches, because every row's button is a non-null value.
            builder.AddAttribute(5, "class", "callout " + callout.Name + " " + (callout.Rows.Any(row => row.Button == Focused) ? "focused" : ""));

            builder.OpenElement<SvgPanel>(6, null);
            builder.AddAttribute(7, "class", "lines");
            // The graphic path comes from the callout name, so "dpad" gives
            // "assets/ui/callouts/dpad.svg". The path is copied to a local so the setter lambda
            // captures this callout's value.
            var src = "assets/ui/callouts/" + callout.Name + ".svg";
            builder.AddAttribute<SvgPanel>(8, src, panel => panel.Src = src);
            builder.CloseElement();

            builder.AddMarkupContent(9, "\r\n                ");

            builder.OpenElement(10, "div", null);
            // Right picks the caption side. In the table, r, a and b sit on the right and the rest
            // on the left.
            builder.AddAttribute(11, "class", "caption " + (callout.Right ? "right" : "left"));

            foreach (var row in callout.Rows)
            {
                builder.OpenElement(12, "div", null);
                builder.AddAttribute(13, "class", "row " + (row.Button == Focused ? "focused" : ""));

                builder.OpenElement(14, "div", null);
                builder.AddAttribute(15, "class", "glyphs");

                // A button bound to several names shows several glyphs. A button with no entry, or
                // whose names resolve to nothing, shows an empty glyphs div.
                foreach (var glyph in Glyphs(row.Button))
                {
                    builder.OpenElement<Image>(16, null);
                    builder.AddAttribute(17, "class", "glyph");
                    builder.AddAttribute<Image>(18, glyph, image => image.Texture = glyph);
                    builder.CloseElement();
                }

                builder.CloseElement();

                builder.AddMarkupContent(19, "\r\n                            ");

                builder.OpenElement(20, "label", null);
                builder.AddAttribute(21, "class", "name");
                builder.AddContent(22, row.Name);
                builder.CloseElement();

                builder.CloseElement();
            }

            builder.CloseElement();
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.CloseElement();
    }

    protected override int BuildHash()
    {
        return HashCode.Combine(Keyboard, Focused, Revision);
    }

    private IReadOnlyList<Texture> Glyphs(Buttons button)
    {
        // A button missing from Bindings falls back to an empty array, so the result is empty
        // instead of throwing. OfType<Texture> drops null glyph results, so a name with no glyph
        // just disappears. ToList materializes the list once per call.
        return Bindings.GetValueOrDefault(button, [])
            .Select(name => Keyboard
                ? Input.Keyboard.GetGlyph(name, InputGlyphSize.Medium, false)
                : Input.Gamepad.GetGlyph(name, InputGlyphSize.Medium, false))
            .OfType<Texture>()
            .ToList();
    }

    private sealed record Row(Buttons Button, string Name);
    private sealed record Callout(string Name, bool Right, Row[] Rows);

    /// <summary>
    /// The array order sets the render order. The dpad callout is the only one with more than one
    /// row.
    /// </summary>
    private static readonly Callout[] Callouts =
    [
        new("l", false, [new(Buttons.L, "L")]),
        new("dpad", false, [
            new(Buttons.Up, "Up"),
            new(Buttons.Down, "Down"),
            new(Buttons.Left, "Left"),
            new(Buttons.Right, "Right"),
        ]),
        new("start", false, [new(Buttons.Start, "START")]),
        new("select", false, [new(Buttons.Select, "SELECT")]),
        new("r", true, [new(Buttons.R, "R")]),
        new("a", true, [new(Buttons.A, "A")]),
        new("b", true, [new(Buttons.B, "B")]),
    ];
}
