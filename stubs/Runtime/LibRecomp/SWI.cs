// Stand-in for LibRecomp (not to be had): the BIOS calls the routines make, doing the console BIOS's work.
using AGBModern;

namespace LibRecomp;

public static partial class Recomp
{
    public static void SWI(RecompContext ctx, uint number)
    {
        switch (number)
        {
            case 0x02: Interrupts.Halt(ctx); break;
            case 0x03: Interrupts.Stop(ctx); break;
            case 0x05: Interrupts.IntrWait(ctx, true, 1); break; // VBlankIntrWait
            case 0x0B: CpuSet(ctx.R0, ctx.R1, ctx.R2); break;
            case 0x19: SoundBias(ctx.R0); break;
            case 0x2A: SoundGetJumpList(ctx.R0); break;
            case 0xAB: HostCall(ctx); break;
            default: throw new RecompError("SWI", ctx.R14, number, $"BIOS call 0x{number:X2} is not handled");
        }
    }

    /// <summary>
    /// Copies (or with bit 24, fills with the first unit) the count in bits 0-20 of halfwords, or
    /// of words with bit 26. The BIOS refuses a source inside itself.
    /// </summary>
    static void CpuSet(uint source, uint destination, uint control)
    {
        bool fill = (control & 1 << 24) != 0, words = (control & 1 << 26) != 0;
        uint count = control & 0x1FFFFF, unit = words ? 4u : 2u;
        if ((source & 0x0E000000) == 0) return;
        source &= ~(unit - 1);
        destination &= ~(unit - 1);
        for (uint i = 0; i < count; i++)
        {
            uint from = fill ? source : source + i * unit, to = destination + i * unit;
            if (words) Memory.Write32(to, Memory.Read32(from));
            else Memory.Write16(to, Memory.Read16(from));
        }
        Scheduler.Cycles += 30 + 6 * count; // about the BIOS loop's cost
    }

    /// <summary>SoundBias: moves SOUNDBIAS's level to 0 (R0 = 0) or to its middle, 0x200.</summary>
    static void SoundBias(uint level) =>
        Memory.Write16(0x04000088, (ushort)(Memory.Read16(0x04000088) & ~0x3FF | (level != 0 ? 0x200 : 0)));

    /// <summary>
    /// SoundGetJumpList: writes the 36 addresses of the BIOS's sound routines at R0. This BIOS
    /// has none of its own, so each entry is 0, the address of no routine.
    /// </summary>
    static void SoundGetJumpList(uint destination)
    {
        for (uint i = 0; i < 36; i++) Memory.Write32(destination + 4 * i, 0);
    }

    /// <summary>
    /// The host calls the C library makes (semihosting): R0 the operation, R1 its argument or the
    /// address of its argument words; the result goes in R0. The host's console is ":tt", opened as
    /// handles 1 (read), 2 (write) and 3 (append); the host has no other files.
    /// </summary>
    static void HostCall(RecompContext ctx)
    {
        uint Argument(uint i) => Memory.Read32(ctx.R1 + 4 * i);
        switch (ctx.R0)
        {
            case 1: // open: name, mode, name length
                var name = new byte[Argument(2)];
                for (int i = 0; i < name.Length; i++) name[i] = Memory.Read8(Argument(0) + (uint)i);
                ctx.R0 = System.Text.Encoding.ASCII.GetString(name) == ":tt" ? 1 + Argument(1) / 4 : uint.MaxValue;
                break;
            case 2: // close: handle
                ctx.R0 = Argument(0) is >= 1 and <= 3 ? 0 : uint.MaxValue;
                break;
            case 5: // write: handle, buffer, length; gives back the count not written
                if (Argument(0) is not (2 or 3)) { ctx.R0 = Argument(2); break; }
                var text = new byte[Argument(2)];
                for (int i = 0; i < text.Length; i++) text[i] = Memory.Read8(Argument(1) + (uint)i);
                using (var output = Argument(0) == 2 ? Console.OpenStandardOutput() : Console.OpenStandardError()) output.Write(text);
                ctx.R0 = 0;
                break;
            case 16: // clock: hundredths of a second the game has run
                ctx.R0 = (uint)(Scheduler.Cycles / (16777216 / 100));
                break;
            case 17: // time: seconds since 1970
                ctx.R0 = (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
                break;
            case 24: // exit, with the reason in R1
                throw new RecompError("exit", ctx.R14, ctx.R1, $"The game ended (reason 0x{ctx.R1:X}) at the call from 0x{ctx.R14 & ~1u:X8}");
            default:
                throw new RecompError("SWI", ctx.R14, ctx.R0, $"Host call {ctx.R0} is not handled");
        }
    }
}
