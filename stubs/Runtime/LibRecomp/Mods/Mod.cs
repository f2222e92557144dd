// Stand-in for LibRecomp.Mods (not to be had): one mod, a zip file with a manifest, a thumbnail and patches.
using System.IO.Compression;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace LibRecomp.Mods;

/// <summary>What a mod says of itself in its mod.json.</summary>
public sealed class Manifest
{
    string displayName;

    public string Id { get; init; }

    /// <summary>The name shown; the id when the manifest gives none.</summary>
    public string DisplayName { get => displayName ?? Id; init => displayName = value; }

    public string ShortDescription { get; init; } = "";
    public string Description { get; init; } = "";
    public string Version { get; init; } = "";
    public IReadOnlyList<string> Authors { get; init; } = [];

    /// <summary>The ids of the mods this one needs; they stay on while it is on.</summary>
    public IReadOnlyList<string> Dependencies { get; init; } = [];
}

public sealed class Mod
{
    const string ManifestEntry = "mod.json", PatchesEntry = "patches.dll";

    internal static readonly JsonSerializerOptions Json = new(JsonSerializerDefaults.Web)
    {
        Converters = { new JsonStringEnumConverter(JsonNamingPolicy.CamelCase) },
        WriteIndented = true,
    };

    // The first bytes of the image formats a thumbnail may be in: PNG, JPEG, GIF and BMP.
    static readonly byte[][] ImageSignatures = [[0x89, (byte)'P', (byte)'N', (byte)'G'], [0xFF, 0xD8, 0xFF], "GIF8"u8.ToArray(), "BM"u8.ToArray()];

    /// <summary>The mod's file.</summary>
    public string FilePath { get; }

    public Manifest Manifest { get; }
    public Config Config { get; }

    /// <summary>The thumbnail's image data; null when the mod has none or its data isn't an image.</summary>
    public byte[] Thumbnail { get; }

    internal bool HasPatches { get; }

    Mod(string path, Manifest manifest, Config config, byte[] thumbnail, bool hasPatches)
    {
        FilePath = path;
        Manifest = manifest;
        Config = config;
        Thumbnail = thumbnail;
        HasPatches = hasPatches;
    }

    /// <summary>Reads the mod in a file; InvalidDataException when the file is not a mod.</summary>
    public static Mod Load(string path)
    {
        using var zip = ZipFile.OpenRead(path);
        var entry = zip.GetEntry(ManifestEntry) ?? throw new InvalidDataException($"{path} holds no {ManifestEntry}.");
        Manifest manifest;
        List<ModOption> options;
        try
        {
            using var stream = entry.Open();
            using var document = JsonDocument.Parse(stream);
            manifest = document.RootElement.Deserialize<Manifest>(Json);
            options = document.RootElement.TryGetProperty("options", out var list) ? list.Deserialize<List<ModOption>>(Json) : [];
        }
        catch (JsonException e)
        {
            throw new InvalidDataException($"{path}: {ManifestEntry} is not a manifest: {e.Message}", e);
        }
        if (string.IsNullOrEmpty(manifest?.Id)) throw new InvalidDataException($"{path}: {ManifestEntry} gives no id.");

        var thumbnail = zip.Entries.FirstOrDefault(e => e.FullName == e.Name && Path.GetFileNameWithoutExtension(e.Name).Equals("thumbnail", StringComparison.OrdinalIgnoreCase));
        return new Mod(path, manifest, new Config(manifest.Id, options), Image(thumbnail), zip.GetEntry(PatchesEntry) != null);
    }

    static byte[] Image(ZipArchiveEntry entry)
    {
        if (entry == null) return null;
        using var stream = entry.Open();
        var data = new MemoryStream();
        stream.CopyTo(data);
        var bytes = data.ToArray();
        return ImageSignatures.Any(signature => bytes.AsSpan().StartsWith(signature)) ? bytes : null;
    }

    /// <summary>Loads the patch assembly, each time in a load context of its own.</summary>
    internal Assembly LoadPatches()
    {
        using var zip = ZipFile.OpenRead(FilePath);
        using var stream = zip.GetEntry(PatchesEntry).Open();
        var data = new MemoryStream();
        stream.CopyTo(data);
        return Assembly.Load(data.ToArray());
    }
}
