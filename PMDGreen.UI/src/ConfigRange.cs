/*
 * Shows a floating-point setting as a row: a title label, the current value formatted with its
 * unit, and a slider whose bounds, step and position come from the parameters. Hovering or
 * focusing the row sends Description to Describe, and blurring sends an empty string. Slider moves
 * and left or right button presses both go through Set. Set snaps the value to Step, clamps it to
 * Min and Max, and stores and reports it through Changed only when it differs from the current
 * Value.
 */
namespace PMDGreen.UI;

using System;
using System.Diagnostics.CodeAnalysis;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

/// Horizontal slider for floating-point config values. Snaps to Step and
/// reports changes through Changed.
[SuppressMessage("Code",
    "IDE0038:Use pattern matching",
    Justification = "Razor compiler generated code must use is with cast")]
[SuppressMessage("Code",
    "BL9993:Avoid referencing `MarkupString.Value`",
    Justification = "Razor compiler generated code")]
[Socotra.ClassFileLocation("UI/ConfigRange.razor")]
public class ConfigRange : Socotra.Panel {
    protected override string GetRenderTreeChecksum() {
        return "18241aadd07a8a64362ebe2fed3ac8d824e074f4";
    }
    /// <summary>
    /// The sequence numbers 0 to 22 are fixed per position, so each attribute and element keeps the
    /// same number on every render.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder) {
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 5, 0);
        __builder.OpenElement(0, "root");
        // A tabindex of 0 makes the root focusable, which the onfocus and onblur handlers below
        // depend on.
        RazorExtensions.AddAttribute(__builder, 1, "tabindex", "0");
        RazorExtensions.AddAttribute(__builder, 2, "onmouseover", new global::System.Action(
#nullable restore
#line 9 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
                () => Describe?.Invoke(Description)

#line default
#line hidden
#nullable disable
        ));
        RazorExtensions.AddAttribute(__builder, 3, "onfocus", new global::System.Action(
#nullable restore
#line 10 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
              () => Describe?.Invoke(Description)

#line default
#line hidden
#nullable disable
        ));
        // Sending an empty string on blur lets the Describe listener clear whatever description it
        // last showed.
        RazorExtensions.AddAttribute(__builder, 4, "onblur", new global::System.Action(
#nullable restore
#line 11 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
              () => Describe?.Invoke("")

#line default
#line hidden
#nullable disable
        ));
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 6, 4);
        __builder.OpenElement(5, "label");
        RazorExtensions.AddAttribute(__builder, 6, "class", "title");
        __builder.AddContent<string>(7, 
#nullable restore
#line 14 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
             Title

#line default
#line hidden
#nullable disable
        );
        __builder.CloseElement();
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 6, 39);
        __builder.AddMarkupContent(8, "\r\n    ");
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 7, 4);
        __builder.OpenElement(9, "div");
        RazorExtensions.AddAttribute(__builder, 10, "class", "row");
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 8, 8);
        __builder.OpenElement(11, "label");
        RazorExtensions.AddAttribute(__builder, 12, "class", "value");
        // The value is formatted with a fixed number of decimals in the current culture. For
        // example, 1.234 with Precision 2 shows as "1.23", and Precision 0 shows a whole number.
        __builder.AddContent<string>(13, 
#nullable restore
#line 16 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
                  Value.ToString($"F{Precision}", System.Globalization.CultureInfo.CurrentCulture)

#line default
#line hidden
#nullable disable
        );
        // Unit is added directly after the number with no space, so Unit "x" turns 1.23 into
        // "1.23x".
        __builder.AddContent<string>(14, 
#nullable restore
#line 16 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
                                                                                                                               Unit

#line default
#line hidden
#nullable disable
        );
        __builder.CloseElement();
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 8, 102);
        __builder.AddMarkupContent(15, "\r\n        ");
        __builder.AddLocation("D:\\a\\pmd-green\\pmd-green\\src\\PMDGreen\\UI\\ConfigRange.razor", 9, 8);
        __builder.OpenElement<Socotra.SliderControl>(16);
        // The slider takes float bounds and values, so the double parameters are narrowed here.
        // The floats it reports back are widened again when they reach Set.
        float sliderMin = (float)Min;
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 17, sliderMin, slider => slider.Min = sliderMin);
        float sliderMax = (float)Max;
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 18, sliderMax, slider => slider.Max = sliderMax);
        float sliderStep = (float)Step;
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 19, sliderStep, slider => slider.Step = sliderStep);
        float sliderValue = (float)Value;
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 20, sliderValue, slider => slider.Value = sliderValue);
        // The slider's own value tooltip is turned off because the formatted value already appears
        // in the value label.
        bool showValueTooltip = false;
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 21, showValueTooltip, slider => slider.ShowValueTooltip = showValueTooltip);
        // Slider changes use the same Set path as button presses, so snapping, clamping and the
        // single Changed call apply to both.
        Action<float> onValueChanged = value => Set(value);
        RazorExtensions.AddAttribute<Socotra.SliderControl>(__builder, 22, onValueChanged, slider => slider.OnValueChanged = onValueChanged);
        __builder.CloseElement();
        __builder.CloseElement();
        __builder.CloseElement();
    }
    #pragma warning restore 1998
#nullable restore
#line 29 "D:\a\pmd-green\pmd-green\src\PMDGreen\UI\ConfigRange.razor"
       
    /// Text shown left of the slider.
    [Parameter] public string Title { get; set; } = "";
    /// Description passed to Describe on hover or focus.
    [Parameter] public string Description { get; set; } = "";
    /// Called with the description to show, or an empty string on blur.
    [Parameter] public Action<string> Describe { get; set; }
    /// Smallest value.
    [Parameter] public double Min { get; set; }
    /// Largest value.
    [Parameter] public double Max { get; set; } = 100;
    /// Decimal places shown for the value.
    [Parameter] public int Precision { get; set; }
    /// Snap increment; 0 keeps the value continuous.
    [Parameter] public double Step { get; set; } = 1;
    /// Current value.
    [Parameter] public double Value { get; set; }
    /// Unit shown right after the value, such as x.
    [Parameter] public string Unit { get; set; } = "";
    /// Called with the new value after the slider changes.
    [Parameter] public Action<double> Changed { get; set; }

    /// <summary>
    /// The hash depends only on Title and Value, so changing any other parameter leaves it
    /// unchanged.
    /// </summary>
    protected override int BuildHash() {
        return HashCode.Combine(Title, Value);
    }

    /// Left and right step the value by Step.
    public override void OnButtonTyped(Socotra.ButtonEvent e) {
        // Left subtracts Step and right adds it; for example, Value 5 with Step 1 and right gives
        // Set(6). With Step 0, Set gets the unchanged value and Changed does not fire. Any other
        // button goes to the base handler.
        if (e.Button is "left" or "right") {
            Set(Value + (e.Button == "left" ? -Step : Step));
            return;
        }
        base.OnButtonTyped(e);
    }

    /// Snap to the step, clamp to the range, and fire Changed once.
    private void Set(double value) {
        // The positive check avoids dividing by zero and leaves the value continuous when Step is
        // 0 or negative. For example, Step 0.5 and 1.3 gives 2.6, which rounds to 3, giving 1.5.
        // Math.Round sends midpoints to the even number, so 1.25 gives 2.5, which rounds to 2,
        // giving 1.0.
        if (Step > 0) {
            value = Math.Round(value / Step) * Step;
        }
        // Clamping comes after snapping, so the result stays in range even when snapping
        // overshoots. A Max that is not a multiple of Step can therefore produce an off-step
        // value. Math.Clamp throws if Min is greater than Max.
        value = Math.Clamp(value, Min, Max);
        // At an edge, for example Value at Max with a right press, the clamped value equals Value
        // and Changed is not called. Value is assigned before Changed runs, so the handler sees
        // the new value.
        if (value != Value) {
            Value = value;
            Changed?.Invoke(value);
        }
    }
#line default
#line hidden
#nullable disable
}
