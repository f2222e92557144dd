using System.Text.Json;
using System.Text.Json.Serialization;
using AGBModern;
using LibRecomp;
using LibRecomp.Mods;
using RecompiledFuncs;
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
    private static readonly JsonSerializerOptions JsonOptions = new()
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
        Action changed = () =>
        {
            SaveSettings(settings);
            SetVolumes(settings);
        };
        Action<Action<IReadOnlyList<string>>> chooseFiles = chosen => host.ChooseFiles(true, chosen);
        // In the menus a controller button bound to Accept (Menu) acts as Return, one bound to Toggle Menu as Escape.
        host.MenuKey = button =>
            settings.ControllerMenu.GetValueOrDefault(MenuInput.Accept, []).Contains(button) ? "Return"
            : settings.ControllerMenu.GetValueOrDefault(MenuInput.Toggle, []).Contains(button) ? "Escape"
            : null;
        // Once Play has closed the launcher, Escape opens the settings over the game.
        host.Unhandled = (device, key) =>
        {
            if (device != Input.Keyboard || key != "Escape")
                return;
            ConfigMenu menu = null;
            menu = new ConfigMenu
            {
                Settings = settings,
                StartTab = ConfigTab.General,
                Changed = changed,
                Closed = () => menu.Delete(false),
                Quit = host.Quit,
                ChooseFiles = chooseFiles,
            };
            host.Show(menu);
        };
        Launcher launcher = null;
        launcher = new Launcher
        {
            HasROM = File.Exists(DataFolder.Rom),
            Settings = settings,
            SettingsChanged = changed,
            SelectROM = () => host.ChooseFiles(false, files =>
            {
                Directory.CreateDirectory(DataFolder.Path);
                File.Copy(files[0], DataFolder.Rom, true);
                launcher.HasROM = true;
            }),
            StartGame = () => StartGame(host, settings),
            Exit = host.Quit,
            ChooseFiles = chooseFiles,
            Version = typeof(Program).Assembly.GetName().Version?.ToString() ?? "",
        };
        host.Show(launcher);
        return launcher;
    }

    /// <summary>
    /// Play: runs the game in the data folder's ROM with the enabled mods' patches, and gives true so the
    /// launcher closes; false while a game runs. Each frame the held keys and buttons reach the keypad
    /// through their bindings, and the host shows the frame count, then why the game stopped.
    /// </summary>
    public static bool StartGame(TextHost host, Settings settings)
    {
        if (Recomp.CurrentGame != null)
            return false;
        SetVolumes(settings);
        host.Status = "game running: frame 0";
        Video.WaitForHost = () =>
        {
            Keypad.SetPressed(Pressed(settings.Keyboard, Input.Keyboard, host).Concat(Pressed(settings.Controller, Input.Gamepad, host)));
            host.Status = $"game running: frame {Video.Frame}";
            host.NextFrame();
        };
        Action<string> stopped = null;
        Game.Stopped += stopped = reason =>
        {
            Game.Stopped -= stopped;
            host.Status = $"the game stopped: {reason}";
        };
        Game.Start(File.ReadAllBytes(DataFolder.Rom), DataFolder.Save, () => ModManager.ApplyPatches(typeof(Funcs.Patches)));
        return true;
    }

    // The console buttons whose bound keys (or controller buttons) the host holds down.
    static IEnumerable<Buttons> Pressed(Dictionary<Buttons, string[]> bindings, InputDevice device, TextHost host) =>
        bindings.Where(binding => binding.Value.Any(name => host.IsHeld(device, name))).Select(binding => binding.Key);

    static void SetVolumes(Settings settings) => (Sound.Volume, Sound.MusicVolume) = (settings.Volume, settings.MusicVolume);

    /// <summary>The settings from the data folder, or the defaults when there are none.</summary>
    public static Settings LoadSettings() => File.Exists(DataFolder.Settings)
        ? JsonSerializer.Deserialize<Settings>(File.ReadAllText(DataFolder.Settings), JsonOptions)
        : new Settings();

    public static void SaveSettings(Settings settings)
    {
        Directory.CreateDirectory(DataFolder.Path);
        File.WriteAllText(DataFolder.Settings, JsonSerializer.Serialize(settings, JsonOptions));
    }
}
