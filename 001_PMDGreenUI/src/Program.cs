using System.Text.Json;
using System.Text.Json.Serialization;
using LibRecomp.Mods;
using Socotra;

namespace PMDGreen.UI;

/// <summary>
/// The one folder of the player's files: PMDGreen under the user's local application data
/// (on Linux $XDG_DATA_HOME, else ~/.local/share).
/// </summary>
public static class DataFolder
{
    public static string Path => System.IO.Path.Combine(
        Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "PMDGreen");

    public static string Settings => System.IO.Path.Combine(Path, "settings.json");
    /// <summary>The chosen ROM, copied here.</summary>
    public static string Rom => System.IO.Path.Combine(Path, "rom.gba");
    /// <summary>The game's save memory.</summary>
    public static string Save => System.IO.Path.Combine(Path, "save.sav");
    public static string Mods => System.IO.Path.Combine(Path, "mods");
}

public static class Program
{
    private static readonly JsonSerializerOptions Json = new()
    {
        WriteIndented = true,
        Converters = { new JsonStringEnumConverter() },
    };

    public static void Main()
    {
        var host = new TextHost(Console.In, Console.Out);
        Start(host);
        host.Run();
    }

    /// <summary>Loads the settings and shows the launcher on the host, with every parameter joined.</summary>
    public static Launcher Start(TextHost host)
    {
        ModManager.Folder = DataFolder.Mods;
        var settings = LoadSettings();
        Launcher launcher = null;
        launcher = new Launcher
        {
            HasROM = File.Exists(DataFolder.Rom),
            Settings = settings,
            SettingsChanged = () => SaveSettings(settings),
            SelectROM = () => host.ChooseFiles(false, files =>
            {
                Directory.CreateDirectory(DataFolder.Path);
                File.Copy(files[0], DataFolder.Rom, true);
                launcher.HasROM = true;
            }),
            StartGame = StartGame,
            Exit = host.Quit,
            ChooseFiles = chosen => host.ChooseFiles(true, chosen),
            Version = typeof(Program).Assembly.GetName().Version?.ToString() ?? "",
        };
        host.Show(launcher);
        return launcher;
    }

    /// <summary>
    /// Play. The game is joined here; until then the launcher stays open (false).
    /// </summary>
    public static bool StartGame() => false;

    /// <summary>The settings from the data folder, or the defaults when there are none.</summary>
    public static Settings LoadSettings() => File.Exists(DataFolder.Settings)
        ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(DataFolder.Settings), Json)
        : new Settings();

    public static void SaveSettings(Settings settings)
    {
        Directory.CreateDirectory(DataFolder.Path);
        File.WriteAllText(DataFolder.Settings, JsonSerializer.Serialize(settings, Json));
    }
}
