using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using LibRecomp.Mods;

namespace PMDGreen.UI;

/// <summary>
/// Copies mod files into the mods folder, one after another: a file that replaces an installed mod
/// waits for the user's answer, and one that is not a mod is reported, before the next is taken.
/// </summary>
public static class ModInstaller
{
    public static void Install(IReadOnlyList<string> files, Action<PromptRequest> ask) => InstallFrom(files, 0, ask);

    private static void InstallFrom(IReadOnlyList<string> files, int first, Action<PromptRequest> ask)
    {
        for (int index = first; index < files.Count; index++)
        {
            string file = files[index];
            // The prompts' answers go on with the files after this one.
            int rest = index + 1;
            Action next = () => InstallFrom(files, rest, ask);
            Mod mod;
            try
            {
                mod = Mod.Load(file);
            }
            catch (Exception e) when (e is InvalidDataException or IOException or UnauthorizedAccessException)
            {
                ask(new PromptRequest(
                    "Not a mod",
                    $"{Path.GetFileName(file)} is not a mod. A mod is a zip file with a mod.json manifest in it.")
                {
                    ConfirmText = "OK",
                    FocusConfirm = true,
                    Confirmed = next,
                });
                return;
            }

            Mod installed = ModManager.Mods.FirstOrDefault(other => other.Manifest.Id == mod.Manifest.Id);
            if (installed == null)
            {
                Copy(file, null);
                continue;
            }

            ask(new PromptRequest(
                $"Replace {installed.Manifest.DisplayName}?",
                $"{Path.GetFileName(file)} has the same id as the installed {installed.Manifest.DisplayName}, and installing it takes that one's place.")
            {
                ConfirmText = "Replace",
                CancelText = "Keep",
                ConfirmStyle = PromptButton.Danger,
                Confirmed = () =>
                {
                    Copy(file, installed);
                    next();
                },
                Canceled = next,
            });
            return;
        }

        ModManager.Refresh();
    }

    /// <summary>
    /// Copies the file into the mods folder under its own name, numbered when another file has the
    /// name, and removes the mod it replaces.
    /// </summary>
    private static void Copy(string file, Mod replaced)
    {
        string name = Path.GetFileNameWithoutExtension(file), extension = Path.GetExtension(file);
        string target = Path.Combine(ModManager.Folder, name + extension);
        for (int number = 2; File.Exists(target) && target != replaced?.FilePath; number++)
            target = Path.Combine(ModManager.Folder, $"{name} ({number}){extension}");

        if (Path.GetFullPath(file) != Path.GetFullPath(target))
            File.Copy(file, target, true);
        if (replaced != null && replaced.FilePath != target)
            File.Delete(replaced.FilePath);
        ModManager.Refresh();
    }
}
