using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using AGBModern;
using LibRecomp;
using LibRecomp.Mods;
using PMDGreen.UI;
using RecompiledFuncs;
using Socotra;

namespace PMDGreen.Tests;

// Play from the program's start on the text host, with an empty ROM chosen: its start-up stops the game quickly.
[Collection("Runtime")]
public sealed class PlayJoinTests : ProgramOnHost
{
    public PlayJoinTests()
    {
        var rom = Path.Combine(data, "empty.gba");
        File.WriteAllBytes(rom, new byte[0x400]);
        Run("click Choose a ROM", "choose " + rom);
        Game.Stopped += Ended;
    }

    public override void Dispose()
    {
        // A game that runs while Q is held ends, so that no later test finds it running.
        host.Execute("release keys q");
        (Recomp.CurrentGame as Thread)?.Join(10000);
        Game.Stopped -= Ended;
        ModManager.Enable("main", false);
        ModManager.ApplyPatches(typeof(Funcs.Patches));
        Video.WaitForHost = null;
        Scheduler.Reset();
        base.Dispose();
    }

    readonly ManualResetEventSlim stopped = new();
    Thread game;
    // The status line as the game stopped, before the program's handler (added at Play, after this one) shows why.
    string statusAtTheStop;

    void Ended(string _)
    {
        (game, statusAtTheStop) = (Thread.CurrentThread, host.Status);
        stopped.Set();
    }

    // Waits until the game's thread has ended, and gives the host's printout.
    string WaitForTheStop()
    {
        Assert.True(stopped.Wait(10000));
        Assert.True(game.Join(10000));
        return host.Print();
    }

    // Plays with a mod whose patch of AgbMain runs the console a frame at a time, then returns: after one
    // frame, or, looping, once A is let go. Q, bound to A in the settings, is held.
    void PlayWithMod(bool loop)
    {
        var assembly = new PersistedAssemblyBuilder(new AssemblyName("ReturningMain"), typeof(object).Assembly);
        var type = assembly.DefineDynamicModule("ReturningMain").DefineType("Patches", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
        var il = type.DefineMethod("AgbMain", MethodAttributes.Public | MethodAttributes.Static, typeof(void), [typeof(RecompContext)]).GetILGenerator();
        var frame = il.DefineLabel();
        il.MarkLabel(frame);
        il.Emit(OpCodes.Ldsfld, typeof(Scheduler).GetField("Cycles"));
        il.Emit(OpCodes.Ldc_I8, (long)Video.LineCycles * Video.Lines);
        il.Emit(OpCodes.Add);
        il.Emit(OpCodes.Stsfld, typeof(Scheduler).GetField("Cycles"));
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, typeof(Recomp).GetMethod("HandleEvents"));
        if (loop)
        {
            // Again while bit 0 (A) of KEYINPUT is 0, pressed.
            il.Emit(OpCodes.Ldc_I4, 0x04000130);
            il.Emit(OpCodes.Ldc_I4_0);
            il.Emit(OpCodes.Call, typeof(Memory).GetMethod("Read16"));
            il.Emit(OpCodes.Ldc_I4_1);
            il.Emit(OpCodes.And);
            il.Emit(OpCodes.Brfalse, frame);
        }
        il.Emit(OpCodes.Ret);
        type.CreateType();
        Directory.CreateDirectory(ModManager.Folder);
        using (var zip = ZipFile.Open(Path.Combine(ModManager.Folder, "main.zip"), ZipArchiveMode.Create))
        {
            using (var writer = new StreamWriter(zip.CreateEntry("mod.json").Open())) writer.Write("""{ "id": "main" }""");
            using var patches = zip.CreateEntry("patches.dll").Open();
            assembly.Save(patches);
        }
        ModManager.Refresh();
        ModManager.Enable("main", true);
        launcher.Settings.Keyboard[Buttons.A] = ["Q"];
        host.Execute("hold keys q");
        host.Execute("click Play");
    }

    [Fact]
    public void PlayStartsTheGameAndTheHostShowsWhyItStopped()
    {
        launcher.Settings.MusicVolume = 40;
        host.Execute("click Play");
        var printout = WaitForTheStop();
        Assert.DoesNotContain("Play", printout);
        Assert.Matches(@"\(the game stopped: [\w.]+[ :,].*0x[0-9A-F]{8}", printout);
        Assert.Null(Recomp.CurrentGame);
        Assert.Equal(40, Sound.MusicVolume);
    }

    [Fact]
    public void AnEnabledModsPatchRunsAndAHeldKeyBoundInTheSettingsReachesItsFrame()
    {
        PlayWithMod(false);
        Assert.Contains("(the game stopped: AgbMain returned)", WaitForTheStop());
        Assert.Equal(0x3FE, Memory.Read16(0x04000130));
        Assert.Equal("game running: frame 1", statusAtTheStop);
    }

    [Fact]
    public void DuringAGameEscapeOpensTheSettingsWithModsLockedAndClosesThem()
    {
        PlayWithMod(true);
        Assert.Contains("GeneralPage", Run("keys escape"));
        Assert.Contains("button.action [disabled] \"Install Mods\"", Run("click Mods"));
        Assert.DoesNotContain("ConfigMenu", Run("keys escape"));
        Assert.Contains("ConfigMenu", Run("pad guide"));
    }
}
