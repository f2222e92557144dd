/*
 * Runs a guest Thumb routine on the shared RecompContext. Guest registers live in ctx, guest RAM
 * is reached through AGBModern.Memory, and each block adds its cost to the global Cycles counter,
 * running due scheduler events once Cycles reaches NextEvent. The routine saves R4–R7 and the
 * return address on the guest stack. It keeps its first argument (R0) and the low byte of its
 * second (R1). Only when the third argument's low byte is 26 or 27 does it scan a 16-slot table of
 * entity pointers. If no other valid entity in that table carries a byte equal to the kept R1
 * byte, it calls SetTempCutsceneFlag with 17 and writes 1 to a byte in guest memory.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static LibRecomp.Loads;
using static LibRecomp.Stores;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static RecompiledFuncs.Funcs;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            public static void HandleMankeyBossFaint(RecompContext ctx)
            {
                // The low bit of R14 carries the Thumb state flag, so it is cleared here. The
                // epilogue compares the popped return address against this value to choose between
                // a plain return and an indirect jump.
                uint __return_address = ctx.R14 & 0xFFFFFFFE;
                // Charges the prologue fetches before any guest work. If the charge reaches
                // NextEvent, pending scheduler events run first, so timing stays in step with the
                // guest.
                Cycles += ROMFetch(9, 1, 1, 0, 0); if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                uint HandleMankeyBossFaint_0 = ctx.R13;
                // Reserves five words below SP and stores R4, R5, R6, R7 and R14 in ascending
                // order, the layout of a Thumb PUSH {R4-R7, LR}. The epilogue reads them back at
                // the same offsets.
                uint HandleMankeyBossFaint_1 = HandleMankeyBossFaint_0 - 20;
                AGBModern.Memory.Write32(HandleMankeyBossFaint_1, ctx.R4);
                AGBModern.Memory.Write32(HandleMankeyBossFaint_1 + 4, ctx.R5);
                AGBModern.Memory.Write32(HandleMankeyBossFaint_1 + 8, ctx.R6);
                AGBModern.Memory.Write32(HandleMankeyBossFaint_1 + 12, ctx.R7);
                AGBModern.Memory.Write32(HandleMankeyBossFaint_1 + 16, ctx.R14);
                // The five stores hit consecutive words, so the cost charged for them is reduced
                // by SequentialSaving for the burst.
                Cycles -= SequentialSaving(HandleMankeyBossFaint_1, 5);
                ctx.R13 = HandleMankeyBossFaint_1 + 0;
                // R7 keeps the first argument for the whole routine. R4–R7 are callee-saved under
                // the ARM procedure call standard, so R7 survives the EntityIsValid calls in the
                // loop.
                ctx.R7 = ctx.R0;
                // Shifting left and then right by 24 keeps only the low byte. For example, R1 =
                // 0x1234 gives R6 = 0x34. R6 is the byte the loop compares against.
                ctx.R1 = ctx.R1 << 24;
                ctx.R6 = ctx.R1 >> 24;
                // The third argument's low byte plus 230 is formed in the top byte, so the sum
                // wraps modulo 256, and is then shifted back down. Low byte 26 gives 0, 27 gives
                // 1, 28 gives 2, and 0 gives 230.
                ctx.R2 = ctx.R2 << 24;
                ctx.R0 = (uint)(230ul);
                ctx.R0 = ctx.R0 << 24;
                ctx.R2 = ctx.R2 + ctx.R0;
                ctx.R2 = ctx.R2 >> 24;
                uint HandleMankeyBossFaint_2 = ctx.R2;
                uint HandleMankeyBossFaint_3 = (uint)(1ul);
                uint HandleMankeyBossFaint_4 = HandleMankeyBossFaint_2 - HandleMankeyBossFaint_3;
                ctx.N = (int)(HandleMankeyBossFaint_4) < 0;
                ctx.Z = HandleMankeyBossFaint_4 == 0;
                ctx.C = HandleMankeyBossFaint_2 >= HandleMankeyBossFaint_3;
                ctx.V = (int)((HandleMankeyBossFaint_2 ^ HandleMankeyBossFaint_3) & (HandleMankeyBossFaint_2 ^ HandleMankeyBossFaint_4)) < 0;
                // C set with Z clear means the unsigned value is above 1, so the search is skipped
                // and control goes straight to the epilogue. Only values 0 and 1 (low byte 26 or
                // 27) enter the else branch.
                if (ctx.C && !ctx.Z)
                {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
                else
                {
                    Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // R5 is the slot index, counting from 0. matchFound records whether the loop
                    // ended on a match rather than by running past the last slot.
                    ctx.R5 = (uint)(0ul);
                    bool matchFound = false;
                    while (true)
                    {
                        // Each pass charges its own fetch and wait cycles and checks for due
                        // events, so scheduled events still run during a long scan.
                        Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                        if (Cycles >= NextEvent) { Recomp.HandleEvents(ctx); }
                        // Slot address = (word stored at the fixed address put in R0) + 79244 +
                        // index × 4; for index 3 that is base + 79244 + 12. The word in that slot
                        // becomes R4, the candidate entity pointer. The base word is reloaded on
                        // every pass.
                        ctx.R0 = (uint)(33797144ul);
                        ctx.R0 = Word(ctx.R0, 1242647057u);
                        ctx.R1 = ctx.R5 << 2;
                        ctx.R2 = (uint)(79244ul);
                        ctx.R0 = ctx.R0 + ctx.R2;
                        ctx.R0 = ctx.R0 + ctx.R1;
                        ctx.R4 = Word(ctx.R0, 4156291003u);
                        uint HandleMankeyBossFaint_9 = ctx.R4;
                        uint HandleMankeyBossFaint_10 = (uint)(0ul);
                        uint HandleMankeyBossFaint_11 = HandleMankeyBossFaint_9 + HandleMankeyBossFaint_10;
                        ctx.N = (int)(HandleMankeyBossFaint_11) < 0;
                        ctx.Z = HandleMankeyBossFaint_11 == 0;
                        ctx.C = HandleMankeyBossFaint_11 < HandleMankeyBossFaint_9;
                        ctx.V = (int)((HandleMankeyBossFaint_9 ^ HandleMankeyBossFaint_11) & (HandleMankeyBossFaint_10 ^ HandleMankeyBossFaint_11)) < 0;
                        // R0 = R4 is the argument to EntityIsValid. Its return address 0x80897B5
                        // has the Thumb bit set, while the resume check uses the even 0x80897B4.
                        ctx.R0 = HandleMankeyBossFaint_11;
                        Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80897B5; Funcs.EntityIsValid(ctx);
                        // If the runtime is unwinding and TryResumeAt does not accept this resume
                        // point, the method returns at once without restoring the saved registers.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80897B4)) { return; }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // Only the low byte of EntityIsValid's result counts. A zero low byte
                        // skips the slot, whatever the upper bits hold.
                        ctx.R0 = ctx.R0 << 24;
                        uint HandleMankeyBossFaint_12 = ctx.R0;
                        ctx.Z = HandleMankeyBossFaint_12 == 0;
                        if (ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            Cycles += ROMFetch(2, 0, 0, 0, 0);
                            // A slot holding the same pointer as the first argument (R7) is
                            // skipped, so the entity passed in is never compared with itself.
                            uint HandleMankeyBossFaint_13 = ctx.R4 - ctx.R7;
                            ctx.Z = HandleMankeyBossFaint_13 == 0;
                            if (ctx.Z)
                            {
                                Cycles += ROMFetch(1, 1, 0, 0, 0);
                            }
                            else
                            {
                                Cycles += 2 + ROMFetch(1, 0, 2, 0, 2);
                                // For a valid, different entity, the code loads the word at entity
                                // + 112, adds 164, and reads the byte at that address. That byte
                                // is compared with R6, the kept low byte of the second argument.
                                ctx.R0 = Word(ctx.R4 + 112, 2013296640u);
                                ctx.R0 = ctx.R0 + 164;
                                ctx.R0 = AGBModern.Memory.Read8(ctx.R0, 3490500620u);
                                uint HandleMankeyBossFaint_14 = ctx.R0;
                                uint HandleMankeyBossFaint_15 = ctx.R6;
                                uint HandleMankeyBossFaint_16 = HandleMankeyBossFaint_14 - HandleMankeyBossFaint_15;
                                ctx.N = (int)(HandleMankeyBossFaint_16) < 0;
                                ctx.Z = HandleMankeyBossFaint_16 == 0;
                                ctx.C = HandleMankeyBossFaint_14 >= HandleMankeyBossFaint_15;
                                ctx.V = (int)((HandleMankeyBossFaint_14 ^ HandleMankeyBossFaint_15) & (HandleMankeyBossFaint_14 ^ HandleMankeyBossFaint_16)) < 0;
                                // Equal bytes end the scan with matchFound set, which skips the
                                // flag-setting path entirely.
                                if (ctx.Z)
                                {
                                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                                    matchFound = true;
                                    break;
                                }
                            }
                        }
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        // After R5 − 15, the signed "greater than" test (Z clear and N equal to V)
                        // stops the loop once R5 reaches 16. When no match occurs, slots 0 through
                        // 15 are each checked once.
                        ctx.R5 = ctx.R5 + 1;
                        uint HandleMankeyBossFaint_17 = ctx.R5;
                        uint HandleMankeyBossFaint_18 = (uint)(15ul);
                        uint HandleMankeyBossFaint_19 = HandleMankeyBossFaint_17 - HandleMankeyBossFaint_18;
                        ctx.N = (int)(HandleMankeyBossFaint_19) < 0;
                        ctx.Z = HandleMankeyBossFaint_19 == 0;
                        ctx.V = (int)((HandleMankeyBossFaint_17 ^ HandleMankeyBossFaint_18) & (HandleMankeyBossFaint_17 ^ HandleMankeyBossFaint_19)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V)
                        {
                            break;
                        }
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    if (!matchFound)
                    {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = (uint)(0ul);
                        uint HandleMankeyBossFaint_20 = ctx.R0;
                        uint HandleMankeyBossFaint_21 = (uint)(0ul);
                        uint HandleMankeyBossFaint_22 = HandleMankeyBossFaint_20 - HandleMankeyBossFaint_21;
                        ctx.N = (int)(HandleMankeyBossFaint_22) < 0;
                        ctx.Z = HandleMankeyBossFaint_22 == 0;
                        ctx.C = HandleMankeyBossFaint_20 >= HandleMankeyBossFaint_21;
                        ctx.V = (int)((HandleMankeyBossFaint_20 ^ HandleMankeyBossFaint_21) & (HandleMankeyBossFaint_20 ^ HandleMankeyBossFaint_22)) < 0;
                        if (!ctx.Z)
                        {
                            Cycles += ROMFetch(1, 1, 0, 0, 0);
                        }
                        else
                        {
                            // With no match, SetTempCutsceneFlag gets 17 in R0. The word at the
                            // same fixed address as the table base is then loaded again, because
                            // R0–R3 are not preserved across the call. The byte at that pointer +
                            // 2 is set to 1.
                            Cycles += ROMFetch(3, 0, 0, 0, 0);
                            uint HandleMankeyBossFaint_23 = (uint)(17ul);
                            ctx.N = (int)(HandleMankeyBossFaint_23) < 0;
                            ctx.Z = HandleMankeyBossFaint_23 == 0;
                            ctx.R0 = HandleMankeyBossFaint_23;
                            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 0x80897DB; Funcs.SetTempCutsceneFlag(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x80897DA)) { return; }
                            Cycles += 2 + ROMFetch(1, 2, 1, 1, 1);
                            ctx.R0 = (uint)(33797144ul);
                            ctx.R1 = Word(ctx.R0, 1887989896u);
                            uint HandleMankeyBossFaint_24 = (uint)(1ul);
                            ctx.N = (int)(HandleMankeyBossFaint_24) < 0;
                            ctx.Z = HandleMankeyBossFaint_24 == 0;
                            ctx.R0 = HandleMankeyBossFaint_24;
                            AGBModern.Memory.Write8(ctx.R1 + 2, (byte)ctx.R0);
                        }
                    }
                }
                // Epilogue: R4–R7 are restored from the frame. The saved R14 is then popped into
                // R0 rather than PC, so R0 ends holding the return address, not a result.
                Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint HandleMankeyBossFaint_25 = ctx.R13;
                uint HandleMankeyBossFaint_26 = HandleMankeyBossFaint_25;
                ctx.R4 = AGBModern.Memory.Read32(HandleMankeyBossFaint_26, 1191200512u);
                ctx.R5 = AGBModern.Memory.Read32(HandleMankeyBossFaint_26 + 4, 1191200512u);
                ctx.R6 = AGBModern.Memory.Read32(HandleMankeyBossFaint_26 + 8, 1191200512u);
                ctx.R7 = AGBModern.Memory.Read32(HandleMankeyBossFaint_26 + 12, 1191200512u);
                Cycles -= SequentialSaving(HandleMankeyBossFaint_26, 4);
                ctx.R13 = HandleMankeyBossFaint_25 + 16;
                uint HandleMankeyBossFaint_27 = ctx.R13;
                uint HandleMankeyBossFaint_28 = HandleMankeyBossFaint_27;
                ctx.R0 = AGBModern.Memory.Read32(HandleMankeyBossFaint_28, 3021517848u);
                ctx.R13 = HandleMankeyBossFaint_27 + 4;
                uint HandleMankeyBossFaint_29 = ctx.R0;
                Cycles += JumpCycles(HandleMankeyBossFaint_29, (HandleMankeyBossFaint_29 & 1) != 0);
                // A popped address equal to the entry R14 (Thumb bit ignored) means an ordinary
                // return to the C# caller. Any other target inside 0x808978A–0x80897EF, which
                // contains this method's own resume points such as 0x80897B4, cannot be entered
                // mid-method and raises JumpError. Targets elsewhere go to IndirectJump, and this
                // method returns.
                if ((HandleMankeyBossFaint_29 & ~1u) != __return_address)
                {
                    if ((HandleMankeyBossFaint_29 & ~1u) is >= 0x808978A and <= 0x80897EF)
                    {
                        throw Recomp.JumpError(nameof(HandleMankeyBossFaint), 0x80897E6, HandleMankeyBossFaint_29);
                    }
                    else
                    {
                        Recomp.IndirectJump(ctx, HandleMankeyBossFaint_29);
                        return;
                    }
                }
            }
        }
    }
}
