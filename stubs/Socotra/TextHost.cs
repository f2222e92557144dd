// Stand-in for Socotra's window and renderer (not to be had): prints the panel tree as text and reads commands from a reader.
using System.Globalization;
using System.Numerics;
using System.Text;

namespace Socotra;

/// <summary>
/// Takes the place of the window: after each command it prints the panel tree, one numbered line a panel,
/// and panels are laid out as those lines (a panel's top is its line number). Commands name a panel by
/// its line number or by its text.
/// </summary>
public sealed class TextHost
{
    readonly TextReader input;
    readonly TextWriter output;
    List<(Panel Panel, int Depth)> lines = [];
    (bool Multiple, Action<IReadOnlyList<string>> Chosen)? chooser;
    readonly HashSet<(InputDevice, string)> held = [];

    public TextHost(TextReader input, TextWriter output)
    {
        (this.input, this.output) = (input, output);
        Input.Reset();
    }

    public RootPanel Root { get; } = new();
    public bool Running { get; private set; } = true;

    public void Show(Panel panel)
    {
        Root.Add(panel);
        Frames();
    }

    public void Quit() => Running = false;

    /// <summary>A line printed below the tree, such as the game's frame count; set from any thread.</summary>
    public string Status { get; set; }

    /// <summary>Whether a key or button is held down (commands hold and release); asked from any thread.</summary>
    public bool IsHeld(InputDevice device, string name)
    {
        lock (held)
            return held.Contains((device, name));
    }

    /// <summary>The key a controller button stands for in the menus, such as "Return" or "Escape", or null; asked at each press.</summary>
    public Func<string, string> MenuKey { get; set; }

    /// <summary>Takes a key or button pressed while no panel is shown to take it.</summary>
    public Action<InputDevice, string> Unhandled { get; set; }

    /// <summary>Returns at the host's next frame: with no frame clock here, a sixtieth of a second on.</summary>
    public void NextFrame() => Thread.Sleep(1000 / 60);

    /// <summary>Opens a file chooser; the command choose answers it.</summary>
    public void ChooseFiles(bool multiple, Action<IReadOnlyList<string>> chosen) => chooser = (multiple, chosen);

    /// <summary>Prints the tree, then runs each command read and prints again, until quit or the end of the input.</summary>
    public void Run()
    {
        output.Write(Print());
        while (Running && input.ReadLine() is { } line)
        {
            if (string.IsNullOrWhiteSpace(line))
                continue;
            Execute(line);
            if (Running)
                output.Write(Print());
        }
    }

    public void Execute(string line)
    {
        var parts = line.Trim().Split(' ', 2);
        var rest = parts.Length > 1 ? parts[1].Trim() : "";
        var words = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Layout();
        switch (parts[0])
        {
            case "click":
                if (Find(rest) is { } clicked)
                    Click(clicked);
                break;
            case "hover":
                var hovered = rest == "" ? null : Find(rest);
                if (rest == "" || hovered != null)
                    Hover(hovered);
                break;
            case "focus":
                Find(rest)?.Ancestors().FirstOrDefault(p => p.Focusable)?.Focus();
                break;
            case "keys":
                foreach (var key in words)
                    Press(Input.Keyboard, key);
                break;
            case "pad":
                foreach (var button in words)
                    Press(Input.Gamepad, button);
                break;
            case "hold" or "release" when words is ["keys" or "pad", _, ..]:
                var device = words[0] == "pad" ? Input.Gamepad : Input.Keyboard;
                lock (held)
                    foreach (var name in words[1..])
                        _ = parts[0] == "hold" ? held.Add((device, device.Canonical(name))) : held.Remove((device, device.Canonical(name)));
                break;
            case "type":
                Type(rest);
                break;
            case "drag" when words.Length >= 2 && int.TryParse(words[^1], out var to):
                if (Find(string.Join(' ', words[..^1])) is { } grabbed)
                    Drag(grabbed, to);
                break;
            case "drop" when words.Length > 0:
                Drop(words.Select(Path.GetFullPath).ToList());
                break;
            case "choose":
                Choose(words.Select(Path.GetFullPath).ToList());
                break;
            case "print":
                break;
            case "quit":
                Quit();
                break;
            default:
                Say($"unknown command: {line}");
                break;
        }
        Frames();
    }

    /// <summary>The tree as the host prints it.</summary>
    public string Print()
    {
        Layout();
        var text = new StringBuilder();
        for (var i = 0; i < lines.Count; i++)
        {
            var (panel, depth) = lines[i];
            text.Append(CultureInfo.InvariantCulture, $"{i + 1,4} {new string(' ', depth * 2)}{panel.ElementName ?? panel.GetType().Name}");
            foreach (var name in panel.Classes)
                text.Append('.').Append(name);
            if (panel is Button { Active: true })
                text.Append(" [active]");
            if (panel.Has("disabled"))
                text.Append(" [disabled]");
            if (panel == Root.Focused)
                text.Append(" [focused]");
            if (panel == Root.Hovered)
                text.Append(" [hovered]");
            if (string.Join(' ', panel.Text.Split((char[])null, StringSplitOptions.RemoveEmptyEntries)) is [_, ..] words)
                text.Append(" \"").Append(words).Append('"');
            if (panel.HostText is { } shown)
                text.Append(' ').Append(shown);
            text.AppendLine();
        }
        if (chooser is { } open)
            text.AppendLine(open.Multiple ? "(a file chooser is open: choose FILE...)" : "(a file chooser is open: choose FILE)");
        if (Status is { } status)
            text.AppendLine($"({status})");
        return text.AppendLine().ToString();
    }

    void Layout()
    {
        lines = [];
        foreach (var panel in Root.Children)
            Layout(panel, 0);
    }

    void Layout(Panel panel, int depth)
    {
        lines.Add((panel, depth));
        var top = lines.Count;
        foreach (var child in panel.Children)
            Layout(child, depth + 1);
        panel.Box.Rect = new Rect(depth * 2, top, 80 - depth * 2, lines.Count + 1 - top);
    }

    /// <summary>The panel on a line, or the first whose text is the one given (one not disabled, if any).</summary>
    Panel Find(string target)
    {
        var named = lines.Select(l => l.Panel).Where(p => p.Text.Trim().Equals(target, StringComparison.OrdinalIgnoreCase)).ToList();
        var found = int.TryParse(target, out var line) && line >= 1 && line <= lines.Count ? lines[line - 1].Panel
            : named.FirstOrDefault(p => !p.IsDisabled) ?? named.FirstOrDefault();
        if (found == null)
            Say($"no panel {target}");
        return found;
    }

    void Say(string message) => output.WriteLine($"({message})");

    // Updates the panels a few times, so that what an event changed is built, focused and ticked.
    void Frames()
    {
        for (var i = 0; i < 3; i++)
        {
            Update();
            foreach (var panel in Root.Flatten().ToList())
                if (panel.FindRootPanel() == Root)
                    panel.Tick();
        }
        Update();
    }

    void Update()
    {
        Root.Update();
        var focus = Root.Autofocus.ToList();
        Root.Autofocus.Clear();
        foreach (var panel in focus)
            panel.Focus();
    }

    void Click(Panel panel)
    {
        if (panel.IsDisabled)
        {
            Say("that is disabled");
            return;
        }
        panel.Ancestors().FirstOrDefault(p => p.Focusable)?.Focus();
        panel.Dispatch(new PanelEvent("onclick"));
    }

    // The pointer moves: the panel left gets onmouseout, the one entered onmouseover.
    void Hover(Panel panel)
    {
        var old = Root.Hovered;
        if (old == panel)
            return;
        Root.Hovered = panel;
        old?.Dispatch(new PanelEvent("onmouseout"));
        panel?.Dispatch(new PanelEvent("onmouseover"));
    }

    // A key or button goes to a listener, else a menu button acts as its key, Escape goes to OnEscape,
    // Return clicks, others are typed, and with no panel shown the program takes it.
    void Press(InputDevice device, string name)
    {
        name = device.Canonical(name);
        if (Input.Press(device, name))
            return;
        if (device == Input.Gamepad && MenuKey?.Invoke(name) is { } key)
            (device, name) = (Input.Keyboard, key);
        var target = Root.Focused ?? Root.Children.LastOrDefault();
        if (target == null)
            Unhandled?.Invoke(device, name);
        else if (device == Input.Keyboard && name == "Escape")
            target.Dispatch(new PanelEvent("onescape"));
        else if (device == Input.Keyboard && name == "Return" && Root.Focused != null)
            Click(Root.Focused);
        else
            target.Dispatch(new ButtonEvent(name.ToLowerInvariant()));
        Frames();
    }

    // Text goes to the text entry or slider in the focused panel.
    void Type(string text)
    {
        switch (Root.Focused?.Flatten().FirstOrDefault(p => p is TextEntry or SliderControl))
        {
            case TextEntry entry: entry.Type(text); break;
            case SliderControl slider: slider.Type(text); break;
            default: Say("nothing to type into"); break;
        }
    }

    // Drags the button that wants it from its line to another.
    void Drag(Panel grabbed, int line)
    {
        if (grabbed.Ancestors().OfType<Button>().FirstOrDefault(b => b.WantsDrag) is not { } button || button.IsDisabled)
        {
            Say("nothing to drag there");
            return;
        }
        var grab = new Vector2(grabbed.Box.Rect.Left, grabbed.Box.Rect.Top);
        var to = grab with { Y = line };
        button.Dispatch(new DragEvent("ondragstart", grab, grab));
        Frames();
        button.Dispatch(new DragEvent("ondrag", grab, to));
        Frames();
        button.Dispatch(new DragEvent("ondragend", grab, to));
    }

    // Files are dragged over the hovered panel, then dropped if a panel accepts them.
    void Drop(IReadOnlyList<string> files)
    {
        var target = Root.Hovered ?? Root.Focused ?? Root.Children.LastOrDefault();
        var over = new DropEvent(files, false);
        target?.Dispatch(over);
        if (over.Action == DropAction.None)
        {
            Say("the drop is refused");
            return;
        }
        Frames();
        target.Dispatch(new DropEvent(files, true));
    }

    // Answers the open file chooser; no files cancels it.
    void Choose(IReadOnlyList<string> files)
    {
        if (chooser is not { } open)
        {
            Say("no file chooser is open");
            return;
        }
        if (files.FirstOrDefault(f => !File.Exists(f)) is { } missing)
        {
            Say($"no file {missing}");
            return;
        }
        chooser = null;
        if (files.Count > 0)
            open.Chosen(open.Multiple ? files : [files[0]]);
    }
}

static class PanelExtensions
{
    /// <summary>The panel, then each of its parents.</summary>
    public static IEnumerable<Panel> Ancestors(this Panel panel)
    {
        for (; panel != null; panel = panel.Parent)
            yield return panel;
    }
}
