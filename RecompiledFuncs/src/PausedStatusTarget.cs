/*
 * Two routines with the same shape, run against emulated registers and memory, with
 * Scheduler.Cycles charged as they go. Each one saves the callee-saved registers on the emulated
 * stack and calls EntityIsValid on the R1 argument. It then gates on SafeguardIsActive, and for
 * InfatuateStatusTarget also on AbilityIsActive. It writes a code byte at offset 0xBC and a count
 * byte at 0xBD of the structure whose address is the word at offset 0x70 of that argument. It
 * displays a message chosen by those checks, calls UpdateStatusIconFlags, and restores the
 * registers. It returns by comparing the popped return word with the entry R14.
 */
using LibRecomp;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using Memory = AGBModern.Memory;
using Scheduler = AGBModern.Scheduler;
namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes R0 (kept in R6 and passed to SafeguardIsActive and the message call), R1 (kept
            /// in R4 and used as the entity for every check), R2 (its low byte, in R8, gates the
            /// SafeguardIsActive call), R3 (kept whole in R7, tested against 1 and stored plus one)
            /// and a fifth argument on the stack (its low byte, in R9, becomes SafeguardIsActive's
            /// R2).
            /// </summary>
            public static void PausedStatusTarget(RecompContext ctx) {
                // Keeps the caller's return address with bit 0 cleared. The epilogue compares the
                // popped return word against it to decide between a plain return and an
                // IndirectJump.
                uint var_R14 = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + ROMFetch(11, 2, 3, 0, 1);
                // Pending scheduler events are serviced once on entry, before any emulated memory
                // is touched.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as one 20-byte block, lowest register at the lowest
                // address, so the epilogue can read them back in the same order.
                uint temp_r3 = ctx.R13;
                uint temp_r2_2 = temp_r3 - 0x14U;
                Memory.Write32(temp_r2_2, ctx.R4);
                Memory.Write32(temp_r2_2 + 4, ctx.R5);
                Memory.Write32(temp_r2_2 + 8, ctx.R6);
                Memory.Write32(temp_r2_2 + 0xC, ctx.R7);
                Memory.Write32(temp_r2_2 + 0x10, ctx.R14);
                // The five stores count as one sequential burst, so the SequentialSaving amount
                // for that burst comes off the cycle total.
                Scheduler.Cycles -= SequentialSaving(temp_r2_2, 5);
                ctx.R13 = (uint)((int)temp_r3 - 0x14);
                // R8 and R9 are saved by first copying them into R7 and R6, then pushing those as
                // a second 8-byte block below the first. The stack now sits 0x1C bytes below where
                // it was on entry.
                ctx.R7 = ctx.R9;
                ctx.R6 = ctx.R8;
                uint temp_r2_3 = ctx.R13;
                uint temp_r2_4 = temp_r2_3 - 8U;
                Memory.Write32(temp_r2_4, ctx.R6);
                Memory.Write32(temp_r2_4 + 4, ctx.R7);
                Scheduler.Cycles -= SequentialSaving(temp_r2_4, 2);
                ctx.R13 = (uint)((int)temp_r2_3 - 8);
                // The arguments move into R4–R7, which later calls do not clobber; R0–R3 are then
                // free as scratch and for passing arguments.
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                ctx.R7 = ctx.R3;
                // The offset 0x1C equals the 0x14 + 8 bytes just pushed, so this reads the word
                // that was at the stack pointer on entry, which is the caller's fifth argument.
                ctx.R0 = Word((uint)((int)ctx.R13 + 0x1C), 236064274U);
                // A left shift by 24 followed by a logical right shift by 24 keeps only the low
                // byte. For example, 0x1234ABCD becomes 0xCD.
                ctx.R2 = ctx.R2 << 24;
                uint temp_r0_13 = ctx.R2;
                uint temp_r0_14 = temp_r0_13 >> (int)0x18U;
                ctx.R2 = temp_r0_14;
                ctx.R8 = temp_r0_14;
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_15 = ctx.R0;
                uint temp_r0_16 = temp_r0_15 >> (int)0x18U;
                ctx.R0 = temp_r0_16;
                ctx.R9 = temp_r0_16;
                // Passes R4 on as R0 while setting the flags as for an add of zero. C and V always
                // come out false because adding zero can't wrap or overflow.
                uint temp_r4 = ctx.R4;
                uint temp_r2_5 = temp_r4 + 0U;
                ctx.N = (int)temp_r2_5 < 0;
                ctx.Z = temp_r2_5 == 0U;
                ctx.C = temp_r2_5 < temp_r4;
                ctx.V = (int)((temp_r4 ^ temp_r2_5) & 0) < 0;
                ctx.R0 = temp_r2_5;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the call-site return value. The TryResumeAt marker after the call is
                // that value minus one, and the same pairing holds at every call below.
                ctx.R14 = 134701235U;
                Funcs.EntityIsValid(ctx);
                // When an unwind is in progress and TryResumeAt rejects this call site, the method
                // returns at once, skipping the epilogue and leaving the emulated stack as it is.
                if (IsUnwinding && !TryResumeAt(134701234U)) {
                return; }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result is tested. For example, a result of 0x100 shifts
                // to 0 and counts as false.
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_17 = ctx.R0;
                uint temp_r2_6 = 0U;
                uint temp_r0_18 = temp_r0_17 - temp_r2_6;
                ctx.N = (int)temp_r0_18 < 0;
                ctx.Z = temp_r0_18 == 0U;
                ctx.C = temp_r0_17 >= temp_r2_6;
                ctx.V = (int)((temp_r0_17 ^ temp_r2_6) & (temp_r0_17 ^ temp_r0_18)) < 0;
                // A zero low byte from EntityIsValid skips straight to the epilogue, with no
                // memory written.
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                    // R5 holds the word loaded from offset 0x70 of the entity. The 0xBC and 0xBD
                    // byte fields below are addressed from it.
                    ctx.R5 = Word((uint)((int)ctx.R4 + 0x70), 671098880U);
                    ctx.R0 = ctx.R8;
                    uint temp_r0_19 = ctx.R0;
                    ctx.Z = temp_r0_19 == 0U;
                    // When the low byte of R2 was zero, the SafeguardIsActive check is skipped
                    // entirely and execution goes on to the message setup.
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                        ctx.R0 = ctx.R6;
                        uint temp_r4_2 = ctx.R4;
                        uint temp_r1 = temp_r4_2 + 0U;
                        ctx.N = (int)temp_r1 < 0;
                        ctx.Z = temp_r1 == 0U;
                        ctx.C = temp_r1 < temp_r4_2;
                        ctx.V = (int)((temp_r4_2 ^ temp_r1) & 0) < 0;
                        ctx.R1 = temp_r1;
                        // SafeguardIsActive receives R0 = the first argument, R1 = the entity and
                        // R2 = the low byte of the stack argument.
                        ctx.R2 = ctx.R9;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701259U;
                        Funcs.SafeguardIsActive(ctx);
                        if (IsUnwinding && !TryResumeAt(134701258U)) {
                        return; }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint temp_r0_20 = ctx.R0;
                        uint temp_r2_7 = 0U;
                        uint temp_r0_21 = temp_r0_20 - temp_r2_7;
                        ctx.N = (int)temp_r0_21 < 0;
                        ctx.Z = temp_r0_21 == 0U;
                        ctx.C = temp_r0_20 >= temp_r2_7;
                        ctx.V = (int)((temp_r0_20 ^ temp_r2_7) & (temp_r0_20 ^ temp_r0_21)) < 0;
                        // A nonzero low byte from SafeguardIsActive jumps to the epilogue,
                        // skipping the message, the byte writes and the icon update.
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto block_15_posttmp;
                        }
                    }
                    // Reached when R8 was zero or SafeguardIsActive returned a zero low byte.
                    // SetMessageArgument_2 gets the fixed address 0x202DF98, the R5 structure and
                    // 0.
                    Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                    ctx.R0 = 0x202DF98U;
                    uint temp_r5 = ctx.R5;
                    uint temp_r2_9 = temp_r5 + 0U;
                    ctx.C = temp_r2_9 < temp_r5;
                    ctx.V = (int)((temp_r5 ^ temp_r2_9) & 0) < 0;
                    ctx.R1 = temp_r2_9;
                    uint temp_r0_22 = 0U;
                    ctx.N = (int)temp_r0_22 < 0;
                    ctx.Z = temp_r0_22 == 0U;
                    ctx.R2 = temp_r0_22;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701275U;
                    Funcs.SetMessageArgument_2(ctx);
                    if (IsUnwinding && !TryResumeAt(134701274U)) {
                    return; }
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R1 = ctx.R5;
                    ctx.R1 = ctx.R1 + 0xBCU;
                    // Reads the code byte at offset 0xBC. A value of 3 takes the branch that
                    // leaves both byte fields unchanged.
                    ctx.R0 = Memory.Read8(ctx.R1, 3491090453U);
                    uint temp_r2_8 = ctx.R0 - 3U;
                    ctx.Z = temp_r2_8 == 0U;
                    if (ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(5, 2, 2, 0, 0);
                        ctx.R0 = 3U;
                        // Stores 3 in the code byte, then stores R7 + 1 in the byte at 0xBD,
                        // truncated to 8 bits. For example, R3 = 2 stores 3, while R3 = 0xFF
                        // stores 0.
                        Memory.Write8(ctx.R1, (byte)ctx.R0);
                        ctx.R1 = ctx.R7 + 1U;
                        ctx.R0 = ctx.R5;
                        ctx.R0 = ctx.R0 + 0xBDU;
                        Memory.Write8(ctx.R0, (byte)ctx.R1);
                        // nullsub_72 is called with the entity in R0 before the message is chosen.
                        uint temp_r4_3 = ctx.R4;
                        uint temp_r1_4 = temp_r4_3 + 0U;
                        ctx.N = (int)temp_r1_4 < 0;
                        ctx.Z = temp_r1_4 == 0U;
                        ctx.C = temp_r1_4 < temp_r4_3;
                        ctx.V = (int)((temp_r4_3 ^ temp_r1_4) & 0) < 0;
                        ctx.R0 = temp_r1_4;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701303U;
                        Funcs.nullsub_72(ctx);
                        if (IsUnwinding && !TryResumeAt(134701302U)) {
                        return; }
                        Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                        // Compares the full 32-bit R7 with 1. R7 == 1 selects the word at
                        // 0x80FB480, and any other value selects the word at 0x80FB4D4.
                        uint temp_r2_13 = ctx.R7 - 1U;
                        ctx.Z = temp_r2_13 == 0U;
                        if (!ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                            ctx.R0 = 0x80FB480U;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto block_14;
                        }
                        Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
                        ctx.R0 = 0x80FB4D4U;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_14;
                    }
                    // Code byte already 3: R7 == 1 selects the word at 0x80FB4B0 through block_14.
                    // Any other R7 goes to block_9 and the word at 0x80FB4F0.
                    Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                    uint temp_r2_10 = ctx.R7 - 1U;
                    ctx.Z = temp_r2_10 == 0U;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        goto block_9_posttmp;
                    }
                    Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
                    ctx.R0 = 0x80FB4B0U;
                    // Shared by the three cases that leave an address in R0. The word loaded from
                    // that address becomes R2 for the message call, which also gets R0 = the first
                    // argument and R1 = the entity.
                    block_14: ;
                    Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R6;
                    uint temp_r4_4 = ctx.R4;
                    uint temp_r1_6 = temp_r4_4 + 0U;
                    ctx.N = (int)temp_r1_6 < 0;
                    ctx.Z = temp_r1_6 == 0U;
                    ctx.C = temp_r1_6 < temp_r4_4;
                    ctx.V = (int)((temp_r4_4 ^ temp_r1_6) & 0) < 0;
                    ctx.R1 = temp_r1_6;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701345U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134701344U)) {
                    return; }
                    Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                    // Both message paths then meet at block_13 for the icon update.
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto block_13_posttmp;
                    // Same message call as block_14, with the word at 0x80FB4F0 as R2. It is
                    // reached only when the code byte was already 3 and R7 is not 1.
                    block_9_posttmp:
                    Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                    ctx.R0 = 0x80FB4F0U;
                    ctx.R2 = Word(ctx.R0, 471931937U);
                    ctx.R0 = ctx.R6;
                    uint temp_r4_5 = ctx.R4;
                    uint temp_r1_8 = temp_r4_5 + 0U;
                    ctx.N = (int)temp_r1_8 < 0;
                    ctx.Z = temp_r1_8 == 0U;
                    ctx.C = temp_r1_8 < temp_r4_5;
                    ctx.V = (int)((temp_r4_5 ^ temp_r1_8) & 0) < 0;
                    ctx.R1 = temp_r1_8;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701365U;
                    Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                    if (IsUnwinding && !TryResumeAt(134701364U)) {
                    return; }
                    // Every path that reached the message setup ends here with
                    // UpdateStatusIconFlags on the entity.
                    block_13_posttmp: ;
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    uint temp_r4_6 = ctx.R4;
                    uint temp_r1_9 = temp_r4_6 + 0U;
                    ctx.N = (int)temp_r1_9 < 0;
                    ctx.Z = temp_r1_9 == 0U;
                    ctx.C = temp_r1_9 < temp_r4_6;
                    ctx.V = (int)((temp_r4_6 ^ temp_r1_9) & 0) < 0;
                    ctx.R0 = temp_r1_9;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701371U;
                    Funcs.UpdateStatusIconFlags(ctx);
                    if (IsUnwinding && !TryResumeAt(134701370U)) {
                    return; }
                }
                // The epilogue undoes the two pushes in reverse: first the 8-byte block holding
                // R8/R9, then R4–R7, then the return word.
                block_15_posttmp: ;
                Scheduler.Cycles += 3 + ROMFetch(1, 0, 2, 1, 2);
                uint temp_r3_2 = ctx.R13;
                uint temp_r2_18 = temp_r3_2 + 0U;
                // The saved R8/R9 values are read into R3 and R4 and then copied back. R4 is then
                // overwritten by the next pop, so the temporaries leave nothing behind.
                ctx.R3 = Memory.Read32(temp_r2_18, 1184974497U);
                ctx.R4 = Memory.Read32(temp_r2_18 + 4, 1184974497U);
                Scheduler.Cycles -= SequentialSaving(temp_r2_18, 2);
                ctx.R13 = (uint)((int)temp_r3_2 + 8);
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                uint temp_r2_19 = ctx.R13;
                uint temp_r2_20 = temp_r2_19 + 0U;
                ctx.R4 = Memory.Read32(temp_r2_20, 1191200512U);
                ctx.R5 = Memory.Read32(temp_r2_20 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(temp_r2_20 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(temp_r2_20 + 12, 1191200512U);
                Scheduler.Cycles -= SequentialSaving(temp_r2_20, 4);
                ctx.R13 = (uint)((int)temp_r2_19 + 0x10);
                uint temp_r3_3 = ctx.R13;
                uint temp_r2_21 = temp_r3_3 + 0U;
                // The return word goes into R0, not R14, so R0 no longer holds any call result
                // when the method ends.
                ctx.R0 = Memory.Read32(temp_r2_21, 0);
                ctx.R13 = (uint)((int)temp_r3_3 + 4);
                // JumpCycles is charged with the target and its bit 0 flag, the bit that selects
                // the instruction set on the return.
                Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // Equal to the entry R14 means a normal return to the C# caller. Any other target
                // must be dispatched explicitly.
                if (var_R14 != (ctx.R0 & ~1u)) {
                    uint addr = ctx.R0 & ~1u;
                    // A target inside 0x8076092–0x807614B throws JumpError naming this method and
                    // 0x8076144 rather than dispatching.
                    if (addr >= 0x8076092 && addr <= 0x807614B) {
                        throw Recomp.JumpError("PausedStatusTarget", 0x8076144U, ctx.R0);
                    }
                    // Any other mismatched target is handed to IndirectJump with the full word,
                    // low bit included.
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }

            /// <summary>
            /// Same frame layout as PausedStatusTarget but without the R8/R9 block. R0 is kept in
            /// R6, R1 is the entity in R4, and the low byte of R2 is in R7; R3 and stack arguments
            /// are not read.
            /// </summary>
            public static void InfatuateStatusTarget(RecompContext ctx) {
                uint var_R14 = ctx.R14 & ~1u;
                Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                // Pushes R4–R7 and R14 as a 20-byte block. Only R4–R7 are restored from it, and
                // the R14 slot comes back as the return word.
                uint temp_r3 = ctx.R13;
                uint temp_r2_2 = temp_r3 - 0x14U;
                Memory.Write32(temp_r2_2, ctx.R4);
                Memory.Write32(temp_r2_2 + 4, ctx.R5);
                Memory.Write32(temp_r2_2 + 8, ctx.R6);
                Memory.Write32(temp_r2_2 + 0xC, ctx.R7);
                Memory.Write32(temp_r2_2 + 0x10, ctx.R14);
                Scheduler.Cycles -= SequentialSaving(temp_r2_2, 5);
                ctx.R13 = (uint)((int)temp_r3 - 0x14);
                ctx.R6 = ctx.R0;
                ctx.R4 = ctx.R1;
                // R7 keeps only the low byte of R2. For example, 0x00000301 gives 1.
                ctx.R2 = ctx.R2 << 24;
                uint temp_r0_12 = ctx.R2;
                uint temp_r7_2 = temp_r0_12 >> (int)0x18U;
                ctx.R7 = temp_r7_2;
                uint temp_r4_2 = ctx.R4;
                uint temp_r2_5 = temp_r4_2 + 0U;
                ctx.N = (int)temp_r2_5 < 0;
                ctx.Z = temp_r2_5 == 0U;
                ctx.C = temp_r2_5 < temp_r4_2;
                ctx.V = (int)((temp_r4_2 ^ temp_r2_5) & 0) < 0;
                ctx.R0 = temp_r2_5;
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134701405U;
                // EntityIsValid gets the entity in R0. A zero low byte in its result skips to the
                // epilogue.
                Funcs.EntityIsValid(ctx);
                if (IsUnwinding && !TryResumeAt(134701404U)) {
                return; }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                uint temp_r0_13 = ctx.R0;
                uint temp_r2_6 = 0U;
                uint temp_r0_14 = temp_r0_13 - temp_r2_6;
                ctx.N = (int)temp_r0_14 < 0;
                ctx.Z = temp_r0_14 == 0U;
                ctx.C = temp_r0_13 >= temp_r2_6;
                ctx.V = (int)((temp_r0_13 ^ temp_r2_6) & (temp_r0_13 ^ temp_r0_14)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + ROMFetch(4, 0, 1, 0, 1);
                    // R5 is the word at offset 0x70 of the entity, base for the 0xBC/0xBD byte
                    // fields.
                    ctx.R5 = Word((uint)((int)ctx.R4 + 0x70), 471931937U);
                    ctx.R0 = ctx.R6;
                    ctx.R1 = ctx.R4;
                    uint temp_r2_9 = ctx.R7;
                    uint temp_r2_10 = temp_r2_9 + 0U;
                    ctx.N = (int)temp_r2_10 < 0;
                    ctx.Z = temp_r2_10 == 0U;
                    ctx.C = temp_r2_10 < temp_r2_9;
                    ctx.V = (int)((temp_r2_9 ^ temp_r2_10) & 0) < 0;
                    ctx.R2 = temp_r2_10;
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134701423U;
                    // SafeguardIsActive receives the first argument, the entity and R7. A nonzero
                    // low byte skips all remaining work and goes to the epilogue.
                    Funcs.SafeguardIsActive(ctx);
                    if (IsUnwinding && !TryResumeAt(134701422U)) {
                        return; }
                    Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    uint temp_r0_15 = ctx.R0;
                    uint temp_r2_11 = 0U;
                    uint temp_r0_16 = temp_r0_15 - temp_r2_11;
                    ctx.N = (int)temp_r0_16 < 0;
                    ctx.Z = temp_r0_16 == 0U;
                    ctx.C = temp_r0_15 >= temp_r2_11;
                    ctx.V = (int)((temp_r0_15 ^ temp_r2_11) & (temp_r0_15 ^ temp_r0_16)) < 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += ROMFetch(4, 0, 0, 0, 0);
                        uint temp_r4_4 = ctx.R4;
                        uint temp_r1_5 = temp_r4_4 + 0U;
                        ctx.C = temp_r1_5 < temp_r4_4;
                        ctx.V = (int)((temp_r4_4 ^ temp_r1_5) & 0) < 0;
                        ctx.R0 = temp_r1_5;
                        // AbilityIsActive is asked about the entity with 0x29 in R1. A nonzero low
                        // byte takes the short path with SubstitutePlaceholderStringTags, and zero
                        // falls through to the main path at SetMessageArgument_2.
                        uint temp_r1_6 = 0x29U;
                        ctx.N = (int)temp_r1_6 < 0;
                        ctx.Z = temp_r1_6 == 0U;
                        ctx.R1 = temp_r1_6;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701437U;
                        Funcs.AbilityIsActive(ctx);
                        if (IsUnwinding && !TryResumeAt(134701436U)) {
                        return; }
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        uint temp_r0_17 = ctx.R0;
                        ctx.Z = temp_r0_17 == 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                            ctx.R0 = 0x202DF98U;
                            uint temp_r4_5 = ctx.R4;
                            uint temp_r1_8 = temp_r4_5 + 0U;
                            ctx.C = temp_r1_8 < temp_r4_5;
                            ctx.V = (int)((temp_r4_5 ^ temp_r1_8) & 0) < 0;
                            ctx.R1 = temp_r1_8;
                            uint temp_r0_18 = 0U;
                            ctx.N = (int)temp_r0_18 < 0;
                            ctx.Z = temp_r0_18 == 0U;
                            ctx.R2 = temp_r0_18;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134701453U;
                            // Unlike the main path, this call gets the entity itself in R1, not
                            // the R5 structure, with 0x202DF98 in R0 and 0 in R2.
                            Funcs.SubstitutePlaceholderStringTags(ctx);
                            if (IsUnwinding && !TryResumeAt(134701452U)) {
                        return; }
                            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
                            uint temp_r4_13 = ctx.R7;
                            uint temp_r0_23 = temp_r4_13 - 0U;
                            ctx.N = (int)temp_r0_23 < 0;
                            ctx.Z = temp_r0_23 == 0U;
                            ctx.C = temp_r4_13 >= 0U;
                            ctx.V = (int)((temp_r4_13 ^ 0U) & (temp_r4_13 ^ temp_r0_23)) < 0;
                            // With R7 zero the short path ends without a message; otherwise the
                            // word at 0x80FCC4C becomes R2 for the message call. Neither case
                            // writes the byte fields or updates icon flags.
                            if (ctx.Z) {
                                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                                goto block_19_posttmp;
                            }
                            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            ctx.R0 = 0x80FCC4CU;
                            ctx.R2 = Word(ctx.R0, 471931937U);
                            ctx.R0 = ctx.R6;
                            uint temp_r4_14 = ctx.R4;
                            uint temp_r1_13 = temp_r4_14 + 0U;
                            ctx.N = (int)temp_r1_13 < 0;
                            ctx.Z = temp_r1_13 == 0U;
                            ctx.C = temp_r1_13 < temp_r4_14;
                            ctx.V = (int)((temp_r4_14 ^ temp_r1_13) & 0) < 0;
                            ctx.R1 = temp_r1_13;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134701469U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(134701468U)) {
                        return; }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto block_19_posttmp;
                        }
                        // Main path: SetMessageArgument_2 gets 0x202DF98, the R5 structure and 0.
                        Scheduler.Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
                        ctx.R0 = 0x202DF98U;
                        uint temp_r5_2 = ctx.R5;
                        uint temp_r1_24 = temp_r5_2 + 0U;
                        ctx.C = temp_r1_24 < temp_r5_2;
                        ctx.V = (int)((temp_r5_2 ^ temp_r1_24) & 0) < 0;
                        ctx.R1 = temp_r1_24;
                        uint temp_r0_24 = 0U;
                        ctx.N = (int)temp_r0_24 < 0;
                        ctx.Z = temp_r0_24 == 0U;
                        ctx.R2 = temp_r0_24;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701491U;
                        Funcs.SetMessageArgument_2(ctx);
                        if (IsUnwinding && !TryResumeAt(134701490U)) {
                        return; }
                        Scheduler.Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
                        ctx.R1 = ctx.R5;
                        ctx.R1 = ctx.R1 + 0xBCU;
                        // Reads the code byte at 0xBC. Equal to 7 skips the writes and turn
                        // calculation and shows the message from the word at 0x80FB52C.
                        ctx.R0 = Memory.Read8(ctx.R1, 3491483675U);
                        uint temp_r2_13 = ctx.R0 - 7U;
                        ctx.Z = temp_r2_13 == 0U;
                        if (ctx.Z) {
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            Scheduler.Cycles += 1 + ROMFetch(5, 2, 1, 1, 0);
                            ctx.R0 = 7U;
                            // Stores 7 in the code byte before CalculateStatusTurns, which gets
                            // the entity, the address 0x80F4F00 and 1.
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            ctx.R1 = 0x80F4F00U;
                            uint temp_r4_21 = ctx.R4;
                            uint temp_r1_26 = temp_r4_21 + 0U;
                            ctx.C = temp_r1_26 < temp_r4_21;
                            ctx.V = (int)((temp_r4_21 ^ temp_r1_26) & 0) < 0;
                            ctx.R0 = temp_r1_26;
                            uint temp_r2_16 = 1U;
                            ctx.N = (int)temp_r2_16 < 0;
                            ctx.Z = temp_r2_16 == 0U;
                            ctx.R2 = temp_r2_16;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134701515U;
                            Funcs.CalculateStatusTurns(ctx);
                            if (IsUnwinding && !TryResumeAt(134701514U)) {
                        return; }
                            Scheduler.Cycles += ROMFetch(5, 1, 1, 0, 0);
                            // The turn count plus one is stored as a byte at 0xBD. For example, a
                            // result of 4 stores 5, and a result of 0xFF wraps to 0.
                            ctx.R0 = ctx.R0 + 1U;
                            ctx.R1 = ctx.R5;
                            ctx.R1 = ctx.R1 + 0xBDU;
                            Memory.Write8(ctx.R1, (byte)ctx.R0);
                            uint temp_r4_28 = ctx.R4;
                            uint temp_r1_33 = temp_r4_28 + 0U;
                            ctx.N = (int)temp_r1_33 < 0;
                            ctx.Z = temp_r1_33 == 0U;
                            ctx.C = temp_r1_33 < temp_r4_28;
                            ctx.V = (int)((temp_r4_28 ^ temp_r1_33) & 0) < 0;
                            ctx.R0 = temp_r1_33;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134701529U;
                            // sub_8041EF8 runs on the entity after both byte fields are written
                            // and before the message is shown.
                            Funcs.sub_8041EF8(ctx);
                            if (IsUnwinding && !TryResumeAt(134701528U)) {
                        return; }
                            Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                            // The word at 0x80FB50C becomes R2 for the message call, with R0 = the
                            // first argument and R1 = the entity.
                            ctx.R0 = 0x80FB50CU;
                            ctx.R2 = Word(ctx.R0, 471931937U);
                            ctx.R0 = ctx.R6;
                            uint temp_r4_38 = ctx.R4;
                            uint temp_r1_35 = temp_r4_38 + 0U;
                            ctx.N = (int)temp_r1_35 < 0;
                            ctx.Z = temp_r1_35 == 0U;
                            ctx.C = temp_r1_35 < temp_r4_38;
                            ctx.V = (int)((temp_r4_38 ^ temp_r1_35) & 0) < 0;
                            ctx.R1 = temp_r1_35;
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 134701541U;
                            Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                            if (IsUnwinding && !TryResumeAt(134701540U)) {
                        return; }
                            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                            goto block_26_posttmp;
                        }
                        // Reached only when the code byte was already 7.
                        Scheduler.Cycles += 2 + ROMFetch(4, 1, 1, 1, 1);
                        ctx.R0 = 0x80FB52CU;
                        ctx.R2 = Word(ctx.R0, 471931937U);
                        ctx.R0 = ctx.R6;
                        uint temp_r4_42 = ctx.R4;
                        uint temp_r1_43 = temp_r4_42 + 0U;
                        ctx.N = (int)temp_r1_43 < 0;
                        ctx.Z = temp_r1_43 == 0U;
                        ctx.C = temp_r1_43 < temp_r4_42;
                        ctx.V = (int)((temp_r4_42 ^ temp_r1_43) & 0) < 0;
                        ctx.R1 = temp_r1_43;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701569U;
                        Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                        if (IsUnwinding && !TryResumeAt(134701568U)) {
                        return; }
                        // Both main-path messages join here so UpdateStatusIconFlags runs on the
                        // entity exactly once.
                        block_26_posttmp: ;
                        Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                        uint temp_r4_46 = ctx.R4;
                        uint temp_r1_49 = temp_r4_46 + 0U;
                        ctx.N = (int)temp_r1_49 < 0;
                        ctx.Z = temp_r1_49 == 0U;
                        ctx.C = temp_r1_49 < temp_r4_46;
                        ctx.V = (int)((temp_r4_46 ^ temp_r1_49) & 0) < 0;
                        ctx.R0 = temp_r1_49;
                        Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134701575U;
                        Funcs.UpdateStatusIconFlags(ctx);
                        if (IsUnwinding && !TryResumeAt(134701574U)) {
                        return; }
                    }
                }
                // Every path through the method, including the early exits, restores R4–R7 and
                // pops the return word here.
                block_19_posttmp: ;
                Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
                uint temp_r3_2 = ctx.R13;
                uint temp_r2_19 = temp_r3_2 + 0U;
                ctx.R4 = Memory.Read32(temp_r2_19, 1191200512U);
                ctx.R5 = Memory.Read32(temp_r2_19 + 4, 1191200512U);
                ctx.R6 = Memory.Read32(temp_r2_19 + 8, 1191200512U);
                ctx.R7 = Memory.Read32(temp_r2_19 + 12, 1191200512U);
                Scheduler.Cycles -= SequentialSaving(temp_r2_19, 4);
                ctx.R13 = (uint)((int)temp_r3_2 + 0x10);
                uint temp_r3_3 = ctx.R13;
                uint temp_r2_20 = temp_r3_3 + 0U;
                // The return word lands in R0, replacing whatever the last call returned.
                ctx.R0 = Memory.Read32(temp_r2_20, 3039606060U);
                ctx.R13 = (uint)((int)temp_r3_3 + 4);
                Scheduler.Cycles += JumpCycles(ctx.R0, (ctx.R0 & 1u) != 0);
                // A target equal to the entry R14 returns normally. A mismatched one inside
                // 0x807614E–0x807620F throws JumpError with 0x807620A, and any other goes through
                // IndirectJump.
                if (var_R14 != (ctx.R0 & ~1u)) {
                    uint addr = ctx.R0 & ~1u;
                    if (addr >= 0x807614E && addr <= 0x807620F) {
                        throw Recomp.JumpError("InfatuateStatusTarget", 0x807620AU, ctx.R0);
                    }
                    Recomp.IndirectJump(ctx, ctx.R0);
                }
            }
        }
    }
}
