// Stand-in for Socotra (not to be had): panels, their tree built from a RenderTreeBuilder's frames, focus, hover and events.
using System.Globalization;
using System.Reflection;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Socotra;

/// <summary>Names the .razor file a hand-converted panel came from.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ClassFileLocationAttribute(string path) : Attribute
{
    public string Path { get; } = path;
}

public readonly record struct Rect(float Left, float Top, float Width, float Height)
{
    public float Right => Left + Width;
    public float Bottom => Top + Height;
}

/// <summary>Where a panel was laid out. The text host lays panels out as the lines it prints.</summary>
public sealed class Box
{
    public Rect Rect { get; internal set; }
}

/// <summary>
/// A panel. One made by a parent's tree from an element gets its children from that tree; any other
/// (a component) builds its own in BuildRenderTree, again whenever BuildHash changes or its parent rebuilds.
/// </summary>
public class Panel : IComponent
{
    readonly List<Panel> children = [];
    // Attributes from the parent's tree, and from the panel's own root element.
    readonly List<KeyValuePair<string, object>> outer = [], inner = [];
    HashSet<PropertyInfo> parameters = [];
    bool built;
    int hash;
    internal bool FromTree;
    internal int Sequence;
    internal object Key;
    internal string ElementName;
    internal string Text = "";

    public Panel Parent { get; private set; }
    public IReadOnlyList<Panel> Children => children;
    public Box Box { get; } = new();
    public float ScaleFromScreen => 1f;

    /// <summary>True while the pointer is over this panel or one inside it.</summary>
    public bool HasHovered => FindRootPanel()?.Hovered is { } hovered && hovered.IsWithin(this);
    public bool HasFocus => FindRootPanel() is { } root && root.Focused == this;
    public bool HasClass(string name) => Classes.Contains(name);

    protected virtual void BuildRenderTree(RenderTreeBuilder builder) { }
    protected virtual int BuildHash() => 0;
    protected virtual string GetRenderTreeChecksum() => null;
    protected virtual void OnAfterTreeRender(bool firstTime) { }
    public virtual void Tick() { }
    public virtual void OnDeleted() { }
    protected virtual void OnEscape(PanelEvent e) { }
    protected virtual void OnDrop(PanelEvent e) { }
    public virtual void OnButtonTyped(ButtonEvent e) { }

    public RootPanel FindRootPanel()
    {
        var panel = this;
        while (panel.Parent != null)
            panel = panel.Parent;
        return panel as RootPanel;
    }

    /// <summary>Takes the focus, unless the panel is out of the tree or disabled.</summary>
    public void Focus()
    {
        if (FindRootPanel() is not { } root || root.Focused == this || IsDisabled)
            return;
        var old = root.Focused;
        root.Focused = this;
        old?.Dispatch(new PanelEvent("onblur"));
        Dispatch(new PanelEvent("onfocus"));
    }

    /// <summary>Takes the panel out of the tree.</summary>
    public void Delete(bool immediate = false)
    {
        Parent?.children.Remove(this);
        Removed(Parent?.FindRootPanel());
    }

    internal IEnumerable<KeyValuePair<string, object>> Attributes => outer.Concat(inner);
    internal IEnumerable<string> Classes => Attributes.Where(a => a.Key == "class")
        .SelectMany(a => (a.Value as string ?? "").Split(' ', StringSplitOptions.RemoveEmptyEntries));
    // An attribute counts when set to anything but false or null ("" for a bare attribute).
    internal bool Has(string name) => Attributes.Any(a => a.Key == name && a.Value is not (null or false));
    internal bool IsDisabled => Has("disabled") || Parent?.IsDisabled == true;
    internal bool Focusable => this is Button or TextEntry || Attributes.Any(a => a.Key == "tabindex");
    internal bool IsWithin(Panel ancestor)
    {
        for (var panel = this; panel != null; panel = panel.Parent)
            if (panel == ancestor)
                return true;
        return false;
    }

    internal void Add(Panel child)
    {
        child.Parent = this;
        children.Add(child);
    }

    /// <summary>Sends an event to this panel, then to each parent until one stops it.</summary>
    internal void Dispatch(PanelEvent e)
    {
        e.Target = this;
        for (var panel = this; panel != null && !e.Stopped; panel = panel.Parent)
        {
            e.This = panel;
            foreach (var (_, handler) in panel.Attributes.Where(a => a.Key == e.Name).ToList())
            {
                switch (handler)
                {
                    case Action action: action(); break;
                    case Action<PanelEvent> action: action(e); break;
                    case Delegate other: other.DynamicInvoke(other.Method.GetParameters().Length == 0 ? [] : [e]); break;
                }
            }
            switch (e.Name)
            {
                case "onescape": panel.OnEscape(e); break;
                case "ondrop": panel.OnDrop(e); break;
                case "onbuttontyped": panel.OnButtonTyped((ButtonEvent)e); break;
            }
        }
    }

    /// <summary>Builds the panel's tree again when it has none yet or its hash changed, then the panels inside.</summary>
    internal void Update()
    {
        if (!FromTree && (!built || BuildHash() != hash))
            Build();
        foreach (var child in children.ToList())
            child.Update();
    }

    void Build()
    {
        hash = BuildHash();
        using var builder = new RenderTreeBuilder();
        BuildRenderTree(builder);
        var top = Node.Read(builder.GetFrames());
        inner.Clear();
        if (top.Children is [{ Element: "root" } root])
        {
            inner.AddRange(root.Attributes);
            top = root;
        }
        Reconcile(top);
        var first = !built;
        built = true;
        OnAfterTreeRender(first);
    }

    /// <summary>Makes the children those the node holds, keeping each old child that stands at the same place.</summary>
    void Reconcile(Node node)
    {
        Text = node.Text;
        var old = children.ToList();
        children.Clear();
        var from = 0;
        foreach (var n in node.Children)
        {
            var index = old.FindIndex(from, p => p.Sequence == n.Sequence && p.ElementName == n.Element && Equals(p.Key, n.Key)
                && (n.Component == null ? p.FromTree : p.GetType() == n.Component));
            var child = index >= 0 ? old[index] : n.Component != null ? (Panel)Activator.CreateInstance(n.Component)
                : n.Element == "button" ? new Button() : new Panel();
            if (index >= 0)
                from = index + 1;
            else
                (child.Sequence, child.Key, child.ElementName, child.FromTree) = (n.Sequence, n.Key, n.Element, n.Component == null);
            Add(child);
            child.Apply(n.Attributes);
            if (child.FromTree)
                child.Reconcile(n);
            else
                child.Build();
            foreach (var capture in n.Captures)
                capture(new ElementReference(n.Sequence.ToString(CultureInfo.InvariantCulture), new PanelReference(child)));
            if (index < 0 && child.Has("autofocus"))
                FindRootPanel()?.Autofocus.Add(child);
        }
        var root = FindRootPanel();
        foreach (var gone in old.Except(children))
            gone.Removed(root);
    }

    /// <summary>Sets the parameters named by the attributes; keeps the other attributes (class, handlers...).</summary>
    void Apply(List<KeyValuePair<string, object>> attributes)
    {
        outer.Clear();
        var set = new HashSet<PropertyInfo>();
        foreach (var (name, value) in attributes)
        {
            if (name == RazorExtensions.Setter && value is Action<Panel> setter)
                setter(this);
            else if (Parameter(name) is { } property)
            {
                property.SetValue(this, Convert(value, property.PropertyType));
                set.Add(property);
            }
            else
                outer.Add(new(name, value));
        }
        // A parameter that an attribute set before and no longer sets goes back to its default.
        foreach (var property in parameters.Except(set))
            property.SetValue(this, property.PropertyType.IsValueType ? Activator.CreateInstance(property.PropertyType) : null);
        parameters = set;
    }

    PropertyInfo Parameter(string name) => GetType().GetProperties()
        .FirstOrDefault(p => p.Name.Equals(name, StringComparison.OrdinalIgnoreCase) && p.IsDefined(typeof(ParameterAttribute), true));

    static object Convert(object value, Type type)
    {
        if (value == null || type.IsInstanceOfType(value))
            return value;
        if (type == typeof(bool))
            return value is not false;
        return System.Convert.ChangeType(value, Nullable.GetUnderlyingType(type) ?? type, CultureInfo.InvariantCulture);
    }

    void Removed(RootPanel root)
    {
        if (root != null && root.Focused?.IsWithin(this) == true)
            root.Focused = null;
        if (root != null && root.Hovered?.IsWithin(this) == true)
            root.Hovered = null;
        Parent = null;
        foreach (var panel in Flatten())
            panel.OnDeleted();
    }

    internal IEnumerable<Panel> Flatten() => children.ToList().SelectMany(c => c.Flatten()).Prepend(this);

    // Text or state a control shows, for the text host's printout.
    internal virtual string HostText => null;

    void IComponent.Attach(RenderHandle renderHandle) => throw new NotSupportedException("Socotra panels are built by their host.");
    Task IComponent.SetParametersAsync(ParameterView parameters) => throw new NotSupportedException("Socotra panels are built by their host.");

    /// <summary>Lets a Razor @ref on an element fill a Panel field.</summary>
    public static implicit operator Panel(ElementReference reference) => (reference.Context as PanelReference)?.Panel;

    sealed class PanelReference(Panel panel) : ElementReferenceContext
    {
        public Panel Panel { get; } = panel;
    }
}

/// <summary>The top of a host's tree: it holds the focus and the hover.</summary>
public sealed class RootPanel : Panel
{
    public RootPanel() => FromTree = true;

    public Panel Focused { get; internal set; }
    internal Panel Hovered;
    // Panels built with autofocus, focused once the tree is built.
    internal readonly List<Panel> Autofocus = [];
}
