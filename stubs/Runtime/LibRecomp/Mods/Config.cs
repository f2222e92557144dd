// Stand-in for LibRecomp.Mods (not to be had): a mod's options and the values chosen for them.
using System.Text.Json;

namespace LibRecomp.Mods;

public enum ConfigOptionType
{
    Enum,
    Number,
    Text,
}

/// <summary>One option as the manifest gives it.</summary>
public sealed class ModOption
{
    public ConfigOptionType Type { get; init; }
    public string Id { get; init; }
    public string Name { get; init; }
    public string Description { get; init; } = "";

    /// <summary>The choices of an enum option.</summary>
    public IReadOnlyList<string> Options { get; init; } = [];

    public double Min { get; init; }
    public double Max { get; init; } = 100;
    public double Step { get; init; } = 1;
    public int Precision { get; init; }
    public bool Percent { get; init; }

    /// <summary>The value until one is chosen: a choice's index, a number or a text.</summary>
    public JsonElement Default { get; init; }
}

/// <summary>A mod's options; a value set is saved with the mod choices in the data folder.</summary>
public sealed class Config(string modId, IReadOnlyList<ModOption> options)
{
    public IReadOnlyList<ModOption> Options { get; } = options;

    public uint GetEnum(string id) => Value(id) is { ValueKind: JsonValueKind.Number } value && value.TryGetUInt32(out var index) ? index : 0;

    public void SetEnum(string id, uint value) => Set(id, value);

    public double GetNumber(string id) => Value(id) is { ValueKind: JsonValueKind.Number } value ? value.GetDouble() : Option(id).Min;

    public void SetNumber(string id, double value) => Set(id, value);

    public string GetString(string id) => Value(id) is { ValueKind: JsonValueKind.String } value ? value.GetString() : "";

    public void SetString(string id, string value) => Set(id, value);

    ModOption Option(string id) => Options.First(option => option.Id == id);

    JsonElement Value(string id) => ModManager.OptionValues(modId).TryGetValue(id, out var value) ? value : Option(id).Default;

    void Set<T>(string id, T value)
    {
        ModManager.OptionValues(modId)[id] = JsonSerializer.SerializeToElement(value);
        ModManager.Save();
    }
}
