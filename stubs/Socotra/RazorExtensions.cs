// Stand-in for Socotra (not to be had): the builder helpers that the hand-converted panels call.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Socotra;

public static class RazorExtensions
{
    // The attribute that carries a setter of AddAttribute<T> or AddReferenceCapture; the panel calls it when built.
    internal const string Setter = "@set";

    public static void OpenElement(this RenderTreeBuilder builder, int sequence, string elementName, object key)
    {
        builder.OpenElement(sequence, elementName);
        if (key != null)
            builder.SetKey(key);
    }

    /// <summary>Opens a child panel of type T; CloseElement closes it.</summary>
    public static void OpenElement<T>(this RenderTreeBuilder builder, int sequence, object key = null) where T : Panel
    {
        builder.OpenComponent<T>(sequence);
        if (key != null)
            builder.SetKey(key);
    }

    public static void AddAttribute(RenderTreeBuilder builder, int sequence, string name, object value) =>
        builder.AddAttribute(sequence, name, value);

    /// <summary>Sets a value on the child panel opened last, through setter; value is what it sets.</summary>
    public static void AddAttribute<T>(this RenderTreeBuilder builder, int sequence, object value, Action<T> setter) where T : Panel =>
        builder.AddAttribute(sequence, Setter, new Action<Panel>(panel => setter((T)panel)));

    /// <summary>Hands the panel made for the element opened last to setter.</summary>
    public static void AddReferenceCapture<T>(this RenderTreeBuilder builder, int sequence, T current, Action<T> setter) where T : Panel =>
        // As a setter: the builder takes no attributes after a reference capture, and Launcher adds some.
        builder.AddAttribute(sequence, Setter, new Action<Panel>(panel => setter((T)panel)));

    public static void AddContent<T>(this RenderTreeBuilder builder, int sequence, T content)
    {
        if (content is RenderFragment fragment)
            builder.AddContent(sequence, fragment);
        else
            builder.AddContent(sequence, (object)content);
    }

    /// <summary>Where in the .razor file the next frames come from; the stand-in keeps no such record.</summary>
    public static void AddLocation(this RenderTreeBuilder builder, string file, int line, int column) { }
}
