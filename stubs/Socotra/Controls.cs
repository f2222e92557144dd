// Stand-in for Socotra (not to be had): the controls the UI uses, keeping their state for the text host to show.
using System.Globalization;
using Microsoft.AspNetCore.Components;

namespace Socotra;

public class Button : Panel
{
    [Parameter] public RenderFragment ChildContent { get; set; }
    [Parameter] public bool Active { get; set; }

    /// <summary>True when a press on the button may drag it.</summary>
    public virtual bool WantsDrag => false;
}

/// <summary>A picture; the text host shows its name.</summary>
public sealed class Texture(string name)
{
    public string Name { get; } = name;

    /// <summary>A texture from the bytes of a PNG, JPEG, GIF or BMP file; other data throws InvalidDataException.</summary>
    public static Texture FromImage(byte[] data)
    {
        ReadOnlySpan<byte> bytes = data;
        if (bytes.StartsWith(new byte[] { 0x89, 0x50, 0x4E, 0x47 }) && bytes.Length >= 24)
            return new($"png {ReadBigEndian(bytes[16..])}x{ReadBigEndian(bytes[20..])}");
        if (bytes.StartsWith(new byte[] { 0xFF, 0xD8, 0xFF }))
            return new("jpeg");
        if (bytes.StartsWith("GIF8"u8))
            return new("gif");
        if (bytes.StartsWith("BM"u8))
            return new("bmp");
        throw new InvalidDataException("The data is not an image.");
    }

    static uint ReadBigEndian(ReadOnlySpan<byte> b) => (uint)(b[0] << 24 | b[1] << 16 | b[2] << 8 | b[3]);
}

public sealed class Image : Panel
{
    [Parameter] public Texture Texture { get; set; }

    internal override string HostText => Texture?.Name ?? "no image";
}

/// <summary>Shows an SVG file, read from beside the program.</summary>
public sealed class SvgPanel : Panel
{
    string src;
    string svg;

    public string Src
    {
        get => src;
        set
        {
            src = value;
            var path = Path.Combine(AppContext.BaseDirectory, value ?? "");
            svg = File.Exists(path) ? File.ReadAllText(path) : null;
        }
    }

    internal override string HostText => src + (svg == null ? " (missing)" : "");
}

public sealed class SliderControl : Panel
{
    [Parameter] public float Min { get; set; }
    [Parameter] public float Max { get; set; } = 100;
    [Parameter] public float Step { get; set; } = 1;
    [Parameter] public float Value { get; set; }
    [Parameter] public bool ShowValueTooltip { get; set; } = true;
    [Parameter] public Action<float> OnValueChanged { get; set; }

    /// <summary>Moves the slider to a typed value, kept within Min and Max.</summary>
    internal void Type(string text)
    {
        if (!float.TryParse(text, CultureInfo.InvariantCulture, out var value))
            return;
        Value = Math.Clamp(value, Min, Max);
        OnValueChanged?.Invoke(Value);
    }

    internal override string HostText => string.Create(CultureInfo.InvariantCulture, $"{Value} ({Min} to {Max})");
}

public sealed class SwitchControl : Panel
{
    [Parameter] public bool Value { get; set; }
    [Parameter] public string Label { get; set; }

    internal override string HostText => (Value ? "on" : "off") + $" \"{Label}\"";
}

public sealed class TextEntry : Panel
{
    [Parameter] public string Value { get; set; }
    [Parameter] public Action<string> OnTextEdited { get; set; }

    internal void Type(string text)
    {
        Value = text;
        OnTextEdited?.Invoke(text);
    }

    internal override string HostText => $"[{Value}]";
}
