using System.IO.Compression;
using System.Reflection;
using System.Reflection.Emit;
using System.Text.Json;
using LibRecomp;
using LibRecomp.Mods;
using RecompiledFuncs;

namespace PMDGreen.Tests;

// ModManager and the routine hooks are static, so these run with the runtime's tests, one at a time.
[Collection("Runtime")]
public class ModTests : IDisposable
{
    readonly string folder = Path.Combine(Path.GetTempPath(), "pmdgreen-mods-" + Guid.NewGuid(), "mods");

    public ModTests()
    {
        Directory.CreateDirectory(folder);
        ModManager.Folder = folder;
    }

    public void Dispose() => Directory.Delete(Path.GetDirectoryName(folder), true);

    // Writes a mod file: the manifest as mod.json, then the other entries.
    string WriteMod(string file, object manifest, params (string Name, byte[] Data)[] entries)
    {
        var path = Path.Combine(folder, file);
        using var zip = ZipFile.Open(path, ZipArchiveMode.Create);
        using (var stream = zip.CreateEntry("mod.json").Open()) JsonSerializer.Serialize(stream, manifest);
        foreach (var (name, data) in entries)
        {
            using var stream = zip.CreateEntry(name).Open();
            stream.Write(data);
        }
        return path;
    }

    static string[] Ids => [.. ModManager.Mods.Select(mod => mod.Manifest.Id)];

    // A patch assembly with one public static class whose routine sets R0 to the value.
    static byte[] PatchAssembly(string name, params (string Routine, uint R0)[] routines)
    {
        var assembly = new PersistedAssemblyBuilder(new AssemblyName(name), typeof(object).Assembly);
        var type = assembly.DefineDynamicModule(name).DefineType("Patches", TypeAttributes.Public | TypeAttributes.Abstract | TypeAttributes.Sealed);
        foreach (var (routine, r0) in routines)
        {
            var il = type.DefineMethod(routine, MethodAttributes.Public | MethodAttributes.Static, typeof(void), [typeof(RecompContext)]).GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldc_I4, (int)r0);
            il.Emit(OpCodes.Stfld, typeof(RecompContext).GetField("R0"));
            il.Emit(OpCodes.Ret);
        }
        type.CreateType();
        var data = new MemoryStream();
        assembly.Save(data);
        return data.ToArray();
    }

    [Fact]
    public void ModsThatAnEnabledModDependsOnStayOn()
    {
        WriteMod("a.zip", new { id = "a", dependencies = new[] { "b" } });
        WriteMod("b.zip", new { id = "b", dependencies = new[] { "c" } });
        WriteMod("c.zip", new { id = "c" });

        ModManager.Enable("a", true);
        Assert.True(ModManager.IsAutoEnabled("b"));
        Assert.True(ModManager.IsAutoEnabled("c"));
        Assert.False(ModManager.IsAutoEnabled("a"));
        Assert.False(ModManager.IsEnabled("b"));

        ModManager.Enable("a", false);
        Assert.False(ModManager.IsAutoEnabled("c"));
    }

    [Fact]
    public void SetIndexMovesAModDownAndUp()
    {
        foreach (var id in new[] { "a", "b", "c", "d" }) WriteMod(id + ".zip", new { id });

        ModManager.SetIndex("a", 2);
        Assert.Equal(["b", "c", "a", "d"], Ids);
        ModManager.SetIndex("d", 0);
        Assert.Equal(["d", "b", "c", "a"], Ids);
    }

    [Fact]
    public void ChoicesAreKeptForTheNextStart()
    {
        WriteMod("a.zip", new { id = "a" });
        WriteMod("b.zip", new
        {
            id = "b",
            options = new object[]
            {
                new { type = "enum", id = "mode", name = "Mode", options = new[] { "Easy", "Hard" } },
                new { type = "number", id = "speed", name = "Speed", min = 1, max = 4, @default = 2 },
                new { type = "text", id = "name", name = "Name", @default = "Hero" },
            },
        });
        var config = ModManager.Mods[1].Config;
        Assert.Equal(2, config.GetNumber("speed"));

        ModManager.Enable("b", true);
        ModManager.SetIndex("b", 0);
        config.SetEnum("mode", 1);
        config.SetNumber("speed", 3.5);
        config.SetString("name", "Piplup");

        ModManager.Folder = folder;
        Assert.Equal(["b", "a"], Ids);
        Assert.True(ModManager.IsEnabled("b"));
        Assert.False(ModManager.IsEnabled("a"));
        config = ModManager.Mods[0].Config;
        Assert.Equal(1u, config.GetEnum("mode"));
        Assert.Equal(3.5, config.GetNumber("speed"));
        Assert.Equal("Piplup", config.GetString("name"));
    }

    [Fact]
    public void ALaterModsPatchWins()
    {
        WriteMod("first.zip", new { id = "first" }, ("patches.dll", PatchAssembly("First", ("RandInt", 1), ("Rand16Bit", 1))));
        WriteMod("second.zip", new { id = "second" }, ("patches.dll", PatchAssembly("Second", ("RandInt", 2))));
        ModManager.Enable("first", true);
        ModManager.Enable("second", true);
        var ctx = new RecompContext();
        try
        {
            ModManager.ApplyPatches(typeof(Funcs.Patches));
            Funcs.RandInt(ctx);
            Assert.Equal(2u, ctx.R0);
            Funcs.Rand16Bit(ctx);
            Assert.Equal(1u, ctx.R0);

            ModManager.SetIndex("second", 0);
            ModManager.ApplyPatches(typeof(Funcs.Patches));
            Funcs.RandInt(ctx);
            Assert.Equal(1u, ctx.R0);
        }
        finally
        {
            ModManager.Enable("first", false);
            ModManager.Enable("second", false);
            ModManager.ApplyPatches(typeof(Funcs.Patches));
        }
        Assert.Equal(Funcs.Original.RandInt, Funcs.Patches.RandInt);
    }

    [Fact]
    public void AFileThatIsNotAModIsRefused()
    {
        var text = Path.Combine(folder, "notes.zip");
        File.WriteAllText(text, "not a zip");
        var noManifest = Path.Combine(folder, "empty.zip");
        ZipFile.Open(noManifest, ZipArchiveMode.Create).Dispose();
        WriteMod("noid.zip", new { displayName = "No id" });
        WriteMod("mod.zip", new { id = "mod" });

        Assert.Throws<InvalidDataException>(() => Mod.Load(text));
        Assert.Throws<InvalidDataException>(() => Mod.Load(noManifest));
        Assert.Equal(["mod"], Ids);
    }

    [Fact]
    public void AThumbnailThatIsNotAnImageIsNone()
    {
        byte[] png = [0x89, (byte)'P', (byte)'N', (byte)'G', 0x0D, 0x0A, 0x1A, 0x0A];
        var text = Mod.Load(WriteMod("text.zip", new { id = "text" }, ("thumbnail.png", "hello"u8.ToArray())));
        var image = Mod.Load(WriteMod("image.zip", new { id = "image" }, ("thumbnail.png", png)));

        Assert.Null(text.Thumbnail);
        Assert.Equal(png, image.Thumbnail);
    }
}
