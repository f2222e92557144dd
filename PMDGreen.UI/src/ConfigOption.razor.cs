/*
 * Renders a titled option as a row of buttons, one per entry in Choices, marking the one at index
 * Selected as active. Clicking a button reports its index through Chosen. Hovering the row or
 * focusing a button sends Description through Describe, and leaving a button sends an empty
 * string.
 */
using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Socotra;

namespace PMDGreen.UI;

public class ConfigOption : Panel
{
    [Parameter] public string Title { get; set; } = "";
    [Parameter] public string Description { get; set; } = "";
    [Parameter] public IReadOnlyList<string> Choices { get; set; } = [];
    [Parameter] public int Selected { get; set; }
    [Parameter] public Action<int>? Chosen { get; set; }
    [Parameter] public Action<string>? Describe { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "root", null);
        RazorExtensions.AddAttribute(builder, 1, "onmouseover", new Action(() => Describe?.Invoke(Description)));

        builder.OpenElement(2, "label", null);
        RazorExtensions.AddAttribute(builder, 3, "class", "title");
        builder.AddContent<string>(4, Title);
        builder.CloseElement();

        builder.AddMarkupContent(5, "\r\n    ");
        builder.OpenElement(6, "div", null);
        RazorExtensions.AddAttribute(builder, 7, "class", "choices");
        for (int i = 0; i < Choices.Count; i++)
        {
            // A for-loop variable is shared across iterations, so the lambdas must capture this
            // copy. Capturing i instead would make every button of a three-choice list report 3.
            int choice = i;
            builder.OpenElement(8, "button", null);
            RazorExtensions.AddAttribute(builder, 9, "class", "choice");
            RazorExtensions.AddAttribute(builder, 10, "Active", choice == Selected);
            RazorExtensions.AddAttribute(builder, 11, "onclick", new Action(() => Chosen?.Invoke(choice)));
            RazorExtensions.AddAttribute(builder, 12, "onfocus", new Action(() => Describe?.Invoke(Description)));
            RazorExtensions.AddAttribute(builder, 13, "onblur", new Action(() => Describe?.Invoke("")));
            builder.AddContent<string>(14, Choices[choice]);
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Description and the choice texts are left out. Two lists of the same length but different
    /// texts give the same hash.
    /// </summary>
    protected override int BuildHash() => HashCode.Combine(Title, Choices.Count, Selected);
}
