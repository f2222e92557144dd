namespace PMDGreen.UI;

/// <summary>How a prompt's button looks.</summary>
public enum PromptButton { Default, Danger, Plain }

/// <summary>
/// A question or an alert for the Prompt: a button shows for each text given. Escape cancels only when
/// there is a cancel button. Each request is its own: an equal one is still another prompt.
/// </summary>
public sealed class PromptRequest(string title, string message)
{
    public string Title { get; } = title;
    public string Message { get; } = message;
    public string ConfirmText { get; init; }
    public string CancelText { get; init; }
    public PromptButton ConfirmStyle { get; init; }
    public PromptButton CancelStyle { get; init; }
    /// <summary>Focuses the confirm button at first; else the cancel button.</summary>
    public bool FocusConfirm { get; init; }
    /// <summary>Run after the prompt closes with the confirm button.</summary>
    public Action Confirmed { get; init; }
    /// <summary>Run after the prompt closes with the cancel button or Escape, or when another prompt replaces it.</summary>
    public Action Canceled { get; init; }
}
