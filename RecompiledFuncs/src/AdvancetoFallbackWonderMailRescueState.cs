/*
 * Three routines that work on a structure whose pointer is kept in the word at 0x203b2f8. Each
 * runs a Thumb-style routine on RecompContext registers, with R13 as the stack pointer and R14 as
 * the return address. Each adds cycle costs to the shared Cycles counter and services events once
 * Cycles reaches NextEvent. AdvancetoFallbackWonderMailRescueState calls sub_80144A4 with a
 * pointer to a four-byte stack slot; only when that returns zero does it pass the word at offset 4
 * of the structure to sub_802D1A0. sub_802DAA8 and sub_802DADC return 0 or 1 in R0: the first
 * checks one job slot, and the second walks eight 20-byte entries reached through the word at
 * 0x203b490.
 */
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
using static AGBModern.Scheduler;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        // Address: 0x802da84
        public static void AdvancetoFallbackWonderMailRescueState(RecompContext ctx)
        {
            // The entry return address is kept with bit 0 cleared so the final pop can be compared
            // with it; a match ends the method as a plain return to the caller.
            uint lr = ctx.R14 & ~1u;
            Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint addr = ctx.R13;
            // Pushes R14, and the next line reserves four more bytes, leaving R13 eight below its
            // entry value. The reserved slot's address is what sub_80144A4 receives in R0.
            Memory.Write32(addr - 0x4, ctx.R14); ctx.R13 = addr - 0x4;
            ctx.R13 = ctx.R13 - 4;
            ctx.R0 = ctx.R13;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the address after the call with bit 0 set, as a Thumb return address
            // would; the resume check below uses the same address without that bit.
            ctx.R14 = 0x802da8f;
            Funcs.sub_80144A4(ctx);
            // If the callee left an unwind in progress that cannot resume at this return point,
            // the method exits at once, without restoring R13 or jumping.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802da8e)) return;
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint tmp1 = ctx.R0;
            uint tmp2 = (uint)(0);
            uint result = tmp1 - tmp2;
            // The flags are written as a compare against zero would set them, but only Z decides
            // the branch.
            ctx.N = (int)(result) < 0;
            ctx.Z = result == 0;
            ctx.C = tmp1 >= tmp2;
            ctx.V = ((int)((tmp1 ^ tmp2) & (tmp1 ^ result)) < 0);
            if (ctx.Z)
            {
                Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                ctx.R0 = 0x203b2f8u;
                // Reads the structure pointer stored at 0x203b2f8 and then the word at offset 4 of
                // that structure, which sub_802D1A0 receives in R0.
                ctx.R0 = Word(ctx.R0, 0xf7fff7ff);
                ctx.R0 = Word(ctx.R0 + 0x4, 0xfb82fb82);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x802da9d;
                Funcs.sub_802D1A0(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802da9c)) return;
            }
            else
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Discards the four-byte local slot so that R13 points at the saved R14.
            ctx.R13 = ctx.R13 + 4;
            uint load_source1 = ctx.R13;
            // The saved R14 is popped into R0 and used as the jump target, so R0 holds that
            // address on exit.
            ctx.R0 = Memory.Read32(load_source1, 0x0);
            ctx.R13 = load_source1 + 4;
            uint jumpAddr = ctx.R0;
            Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            // When the popped address differs from the entry R14, a target inside this routine's
            // own range raises a JumpError, and any other target goes to Recomp.IndirectJump.
            if ((jumpAddr & ~1u) != lr)
            {
                if ((jumpAddr & ~1u) >= 0x802da86 && (jumpAddr & ~1u) < 0x802daa8) throw Recomp.JumpError("AdvancetoFallbackWonderMailRescueState", 0x802daa0u, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }

        // Address: 0x802daa8
        public static void sub_802DAA8(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(1, 2, 2, 3, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint addr = ctx.R13;
            { uint stack_addr = addr - 0x8; Memory.Write32(stack_addr, ctx.R4); Memory.Write32(stack_addr + 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(stack_addr, 2); }
            // Together with the two stores above, this pushes R4 and R14; R4 is used as scratch
            // and is restored by the pop at the end.
            ctx.R13 = addr - 0x8;
            ctx.R4 = 0x203b2f8u;
            // Takes the structure pointer from 0x203b2f8, and its byte at offset 0x10 becomes
            // GetJobSlotInfo's argument.
            ctx.R0 = Word(ctx.R4, 0xf069f069);
            ctx.R0 = Memory.Read8(ctx.R0 + 0x10, 0xf800f800);
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x802dab5;
            Funcs.GetJobSlotInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x802dab4)) return;
            Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
            // GetJobSlotInfo's result is used as a pointer; its bytes 0 and 4 are read below.
            ctx.R1 = ctx.R0;
            ctx.R4 = Word(ctx.R4, 0x28002800);
            // R4 now holds the structure pointer, and its byte 9 decides whether any slot check
            // runs.
            ctx.R0 = Memory.Read8(ctx.R4 + 0x9, 0xd00ad00a);
            uint tmp3 = ctx.R0;
            uint tmp4 = (uint)(0);
            uint result1 = tmp3 - tmp4;
            ctx.Z = result1 == 0;
            ctx.C = tmp3 >= tmp4;
            ctx.V = ((int)((tmp3 ^ tmp4) & (tmp3 ^ result1)) < 0);
            // A zero byte 9 skips every check and returns 1.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Memory.Read8(ctx.R1, 0xd007d007);
                uint tmp5 = ctx.R0;
                uint tmp6 = (uint)(5);
                uint result2 = tmp5 - tmp6;
                ctx.Z = result2 == 0;
                ctx.C = tmp5 >= tmp6;
                ctx.V = ((int)((tmp5 ^ tmp6) & (tmp5 ^ result2)) < 0);
                // A slot whose byte 0 is 5 also returns 1.
                if (ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R0 = Memory.Read8(ctx.R4 + 0xa, 0x42884288);
                    ctx.R1 = Memory.Read8(ctx.R1 + 4, 0xd103d103);
                    uint tmp7 = ctx.R0;
                    uint tmp8 = ctx.R1;
                    uint result3 = tmp7 - tmp8;
                    ctx.Z = result3 == 0;
                    ctx.C = tmp7 >= tmp8;
                    ctx.V = ((int)((tmp7 ^ tmp8) & (tmp7 ^ result3)) < 0);
                    // Returns 0 only when structure byte 0x0a equals slot byte 4. Example: byte 9
                    // = 2, slot byte 0 = 3, byte 0x0a = 7 and slot byte 4 = 7 gives 0, while slot
                    // byte 4 = 6 gives 1.
                    if (!ctx.Z)
                    {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else
                    {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        uint tmp9 = (uint)(0);
                        ctx.N = ((int)(tmp9) < 0);
                        ctx.Z = tmp9 == 0;
                        ctx.R0 = tmp9;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto block_L0;
                    }
                }
            }
            // Shared exit for the three cases that return 1; the zero result jumps past it
            // straight to block_L0.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp10 = (uint)(1);
            ctx.N = ((int)(tmp10) < 0);
            ctx.Z = tmp10 == 0;
            ctx.R0 = tmp10;
            block_L0:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4 and then the return address into R1, so R0 keeps the 0 or 1 result.
            uint load_source2 = ctx.R13;
            ctx.R4 = Memory.Read32(load_source2, 0x47084708);
            ctx.R13 = load_source2 + 4;
            uint load_source3 = ctx.R13;
            ctx.R1 = Memory.Read32(load_source3, 0xb510b510);
            ctx.R13 = load_source3 + 4;
            uint jumpAddr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1u) != lr)
            {
                if ((jumpAddr & ~1u) >= 0x802daaa && (jumpAddr & ~1u) < 0x802dadc) throw Recomp.JumpError("sub_802DAA8", 0x802dadau, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }

        // Address: 0x802dadc
        public static void sub_802DADC(RecompContext ctx)
        {
            uint lr = ctx.R14 & ~1u;
            Cycles += 3 + CPUTiming.ROMFetch(2, 2, 1, 3, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint addr = ctx.R13;
            { uint stack_addr = addr - 0x8; Memory.Write32(stack_addr, ctx.R4); Memory.Write32(stack_addr + 4, ctx.R14); Cycles -= CPUTiming.SequentialSaving(stack_addr, 2); }
            ctx.R13 = addr - 0x8;
            // R3 keeps 0x203b2f8 for the whole routine so that the loop can reread the structure
            // pointer; byte 9 of the structure is tested first.
            ctx.R3 = 0x203b2f8u;
            ctx.R0 = Word(ctx.R3, 0x28002800);
            ctx.R0 = Memory.Read8(ctx.R0 + 0x9, 0xd103d103);
            uint tmp1 = ctx.R0;
            uint tmp2 = (uint)(0);
            uint result = tmp1 - tmp2;
            ctx.Z = result == 0;
            ctx.C = tmp1 >= tmp2;
            ctx.V = ((int)((tmp1 ^ tmp2) & (tmp1 ^ result)) < 0);
            // A nonzero byte 9 goes on to the entry scan, and a zero byte 9 falls into block_L0,
            // which returns 1.
            if (!ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_L3;
            }
// Common exit that returns 1; the loop jumps here whenever an entry fails a check.
block_L0:
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            uint tmp11 = (uint)(1);
            ctx.N = ((int)(tmp11) < 0);
            ctx.Z = tmp11 == 0;
            ctx.R0 = tmp11;
            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto block_L2;
block_L3:
            Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            // R1 starts 0xf0 bytes past the pointer stored at 0x203b490, and R2 counts entries
            // from 0.
            ctx.R0 = 0x203b490u;
            ctx.R0 = Word(ctx.R0, 0x31f031f0);
            ctx.R1 = ctx.R0;
            ctx.R1 = ctx.R1 + 0xf0;
            ctx.R2 = 0;
            uint tmp3, tmp4, result1, tmp5, tmp6, result2, tmp7, tmp8, result3, tmp9, tmp10, result4;
block_L1:
            Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // Events are polled on every loop pass as well as on entry.
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R0 = Memory.Read8(ctx.R1, 0xd0f3d0f3);
            tmp3 = ctx.R0;
            tmp4 = (uint)(0);
            result1 = tmp3 - tmp4;
            ctx.Z = result1 == 0;
            ctx.C = tmp3 >= tmp4;
            ctx.V = ((int)((tmp3 ^ tmp4) & (tmp3 ^ result1)) < 0);
            // An entry whose first byte is 0 ends the scan with 1.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_L0;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            tmp5 = ctx.R0;
            tmp6 = (uint)(5);
            result2 = tmp5 - tmp6;
            ctx.Z = result2 == 0;
            ctx.C = tmp5 >= tmp6;
            ctx.V = ((int)((tmp5 ^ tmp6) & (tmp5 ^ result2)) < 0);
            // An entry whose first byte is 5 also ends the scan with 1.
            if (ctx.Z)
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_L0;
            }
            Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            tmp7 = ctx.R0;
            tmp8 = (uint)(5);
            result3 = tmp7 - tmp8;
            ctx.Z = result3 == 0;
            ctx.C = tmp7 >= tmp8;
            // This is an unsigned higher-than test. First bytes 1 to 4 skip the match check, and
            // only bytes above 5 require structure byte 0x0a to equal the entry's byte 4, which is
            // held in R4.
            if (!(ctx.C && !ctx.Z))
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Cycles += 3 + CPUTiming.ROMFetch(1, 0, 1, 2, 1);
                ctx.R0 = Word(ctx.R3, 0x790c790c);
                ctx.R0 = Memory.Read8(ctx.R0 + 0xa, 0x42a042a0);
                ctx.R4 = Memory.Read8(ctx.R1 + 4, 0xd1ead1ea);
                tmp9 = ctx.R0;
                tmp10 = ctx.R4;
                result4 = tmp9 - tmp10;
                ctx.Z = result4 == 0;
                ctx.C = tmp9 >= tmp10;
                ctx.V = ((int)((tmp9 ^ tmp10) & (tmp9 ^ result4)) < 0);
                // A mismatch returns 1, and a match moves on to the next entry.
                if (!ctx.Z)
                {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto block_L0;
                }
            }
            Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Steps to the next 20-byte entry and counts it.
            ctx.R1 = ctx.R1 + 0x14;
            ctx.R2 = ctx.R2 + 1;
            uint tmp12 = ctx.R2;
            uint tmp13 = (uint)(7);
            uint result5 = tmp12 - tmp13;
            ctx.N = ((int)(result5) < 0);
            ctx.Z = result5 == 0;
            ctx.C = tmp12 >= tmp13;
            ctx.V = ((int)((tmp12 ^ tmp13) & (tmp12 ^ result5)) < 0);
            // Loops while R2 is at most 7 as a signed value. Because the count rises before the
            // test, entries 0 through 7 are checked, and the last one sits at offset 0xf0 + 7 ×
            // 0x14 = 0x17c.
            if (!(!ctx.Z && ctx.N == ctx.V))
            {
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto block_L1;
            }
            // Reached only when all eight entries pass, so the routine returns 0.
            Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            uint tmp14 = (uint)(0);
            ctx.N = ((int)(tmp14) < 0);
            ctx.Z = tmp14 == 0;
            ctx.R0 = tmp14;
block_L2:
            Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint load_source4 = ctx.R13;
            ctx.R4 = Memory.Read32(load_source4, 0x47084708);
            ctx.R13 = load_source4 + 4;
            uint load_source5 = ctx.R13;
            // The return address is popped into R1, leaving the result in R0.
            ctx.R1 = Memory.Read32(load_source5, 0x0);
            ctx.R13 = load_source5 + 4;
            uint jumpAddr = ctx.R1;
            Cycles += CPUTiming.JumpCycles(jumpAddr, (jumpAddr & 1) != 0);
            if ((jumpAddr & ~1u) != lr)
            {
                // A popped address inside this routine's own range, other than the entry R14,
                // raises a JumpError; any other address goes to Recomp.IndirectJump.
                if ((jumpAddr & ~1u) >= 0x802dade && (jumpAddr & ~1u) < 0x802db28) throw Recomp.JumpError("sub_802DADC", 0x802db20u, jumpAddr);
                Recomp.IndirectJump(ctx, jumpAddr);
            }
        }
    }
}
