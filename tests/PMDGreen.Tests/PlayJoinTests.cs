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
    }

    public override void Dispose()
    {
        Video.WaitForHost = null;
        Scheduler.Reset();
        base.Dispose();
    }

    // Clicks Play, waits until the game's thread has ended, and gives the host's printout.
    string Play()
    {
        Thread game = null;
        using var stopped = new ManualResetEventSlim();
        Action<string> ended = _ =>
        {
            game = Thread.CurrentThread;
            stopped.Set();
        };
        Game.Stopped += ended;
        host.Execute("click Play");
        Assert.True(stopped.Wait(10000));
        Game.Stopped -= ended;
        Assert.True(game.Join(10000));
        return host.Print();
    }

    [Fact]
    public void PlayStartsTheGameAndTheHostShowsWhyItStopped()
    {
        launcher.Settings.MusicVolume = 40;
        var printout = Play();
        Assert.DoesNotContain("Play", printout);
        Assert.Matches(@"\(the game stopped: [\w.]+[ :,].*0x[0-9A-F]{8}", printout);
        Assert.Null(Recomp.CurrentGame);
        Assert.Equal(40, Sound.MusicVolume);
    }

    [Fact]
    public void AnEnabledModsPatchRunsAndAHeldKeyBoundInTheSettingsReachesItsFrame()
    {
        // A mod whose patch of AgbMain runs the console for a frame, then returns.
        var assembly = new PersistedAssemblyBuilder(new AssemblyName("ReturningMain"), typeof(object).Assembly);
        var type = assembly.DefineDynamicModule("ReturningMain").DefineType("Patches", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
        var il = type.DefineMethod("AgbMain", MethodAttributes.Public | MethodAttributes.Static, typeof(void), [typeof(RecompContext)]).GetILGenerator();
        il.Emit(OpCodes.Ldsfld, typeof(Scheduler).GetField("Cycles"));
        il.Emit(OpCodes.Ldc_I8, (long)Video.LineCycles * Video.Lines);
        il.Emit(OpCodes.Add);
        il.Emit(OpCodes.Stsfld, typeof(Scheduler).GetField("Cycles"));
        il.Emit(OpCodes.Ldarg_0);
        il.Emit(OpCodes.Call, typeof(Recomp).GetMethod("HandleEvents"));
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
        try
        {
            Assert.Contains("(the game stopped: AgbMain returned)", Play());
            Assert.Equal(0x3FE, Memory.Read16(0x04000130));
        }
        finally
        {
            ModManager.Enable("main", false);
            ModManager.ApplyPatches(typeof(Funcs.Patches));
        }
    }
}
