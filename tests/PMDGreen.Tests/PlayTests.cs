using AGBModern;
using LibRecomp;
using RecompiledFuncs;

namespace PMDGreen.Tests;

[Collection("Runtime")]
public class PlayTests : IDisposable
{
    readonly string savePath = Path.GetTempFileName();

    public void Dispose()
    {
        Video.WaitForHost = null;
        Memory.Write16(0x04000200, 0);
        Scheduler.Reset();
        Memory.CloseSave();
        File.Delete(savePath);
    }

    /// <summary>Starts the game on <paramref name="rom"/> and waits for it to stop; gives why.</summary>
    string StartAndStop(byte[] rom)
    {
        string reason = null;
        Action<string> stopped = why => reason = why;
        Game.Stopped += stopped;
        try
        {
            Assert.True(Game.Start(rom, savePath).Join(10000));
        }
        finally
        {
            Game.Stopped -= stopped;
        }
        Assert.Null(Recomp.CurrentGame);
        return reason;
    }

    [Fact]
    public void StartUpCopiesTheRomDataIntoRam()
    {
        var rom = new byte[0x272724 + 1048];
        rom[0x270000] = 0x11; rom[0x270000 + 3019] = 0x22; // the EWRAM data, 3020 bytes
        rom[0x272724] = 0x33; rom[0x272724 + 1047] = 0x44; // the IWRAM data, 1048 bytes
        Memory.Write8(0x02000000, 0xEE);
        StartAndStop(rom);
        Assert.Equal(0x11, Memory.Read8(0x0203B038));
        Assert.Equal(0x22, Memory.Read8(0x0203B038 + 3019));
        Assert.Equal(0x33, Memory.Read8(0x03001B58));
        Assert.Equal(0x44, Memory.Read8(0x03001B58 + 1047));
        Assert.Equal(0, Memory.Read8(0x02000000)); // the rest of EWRAM cleared
    }

    [Fact]
    public void AStopNamesTheRoutineAndTheAddress()
    {
        // An empty ROM: the start-up goes until a routine it calls is not in the build, or a jump has no routine.
        string reason = StartAndStop(new byte[0x400]);
        Assert.Matches(@"^[\w.]+[ :,].*0x[0-9A-F]{8}", reason);
    }

    [Fact]
    public void AVBlankInterruptRunsTheCopyOfIntrMainToTheHandlerInItsTable()
    {
        var rom = new byte[0x400];
        for (int i = 0; i < 288; i++) rom[0x104 + i] = (byte)(i * 13 + 5); // IntrMain's code, as InitIntrTable copies it
        BitConverter.TryWriteBytes(rom.AsSpan(0x1D8), 0x0202D5D8u); // the word in it that gives the handler table
        BitConverter.TryWriteBytes(rom.AsSpan(0x304), 0x08000381u); // the table's VBlank entry
        StartAndStop(rom); // registers the routines, IntrMain where Init states it
        Memory.Reset();
        var ctx = new RecompContext { R0 = 0x08000300, R4 = 0x4444, R13 = Game.StackPointer, R14 = 0x08000001 };
        Funcs.InitIntrTable(ctx);
        (ushort Requested, uint CopyOffset, bool InEWRAM) seen = default;
        Recomp.JumpTable.Register(0x08000380, handlerCtx =>
        {
            seen = (Memory.Read16(0x04000202), Recomp.CopyOffset, Recomp.IsCopyInEWRAM);
            Memory.Write16(0x03007FF8, (ushort)(Memory.Read16(0x03007FF8) | 1)); // as the game's handler marks VBlank
            handlerCtx.R4 = 0;
        });
        Memory.Write16(0x04000004, 8); // DISPSTAT: VBlank interrupt on
        Memory.Write16(0x04000200, 1); // IE: VBlank
        int frames = 0;
        Video.WaitForHost = () => Assert.True(++frames < 3, "no interrupt in two frames");
        ctx.R14 = 0x08000001;
        Funcs.VBlankIntrWait(ctx);
        Assert.Equal((0, unchecked(0x0202D4B8u - 0x08000104u), true), seen); // IF acknowledged by IntrMain, which runs from its copy
        Assert.Equal((0u, false), (Recomp.CopyOffset, Recomp.IsCopyInEWRAM));
        Assert.Equal((0x4444u, Game.StackPointer), (ctx.R4, ctx.R13));
        Assert.Equal((1, 0), (Memory.Read16(0x04000200), Memory.Read16(0x04000202)));
    }

    [Fact]
    public void ReadFlashRunsTheHelperItCopiedOntoTheStack()
    {
        var rom = new byte[0xB06AC];
        for (int i = 0; i < 36; i++) rom[0xB0688 + i] = (byte)(i * 13 + 5); // ReadFlash_Core's code, as ReadFlash copies it
        StartAndStop(rom); // registers the routines, ReadFlash_Core where ReadFlash states it
        Memory.Reset();
        Memory.LoadSave(savePath);
        Memory.SaveData[0x3010] = 0x11; Memory.SaveData[0x3012] = 0x33;
        Memory.Write32(0x0203B020, 0x02000300); // the chip's record: 64 KiB, sectors of 1 << 12 bytes
        Memory.Write32(0x02000300, 0x10000);
        Memory.Write8(0x02000308, 12);
        var ctx = new RecompContext { R0 = 3, R1 = 0x10, R2 = 0x02000200, R3 = 3, R13 = Game.StackPointer, R14 = 0x08000001 };
        Funcs.ReadFlash(ctx);
        Assert.Equal([0x11, 0xFF, 0x33, 0], Memory.EWRAM[0x200..0x204]);
        Assert.Equal((Game.StackPointer, 0u, false), (ctx.R13, Recomp.CopyOffset, Recomp.IsUnwinding));
    }

    [Fact]
    public void AKeySetAsPressedReachesTheGame()
    {
        Keypad.SetPressed([Buttons.A, Buttons.Start]);
        var ctx = new RecompContext { R0 = 0x02000100, R13 = Game.StackPointer, R14 = 0x08000001 };
        Funcs.ReadKeyInput(ctx);
        Assert.Equal(0x3F6, Memory.Read16(0x04000130));
        Assert.Equal(0b1001, Memory.Read16(0x02000100));
    }

    [Fact]
    public void AByteTheGameProgramsIntoFlashReachesTheSaveFile()
    {
        Memory.LoadSave(savePath);
        Memory.Write8(0x02000200, 0x5A);
        Recomp.JumpTable.Register(0x08F00000, ctx => ctx.R0 = 0); // the wait for the chip, found by IdentifyFlash
        Memory.Write32(0x0203B018, 0x08F00001);
        var ctx = new RecompContext { R0 = 0x02000200, R1 = 0x0E001234, R13 = Game.StackPointer, R14 = 0x08000001 };
        Funcs.ProgramByte(ctx);
        var file = File.ReadAllBytes(savePath);
        Assert.Equal(0x20000, file.Length);
        Assert.Equal(0x5A, file[0x1234]);
        Assert.Equal(0xFF, file[0x1235]);
        Assert.Equal(0x5A, Memory.Read8(0x0E001234));
    }
}
