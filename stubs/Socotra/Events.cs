// Stand-in for Socotra (not to be had): the events a panel gets, which bubble up to its parents until one stops them.
using System.Numerics;

namespace Socotra;

public class PanelEvent(string name)
{
    /// <summary>The attribute that handles it, such as "onclick".</summary>
    public string Name { get; } = name;
    /// <summary>The panel the event was sent to.</summary>
    public Panel Target { get; internal set; }
    /// <summary>The panel whose handler runs now.</summary>
    public Panel This { get; internal set; }
    internal bool Stopped { get; private set; }

    public void StopPropagation() => Stopped = true;
}

public enum DropAction { None, Copy, Move }

/// <summary>Files dragged over a panel (IsDrop false) or dropped on it; a handler accepts them by setting Action.</summary>
public sealed class DropEvent(IReadOnlyList<string> files, bool isDrop) : PanelEvent("ondrop")
{
    public IReadOnlyList<string> Files { get; } = files;
    public bool IsDrop { get; } = isDrop;
    public DropAction Action { get; set; }
}

/// <summary>A press that moves a panel: where it was grabbed and where the pointer is now, in screen units.</summary>
public sealed class DragEvent(string name, Vector2 screenGrabPosition, Vector2 screenPosition) : PanelEvent(name)
{
    public Vector2 ScreenGrabPosition { get; } = screenGrabPosition;
    public Vector2 ScreenPosition { get; } = screenPosition;
}

/// <summary>A key or button typed on the focused panel, by its lowercase name ("left", "right"...).</summary>
public sealed class ButtonEvent(string button) : PanelEvent("onbuttontyped")
{
    public string Button { get; } = button;
}
