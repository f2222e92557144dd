// Stand-in for Socotra (not to be had): reads a RenderTreeBuilder's frames, markup included, as a tree of nodes.
using System.Net;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.RenderTree;

namespace Socotra;

/// <summary>An element or a component of a built tree, with its attributes, text and children.</summary>
sealed partial class Node
{
    public int Sequence;
    public string Element;
    public Type Component;
    public object Key;
    public string Text = "";
    public readonly List<KeyValuePair<string, object>> Attributes = [];
    public readonly List<Node> Children = [];
    public readonly List<Action<ElementReference>> Captures = [];

    public static Node Read(ArrayRange<RenderTreeFrame> frames)
    {
        var top = new Node();
        Read(frames.Array, 0, frames.Count, top);
        return top;
    }

    static void Read(RenderTreeFrame[] frames, int start, int end, Node parent)
    {
        for (var i = start; i < end; i++)
        {
            var frame = frames[i];
            switch (frame.FrameType)
            {
                case RenderTreeFrameType.Element or RenderTreeFrameType.Component:
                    var element = frame.FrameType == RenderTreeFrameType.Element;
                    var node = element
                        ? new Node { Sequence = frame.Sequence, Element = frame.ElementName, Key = frame.ElementKey }
                        : new Node { Sequence = frame.Sequence, Component = frame.ComponentType, Key = frame.ComponentKey };
                    var length = element ? frame.ElementSubtreeLength : frame.ComponentSubtreeLength;
                    Read(frames, i + 1, i + length, node);
                    parent.Children.Add(node);
                    i += length - 1;
                    break;
                case RenderTreeFrameType.Region:
                    Read(frames, i + 1, i + frame.RegionSubtreeLength, parent);
                    i += frame.RegionSubtreeLength - 1;
                    break;
                case RenderTreeFrameType.Attribute:
                    parent.Attributes.Add(new(frame.AttributeName, frame.AttributeValue));
                    break;
                case RenderTreeFrameType.Text:
                    parent.Text += frame.TextContent;
                    break;
                case RenderTreeFrameType.Markup:
                    ReadMarkup(frame.MarkupContent, frame.Sequence, parent);
                    break;
                case RenderTreeFrameType.ElementReferenceCapture:
                    parent.Captures.Add(frame.ElementReferenceCaptureAction);
                    break;
            }
        }
    }

    /// <summary>Markup content becomes elements too: tags with their attributes, and text.</summary>
    static void ReadMarkup(string markup, int sequence, Node parent)
    {
        var open = new Stack<Node>([parent]);
        foreach (Match m in Tag().Matches(markup))
        {
            if (m.Groups["text"].Success)
                open.Peek().Text += WebUtility.HtmlDecode(m.Value);
            else if (m.Groups["close"].Value == "/")
                open.Pop();
            else
            {
                var node = new Node { Sequence = sequence, Element = m.Groups["name"].Value };
                foreach (Match a in Attribute().Matches(m.Groups["attributes"].Value))
                    node.Attributes.Add(new(a.Groups[1].Value, WebUtility.HtmlDecode(a.Groups[2].Value)));
                open.Peek().Children.Add(node);
                if (m.Groups["empty"].Value != "/")
                    open.Push(node);
            }
        }
    }

    [GeneratedRegex("""<(?<close>/?)(?<name>[\w-]+)(?<attributes>[^>]*?)(?<empty>/?)>|(?<text>[^<]+)""")]
    private static partial Regex Tag();

    [GeneratedRegex(@"([\w-]+)=""([^""]*)""")]
    private static partial Regex Attribute();
}
