/*
 * Two guest routines run directly on the RecompContext registers and emulated memory, charging
 * cycles to Scheduler as they go. KnockOffMoveAction takes two pointers in R0 and R1 and runs a
 * chain of checks: AbilityIsActive, then HasHeldItem, then a flag bit. It either shows one of
 * three messages and returns 0, or clears three bytes, shows a message, calls sub_805A7D4 and
 * possibly WarpTarget, and returns 1. sub_805A7D4 builds a 120-byte stack record from two position
 * inputs, sets its pixel position and passes it to SpawnDroppedItem. Each routine saves
 * callee-saved registers on the emulated stack, restores them on exit, and returns early after any
 * call when Recomp.IsUnwinding is set and TryResumeAt refuses that call's return address.
 */
using System;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;
namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// R0 and R1 are the two inputs, kept in R6 and R5 for the whole body; the result in R0 is
        /// 0 on every message-only path and 1 after the full sequence.
        /// </summary>
        public static void KnockOffMoveAction(RecompContext ctx) {
            // Bit 0 only marks Thumb state, so it is masked off for the return-target comparison
            // at the end.
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 3, 5, 0, 3);
            // Pending scheduler events are serviced before any register or memory work.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R7 and LR as five words (20 bytes), with R4 at the lowest address,
            // matching the pop order at exit.
            uint pushBase = ctx.R13 - 20u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R7);
            Memory.Write32(pushBase + 16u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 5);
            ctx.R13 = pushBase;
            // R8 and R9 are copied into R6 and R7 and pushed from there, which is why R6 and R7
            // had to be saved first.
            ctx.R7 = ctx.R9;
            ctx.R6 = ctx.R8;
            uint highPushBase = ctx.R13 - 8u;
            Memory.Write32(highPushBase, ctx.R6);
            Memory.Write32(highPushBase + 4u, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPushBase, 2);
            ctx.R13 = highPushBase;
            ctx.R13 = ctx.R13 - 8;
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            // R9 takes the word at first input + 112, and R7 and R8 take the word at second input
            // + 112; these survive the calls below.
            ctx.R0 = Loads.Word(ctx.R6 + 112u, 1865379631u);
            ctx.R9 = ctx.R0;
            ctx.R7 = Loads.Word(ctx.R5 + 112u, 1275743242u);
            ctx.R8 = ctx.R7;
            ctx.R4 = 33742744;
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R6 + ((uint)0);
            // Adding zero leaves C and V false; N and Z come from R2 = 0 just below.
            ctx.C = ctx.R1 < ((uint)ctx.R6);
            ctx.V = (int)((ctx.R6 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is the resume address with bit 0 set; TryResumeAt is given the same address
            // minus 1.
            ctx.R14 = 134588139u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            // If an unwind is in progress and cannot resume here, the routine returns at once
            // without restoring registers.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588138u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // The second buffer lies 0x50 (80) bytes above the first.
            ctx.R4 = ctx.R4 + ((uint)0x50);
            ctx.R0 = ctx.R4;
            ctx.R1 = ctx.R5 + ((uint)0);
            ctx.C = ctx.R1 < ((uint)ctx.R5);
            ctx.V = (int)((ctx.R5 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134588151u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588150u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = ctx.R5 + ((uint)0);
            ctx.C = ctx.R0 < ((uint)ctx.R5);
            ctx.V = (int)((ctx.R5 ^ ctx.R0) & (((uint)0) ^ ctx.R0)) < 0;
            // Calls AbilityIsActive with R0 = second input and R1 = 44.
            ctx.R1 = 44;
            ctx.N = (int)ctx.R1 < 0;
            ctx.Z = ctx.R1 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134588159u;
            Funcs.AbilityIsActive(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588158u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte, so 0x100 counts as zero and 0x01 as
            // nonzero.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0;
            bool showFailure = !ctx.Z;
            if (showFailure)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 135253224;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls HasHeldItem with R0 = second input and R1 = 36.
                ctx.R0 = ctx.R5 + ((uint)0);
                ctx.C = ctx.R0 < ((uint)ctx.R5);
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (((uint)0) ^ ctx.R0)) < 0;
                ctx.R1 = 36;
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134588185u;
                Funcs.HasHeldItem(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588184u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.R2 = ctx.R0 >> 24;
                ctx.Z = ctx.R2 == 0;
                showFailure = !ctx.Z;
                if (showFailure)
                {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                    ctx.R0 = 135255420;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                    // The word at R7 + 96 is stored to [SP] so its lowest byte can be read back;
                    // if bit 0 is clear, the third message pointer is chosen and the failure path
                    // runs.
                    ctx.R0 = Loads.Word(ctx.R7 + 96u, 1181238888u);
                    Memory.Write32(ctx.R13, ctx.R0);
                    ctx.R0 = ctx.R13;
                    ctx.R1 = Memory.Read8(ctx.R0, 1074282504u);
                    ctx.R0 = 1;
                    ctx.R0 = ctx.R0 & ctx.R1;
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z)
                    {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
                        ctx.R0 = 135254412;
                        showFailure = true;
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // All three checks meet here: R0 holds a message pointer when showFailure is true.
            if (showFailure)
            {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The message argument is the word at the chosen address; R0 and R1 are the first
                // and second inputs.
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R5 + ((uint)0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < ((uint)ctx.R5);
                ctx.V = (int)((ctx.R5 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134588229u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588228u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // The return value is 0, with N and Z set to match.
                ctx.R0 = 0;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 4, 0);
                ctx.R0 = ctx.R8;
                ctx.R0 = ctx.R0 + ((uint)0x60);
                // R2 is still 0 here, so this zeroes the bytes at R8+0x60, +0x61 and +0x62.
                Memory.Write8(ctx.R0 + ((uint)2), (byte)ctx.R2);
                Memory.Write8(ctx.R0 + ((uint)1), (byte)ctx.R2);
                Memory.Write8(ctx.R0, (byte)ctx.R2);
                ctx.R0 = 135254384;
                ctx.R2 = Loads.Word(ctx.R0, 472456233u);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R5 + ((uint)0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < ((uint)ctx.R5);
                ctx.V = (int)((ctx.R5 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134588259u;
                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588258u))
                {
                    return;
                }
                Scheduler.Cycles += 8 + CPUTiming.ROMFetch(13, 5, 7, 3, 5);
                // The table at R4 has 4-byte entries indexed by the byte at R9 + 0x46; for
                // example, index 3 reads offset 12.
                ctx.R4 = 135218248;
                ctx.R3 = ctx.R9;
                ctx.R3 = ctx.R3 + ((uint)0x46);
                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R4;
                ctx.R2 = Loads.Halfword(ctx.R0, 2567018753u);
                // The 0xFFFF0000 mask keeps the high half of [SP+4] and places the entry's first
                // halfword in the low half.
                ctx.R0 = 4294901760;
                ctx.R1 = Loads.Word(ctx.R13 + ((uint)4), 1125204753u);
                ctx.R1 = ctx.R1 & ctx.R0;
                ctx.R1 = ctx.R1 | ctx.R2;
                Memory.Write32(ctx.R13 + ((uint)4), ctx.R1);
                ctx.R0 = Memory.Read8(ctx.R3, 419436800u);
                ctx.R0 = ctx.R0 << 2;
                ctx.R0 = ctx.R0 + ctx.R4;
                // The entry's second halfword goes into the high half, and the 0xFFFF mask keeps
                // the low half just written.
                ctx.R0 = Loads.Halfword(ctx.R0 + ((uint)2), 1242712594u);
                ctx.R0 = ctx.R0 << 16;
                ctx.R2 = 65535;
                ctx.R1 = ctx.R1 & ctx.R2;
                ctx.R1 = ctx.R1 | ctx.R0;
                Memory.Write32(ctx.R13 + ((uint)4), ctx.R1);
                // Arguments are R0 = first input, R1 = second input, R2 = SP (the copied word) and
                // R3 = SP+4 (the packed pair).
                ctx.R3 = ctx.R13 + ((uint)4);
                ctx.R0 = ctx.R6;
                ctx.R1 = ctx.R5 + ((uint)0);
                ctx.N = (int)ctx.R1 < 0;
                ctx.Z = ctx.R1 == 0;
                ctx.C = ctx.R1 < ((uint)ctx.R5);
                ctx.V = (int)((ctx.R5 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
                ctx.R2 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134588313u;
                Funcs.sub_805A7D4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588312u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Calls sub_80706A4 with R0 = second input and R1 = second input + 4.
                ctx.R1 = ctx.R5 + ((uint)4);
                ctx.R0 = ctx.R5 + ((uint)0);
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < ((uint)ctx.R5);
                ctx.V = (int)((ctx.R5 ^ ctx.R0) & (((uint)0) ^ ctx.R0)) < 0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134588321u;
                Funcs.sub_80706A4(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588320u))
                {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte skips WarpTarget; a nonzero one calls it with the two inputs and
                // R2 = R3 = 0.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 - 0 == 0;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R5 + ((uint)0);
                    ctx.C = ctx.R1 < ((uint)ctx.R5);
                    ctx.V = (int)((ctx.R5 ^ ctx.R1) & (((uint)0) ^ ctx.R1)) < 0;
                    ctx.R2 = 0;
                    ctx.R3 = 0;
                    ctx.N = (int)ctx.R3 < 0;
                    ctx.Z = ctx.R3 == 0;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134588339u;
                    Funcs.WarpTarget(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588338u))
                    {
                        return;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // Success result is 1.
                ctx.R0 = 1;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            // Releases the 8 local bytes; R3 and R4 serve as temporaries to restore R8 and R9
            // before R4-R7 are popped, which overwrites R4.
            ctx.R13 = ctx.R13 + 8;
            uint highPopBase = ctx.R13;
            ctx.R3 = Memory.Read32(highPopBase, 1184974497u);
            ctx.R4 = Memory.Read32(highPopBase + 4u, 1184974497u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(highPopBase, 2);
            ctx.R13 = highPopBase + 8u;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191724808u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191724808u);
            ctx.R7 = Memory.Read32(popBase + 12u, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 4);
            ctx.R13 = popBase + 16u;
            uint returnSlot = ctx.R13;
            // The return target is popped into R1 so the result in R0 survives.
            ctx.R1 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A target equal to the entry LR is a plain return. Otherwise, the unsigned
            // subtraction flags any target in [134588106, 134588372) as a jump error (lower
            // addresses wrap to large values and fail the test), and every other target goes
            // through IndirectJump.
            if ((target & 4294967294u) != returnAddress)
            {
                if ((target & 4294967294u) - 134588106u < 266u)
                {
                    throw Recomp.JumpError("KnockOffMoveAction", 134588352u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
        /// <summary>
        /// Inputs are R0, R1 (a pointer with signed halfwords at +4 and +6), R2 and R3 (a pointer
        /// to two halfwords). The routine fills a record at SP+4 and passes it to
        /// SetEntityPixelPos, SubstitutePlaceholderStringTags and SpawnDroppedItem.
        /// </summary>
        public static void sub_805A7D4(RecompContext ctx) {
            uint returnAddress = ctx.R14 & 4294967294u;
            Scheduler.Cycles += 6 + CPUTiming.ROMFetch(19, 8, 11, 4, 3);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
            {
                Recomp.HandleEvents(ctx);
            }
            // Pushes R4-R6 and LR, then pushes R8 through R6, then opens a 120-byte frame.
            uint pushBase = ctx.R13 - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = pushBase;
            ctx.R6 = ctx.R8;
            ctx.R13 = ctx.R13 - 4;
            Memory.Write32(ctx.R13, ctx.R6);
            ctx.R13 = ctx.R13 - ((uint)120);
            // The inputs are moved into callee-saved R8, R4 and R6 so they survive the three
            // calls.
            ctx.R8 = ctx.R0;
            ctx.R4 = ctx.R1;
            ctx.R6 = ctx.R2;
            // Record fields relative to SP+4: word 3 at offset 0, byte 1 at offset 32, byte 0 at
            // offsets 34 and 36, and R2 input at offset 112.
            ctx.R0 = 3;
            Memory.Write32(ctx.R13 + ((uint)4), ctx.R0);
            ctx.R0 = ctx.R13 + ((uint)40);
            ctx.R5 = 0;
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            ctx.R1 = ctx.R13 + ((uint)36);
            ctx.R0 = 1;
            Memory.Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R13;
            ctx.R0 = ctx.R0 + ((uint)38);
            Memory.Write8(ctx.R0, (byte)ctx.R5);
            Memory.Write32(ctx.R13 + ((uint)116), ctx.R6);
            ctx.R1 = ctx.R13 + ((uint)4);
            // Record offsets 4 and 6 receive R3 halfwords plus R1 halfwords, truncated to 16 bits;
            // for example, 0xFFFF + 2 stores 1.
            ctx.R0 = Loads.Halfword(ctx.R3, 411048064u);
            ctx.R2 = Loads.Halfword(ctx.R4 + ((uint)4), 2156429448u);
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write16(ctx.R1 + ((uint)4), (ushort)ctx.R0);
            ctx.R0 = Loads.Halfword(ctx.R3 + ((uint)2), 411048064u);
            ctx.R2 = Loads.Halfword(ctx.R4 + ((uint)6), 2160623816u);
            ctx.R0 = ctx.R0 + ctx.R2;
            Memory.Write16(ctx.R1 + ((uint)6), (ushort)ctx.R0);
            ctx.R1 = 4;
            // Each signed halfword v becomes ((v*3) << 3 + 4) << 8, which is (24v + 4) * 256; v =
            // 2 gives 52 * 256 = 13312. Negative v wraps as uint.
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 403249161u);
            ctx.R1 = ctx.R0 << 1;
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R1 = ctx.R1 << 3;
            ctx.R1 = ctx.R1 + ((uint)4);
            ctx.R1 = ctx.R1 << 8;
            ctx.R2 = 6;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R2, 403838994u);
            ctx.R2 = ctx.R0 << 1;
            ctx.R2 = ctx.R2 + ctx.R0;
            ctx.R2 = ctx.R2 << 3;
            {
                var sum = ctx.R2 + ((uint)4);
                ctx.V = (int)((ctx.R2 ^ sum) & (((uint)4) ^ sum)) < 0;
                ctx.R2 = sum;
            }
            // C is bit 24, the last bit that LSL #8 shifts out.
            ctx.C = (ctx.R2 & 16777216u) != 0;
            ctx.R2 = ctx.R2 << 8;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            // Calls SetEntityPixelPos with R0 = record, R1 = the x value and R2 = the y value
            // computed above.
            ctx.R0 = ctx.R13 + ((uint)4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134588463u;
            Funcs.SetEntityPixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588462u))
            {
                return;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 2, 1, 1, 0);
            ctx.R0 = ctx.R13 + ((uint)4);
            // Clears the halfword at record offset 38.
            Memory.Write16(ctx.R0 + ((uint)38), (ushort)ctx.R5);
            ctx.R0 = 33742424;
            ctx.R1 = ctx.R13 + ((uint)4);
            ctx.R2 = 0;
            ctx.N = (int)ctx.R2 < 0;
            ctx.Z = ctx.R2 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134588477u;
            Funcs.SubstitutePlaceholderStringTags(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588476u))
            {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 1, 1, 0, 0);
            // [SP] = 0 is passed as a fifth, stack-based argument; the call is
            // SpawnDroppedItem(first input, record, R2 input, 1).
            Memory.Write32(ctx.R13, ctx.R5);
            ctx.R0 = ctx.R8;
            ctx.R1 = ctx.R13 + ((uint)4);
            ctx.R2 = ctx.R6 + ((uint)0);
            ctx.C = ctx.R2 < ((uint)ctx.R6);
            ctx.V = (int)((ctx.R6 ^ ctx.R2) & (((uint)0) ^ ctx.R2)) < 0;
            ctx.R3 = 1;
            ctx.N = (int)ctx.R3 < 0;
            ctx.Z = ctx.R3 == 0;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134588491u;
            Funcs.SpawnDroppedItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134588490u))
            {
                return;
            }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Frees the 120-byte frame, restores R8 through R3, then pops R4-R6.
            ctx.R13 = ctx.R13 + ((uint)120);
            uint highPopBase = ctx.R13;
            ctx.R3 = Memory.Read32(highPopBase, 3161504880u);
            ctx.R13 = highPopBase + 4u;
            ctx.R8 = ctx.R3;
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191200512u);
            ctx.R5 = Memory.Read32(popBase + 4u, 1191200512u);
            ctx.R6 = Memory.Read32(popBase + 8u, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint returnSlot = ctx.R13;
            // The return target is popped into R0, replacing whatever SpawnDroppedItem left there.
            ctx.R0 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4u;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
            // A mismatched target in [134588374, 134588508) throws; anything else goes through
            // IndirectJump.
            if ((target & 4294967294u) != returnAddress)
            {
                if ((target & 4294967294u) - 134588374u < 134u)
                {
                    throw Recomp.JumpError("sub_805A7D4", 134588500u, target);
                }
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
