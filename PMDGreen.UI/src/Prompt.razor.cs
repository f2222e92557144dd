using System;
using Microsoft.AspNetCore.Components;
using Socotra;

namespace PMDGreen.UI;

/// <summary>
/// A modal prompt for yes-or-no questions or alerts.
/// </summary>
public partial class Prompt : Panel
{
    /// <summary>
    /// The prompt to display.
    /// </summary>
    [Parameter] public PromptRequest Request { get; set; }

    /// <summary>
    /// Invoked when the prompt has been answered.
    /// </summary>
    [Parameter] public Action Closed { get; set; }

    protected override int BuildHash() => Request.GetHashCode();

    /// <summary>
    /// Propagation is stopped even without a cancel button, so Escape never passes to panels behind
    /// the prompt.
    /// </summary>
    protected override void OnEscape(PanelEvent e)
    {
        // Escape cancels only when the prompt has a cancel button.
        e.StopPropagation();
        if (Request.CancelText != null) Cancel();
    }

    /// <summary>
    /// Any other style gets no extra class.
    /// </summary>
    private static string StyleClass(PromptButton style) => style switch
    {
        PromptButton.Danger => "danger",
        PromptButton.Plain => "plain",
        _ => "",
    };

    private void Confirm()
    {
        // Closed runs before the request's callback, and a null callback is skipped.
        Closed?.Invoke();
        Request.Confirmed?.Invoke();
    }

    private void Cancel()
    {
        Closed?.Invoke();
        Request.Canceled?.Invoke();
    }
}
