/*
 * Three routines that carry out short ARM Thumb instruction sequences against a shared
 * RecompContext. They set registers and condition flags by hand, charge timing to the shared
 * Cycles counter, and run scheduled events once Cycles reaches NextEvent. ply_tune and ply_port
 * each keep the caller's return address in R12, make one nested call with R14 set to a resume
 * address, and then store bytes at addresses built from R1 or R0. m4aSoundVSync follows a pointer
 * and counts down a byte field; when the count runs out it reloads the field and rewrites words
 * and halfwords at fixed offsets from a base in R2. Each routine ends by comparing its exit target
 * with the return address captured on entry.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using static AGBModern.Scheduler;
using static AGBModern.Memory;

#region Declarations

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        public static void ply_tune(RecompContext ctx)
        {
            // tb is the caller's return address with the Thumb bit cleared; the exit check
            // compares against it to decide whether this method can simply return.
            uint tb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            // R12 keeps the caller's return address, because the nested call below overwrites R14
            // with its own resume address.
            ctx.R12 = ctx.R14;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AE8A3;
            ld_r3_tp_adr_i(ctx);
            // After an unwind, execution continues only if it can resume at this call site;
            // otherwise the method exits at once and leaves the unwind to finish.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE8A2)) return;
            Cycles += 1 + CPUTiming.ROMFetch(2, 2, 2, 1, 0);
            {
                // Only C and V are updated here, so N and Z keep their earlier values. Example:
                // R3=100 gives 36 with C=1, while R3=10 wraps to 0xFFFFFFCA with C=0, and its low
                // byte 0xCA is what gets stored next.
                uint ta = ctx.R3;
                uint tb_ = 64u;
                uint result = ta - tb_;
                ctx.C = ta >= tb_;
                ctx.V = unchecked((int)((ta ^ tb_) & (ta ^ result))) < 0;
                ctx.R3 = result;
            }
            Memory.Write8(ctx.R1 + 12u, (byte)ctx.R3);
            // Sets bits 2 and 3 of the byte at R1 and writes it back. A value of 0x01, for
            // example, becomes 0x0D.
            ctx.R3 = Memory.Read8(ctx.R1, 0x43134313);
            ctx.R2 = 12u;
            {
                uint result = ctx.R3 | ctx.R2;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.R3 = result;
            }
            Memory.Write8(ctx.R1, (byte)ctx.R3);
            uint target = ctx.R12;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // If the exit target equals the entry return address, the method returns normally. A
            // target inside this routine's own range throws, and any other target is dispatched
            // indirectly.
            if ((target & 0xFFFFFFFEu) != tb)
            {
                if ((target & 0xFFFFFFFEu) is >= 0x080AE89Eu and <= 0x080AE8AFu)
                    throw Recomp.JumpError("ply_tune", 0x080AE8AEu, target);
                Recomp.IndirectJump(ctx, target);
            }
        }


        public static void ply_port(RecompContext ctx)
        {
            uint tb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R12 = ctx.R14;
            // R2 comes from the word at R1+0x40. The byte it points to goes into R3, and R2 is
            // then advanced by one past that byte.
            ctx.R2 = Loads.Word(ctx.R1 + 0x40u, 0x32013201);
            ctx.R3 = Memory.Read8(ctx.R2, 0x48024802u);
            ctx.R2 = ctx.R2 + 1u;
            ctx.R0 = 67108960u;
            {
                uint ta = ctx.R0;
                uint tb_ = ctx.R3;
                // R0 becomes the fixed constant plus the byte just read; R0, R2 and R3 are live
                // going into the nested call.
                uint result = ta + tb_;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = result < ta;
                ctx.V = unchecked((int)((ta ^ result) & (tb_ ^ result))) < 0;
                ctx.R0 = result;
            }
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080AE8C1;
            _080AE73A(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080AE8C0)) return;
            Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
            // The stored byte and its address are whatever R3 and R0 hold after _080AE73A returns.
            Memory.Write8(ctx.R0, (byte)ctx.R3);
            uint target = ctx.R12;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != tb)
            {
                if ((target & 0xFFFFFFFEu) is >= 0x080AE8B2u and <= 0x080AE8C7u)
                    throw Recomp.JumpError("ply_port", 0x080AE8C2u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }


        public static void m4aSoundVSync(RecompContext ctx)
        {
            uint tb = ctx.R14 & 0xFFFFFFFEu;
            Cycles += 4 + CPUTiming.ROMFetch(2, 0, 1, 3, 1);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Loads.Word(0x080AEB74u, 0x4AAA4AAA);
            ctx.R0 = Loads.Word(ctx.R0, 0x68036803);
            ctx.R2 = Loads.Word(0x080AEB78u, 0x1A9B1A9B);
            ctx.R3 = Loads.Word(ctx.R0, 0x2B012B01);
            // R3 becomes the word at the dereferenced pointer minus the literal loaded into R2.
            ctx.R3 = ctx.R3 - ctx.R2;
            {
                uint ta = ctx.R3;
                uint tb_ = 1u;
                uint result = ta - tb_;
                ctx.N = unchecked((int)result) < 0;
                ctx.Z = result == 0;
                ctx.C = ta >= tb_;
                ctx.V = unchecked((int)((ta ^ tb_) & (ta ^ result))) < 0;
            }
            // C set with Z clear means the difference is unsigned-greater than 1, so the rest is
            // skipped. Only a difference of 0 or 1 reaches the countdown.
            if (ctx.C && !ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(0, 1, 2, 0, 1);
                // Read8 zero-extends the byte, so a count of 0 becomes 0xFFFFFFFF after the
                // decrement, and 0xFF is written back.
                ctx.R1 = Memory.Read8(ctx.R0 + 4u, 0x71017101);
                {
                    uint ta = ctx.R1;
                    uint tb_ = 1u;
                    uint result = ta - tb_;
                    ctx.N = unchecked((int)result) < 0;
                    ctx.Z = result == 0;
                    ctx.C = ta >= tb_;
                    ctx.V = unchecked((int)((ta ^ tb_) & (ta ^ result))) < 0;
                    ctx.R1 = result;
                }
                Memory.Write8(ctx.R0 + 4u, (byte)ctx.R1);
                // This is a signed greater-than test on the decremented count. 3→2 skips, while
                // 1→0 and 0→-1 both fall through to reload the count from offset 11.
                if (!ctx.Z && ctx.N == ctx.V)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 3, 1);
                    ctx.R1 = Memory.Read8(ctx.R0 + 11u, 0x4A0A4A0A);
                    Memory.Write8(ctx.R0 + 4u, (byte)ctx.R1);
                    ctx.R2 = 0x040000BCu;
                    ctx.R1 = Loads.Word(ctx.R2 + 8u, 0xD301D301);
                    {
                        // A left shift by 7 moves bit 25 of the loaded word into the carry, so C
                        // reports that bit.
                        uint result = ctx.R1 << 7;
                        ctx.C = (ctx.R1 & 0x02000000u) != 0u;
                        ctx.R1 = result;
                    }
                    // The constant is written to offset 8 only when bit 25 was set; otherwise that
                    // word is left alone.
                    if (!ctx.C)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //bcc
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                        ctx.R1 = 0x84400004u;
                        Memory.Write32(ctx.R2 + 8u, ctx.R1);
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Loads.Word(ctx.R2 + 20u, 0xD301D301);
                    {
                        uint result = ctx.R1 << 7;
                        ctx.C = (ctx.R1 & 0x02000000u) != 0u;
                        ctx.R1 = result;
                    }
                    if (!ctx.C)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0); //bcc
                    }
                    else
                    {
                        Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 1, 1);
                        ctx.R1 = 0x84400004u;
                        Memory.Write32(ctx.R2 + 20u, ctx.R1);
                    }
                    Cycles += CPUTiming.ROMFetch(3, 2, 1, 2, 0);
                    ctx.R1 = 4u;
                    // 4 shifted left by 8 gives 0x0400, which is written to offsets 10 and 22
                    // before the second value.
                    ctx.R1 = ctx.R1 << 8;
                    Memory.Write16(ctx.R2 + 10u, (ushort)ctx.R1);
                    Memory.Write16(ctx.R2 + 22u, (ushort)ctx.R1);
                    ctx.R1 = 182u;
                    {
                        // 182 shifted left by 8 gives 0xB600. Bit 24 of 182 is clear, so C ends up
                        // 0.
                        uint result = ctx.R1 << 8;
                        ctx.N = unchecked((int)result) < 0;
                        ctx.Z = result == 0;
                        ctx.C = (ctx.R1 & 0x01000000u) != 0u;
                        ctx.R1 = result;
                    }
                    Memory.Write16(ctx.R2 + 10u, (ushort)ctx.R1);
                    Memory.Write16(ctx.R2 + 22u, (ushort)ctx.R1);
                }
            }
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0); //bx lr
            // No nested call runs in this routine, so R14 still holds the caller's return address
            // and is used directly as the exit target.
            uint target = ctx.R14;
            Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            if ((target & 0xFFFFFFFEu) != tb)
            {
                if ((target & 0xFFFFFFFEu) is >= 0x080AE8CAu and <= 0x080AE913u)
                    throw Recomp.JumpError("m4aSoundVSync", 0x080AE908u, target);
                Recomp.IndirectJump(ctx, target);
            }
        }

    }
}

#endregion
