// Stand-in for LibRecomp.Mods (not to be had): the mods folder, which mods are on, their order, and their patches.
using System.Reflection;
using System.Text.Json;

namespace LibRecomp.Mods;

public static class ModManager
{
    // What is kept in mods.json in the data folder.
    sealed class State
    {
        public List<string> Enabled { get; set; } = [];
        public List<string> Order { get; set; } = [];
        public Dictionary<string, Dictionary<string, JsonElement>> Options { get; set; } = [];
    }

    static string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PMDGreen", "mods");
    static State state;
    static List<Mod> mods;
    static readonly Dictionary<FieldInfo, object> originals = [];

    /// <summary>The mods folder, in the data folder; setting it reads that data folder's choices again.</summary>
    public static string Folder
    {
        get => folder;
        set
        {
            folder = value;
            state = null;
            mods = null;
        }
    }

    static string StateFile => Path.Combine(Path.GetDirectoryName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder))), "mods.json");

    /// <summary>The mods in the folder, in the saved order; those not ordered yet come last, by file name.</summary>
    public static IReadOnlyList<Mod> Mods
    {
        get
        {
            if (mods == null) Refresh();
            return mods;
        }
    }

    // The saved choices, read with the mods at their first use.
    static State Choices
    {
        get
        {
            if (mods == null) Refresh();
            return state;
        }
    }

    /// <summary>Looks in the folder again; files that are not mods, and a second mod of the same id, are passed over.</summary>
    public static void Refresh()
    {
        state ??= File.Exists(StateFile) ? JsonSerializer.Deserialize<State>(File.ReadAllText(StateFile), Mod.Json) : new State();
        Directory.CreateDirectory(folder);
        var found = new List<Mod>();
        foreach (var path in Directory.GetFiles(folder).Order(StringComparer.Ordinal))
        {
            try
            {
                var mod = Mod.Load(path);
                if (!found.Any(other => other.Manifest.Id == mod.Manifest.Id)) found.Add(mod);
            }
            catch (Exception e) when (e is InvalidDataException or IOException)
            {
            }
        }
        mods = [.. found.OrderBy(mod => state.Order.IndexOf(mod.Manifest.Id) is var index and >= 0 ? index : int.MaxValue)];
    }

    /// <summary>Whether the mod was turned on; see IsAutoEnabled for the mods that are on because others need them.</summary>
    public static bool IsEnabled(string id) => Choices.Enabled.Contains(id);

    public static void Enable(string id, bool enabled)
    {
        Choices.Enabled.Remove(id);
        if (enabled) Choices.Enabled.Add(id);
        Save();
    }

    /// <summary>Whether another mod that is on depends on this one, so it stays on.</summary>
    public static bool IsAutoEnabled(string id)
    {
        var on = OnIds();
        return Mods.Any(mod => mod.Manifest.Id != id && on.Contains(mod.Manifest.Id) && mod.Manifest.Dependencies.Contains(id));
    }

    /// <summary>Moves a mod to a place in the order, the others keeping theirs among themselves.</summary>
    public static void SetIndex(string id, int index)
    {
        if (Mods.FirstOrDefault(mod => mod.Manifest.Id == id) is not { } moved) return;
        mods.Remove(moved);
        mods.Insert(Math.Clamp(index, 0, mods.Count), moved);
        state.Order = [.. mods.Select(mod => mod.Manifest.Id)];
        Save();
    }

    /// <summary>
    /// Sets the routine hooks (the static Action&lt;RecompContext&gt; fields of <paramref name="patches"/>) back
    /// to what they first held, then lets each mod that is on, in mod order, put its patches in place of the
    /// routines they are named after: a later mod wins.
    /// </summary>
    public static void ApplyPatches(Type patches)
    {
        var hooks = patches.GetFields(BindingFlags.Public | BindingFlags.Static).Where(field => field.FieldType == typeof(Action<RecompContext>)).ToDictionary(field => field.Name);
        foreach (var field in hooks.Values)
        {
            if (!originals.TryGetValue(field, out var original)) originals[field] = original = field.GetValue(null);
            field.SetValue(null, original);
        }

        var on = OnIds();
        foreach (var mod in Mods.Where(mod => mod.HasPatches && on.Contains(mod.Manifest.Id)))
        {
            var methods = mod.LoadPatches().GetExportedTypes()
                .Where(type => type.IsAbstract && type.IsSealed)
                .SelectMany(type => type.GetMethods(BindingFlags.Public | BindingFlags.Static));
            foreach (var method in methods)
            {
                if (method.ReturnType == typeof(void) && method.GetParameters() is [{ ParameterType: var parameter }] && parameter == typeof(RecompContext) && hooks.TryGetValue(method.Name, out var field))
                    field.SetValue(null, method.CreateDelegate<Action<RecompContext>>());
            }
        }
    }

    // The ids of the mods that are on: those enabled and, through their dependencies, those they need.
    static HashSet<string> OnIds()
    {
        var on = new HashSet<string>();
        var next = new Stack<string>(Mods.Select(mod => mod.Manifest.Id).Where(Choices.Enabled.Contains));
        while (next.TryPop(out var id))
        {
            if (!on.Add(id)) continue;
            foreach (var dependency in Mods.FirstOrDefault(mod => mod.Manifest.Id == id)?.Manifest.Dependencies ?? [])
                next.Push(dependency);
        }
        return on;
    }

    internal static Dictionary<string, JsonElement> OptionValues(string modId)
    {
        if (!Choices.Options.TryGetValue(modId, out var values)) Choices.Options[modId] = values = [];
        return values;
    }

    internal static void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(StateFile));
        File.WriteAllText(StateFile, JsonSerializer.Serialize(state, Mod.Json));
    }
}
