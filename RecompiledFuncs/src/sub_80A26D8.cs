/*
 * Runs five routines against a shared register context. Each one charges ROM fetch cycles to the
 * shared Scheduler and lets pending events run once Cycles reaches NextEvent. It saves registers
 * on an emulated stack held in Memory, and it returns by popping the saved link value and
 * comparing it with the caller's R14. All five rely on Funcs.GetScriptDungeonInfo, which takes a
 * sign-extended 16-bit index in R0 and returns a record pointer in R0: three of them return the
 * byte at offset 0xC of that record, one searches indices 0 to 82 for a record whose byte at 0xC
 * matches a given value, and one sorts an id into codes 1 to 4. Every outgoing call sets R14 to a
 * resume address first, and the routine stops early if the runtime is unwinding and cannot resume
 * there.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Collections.Immutable;
using System.IO.Compression;
using System.IO.Pipes;
using System.Numerics;
using System.Reflection.Metadata;
using System.Runtime;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.InteropServices.Marshalling;
using System.Security;
using System.Security.Cryptography;


namespace RecompiledFuncs;


public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Searches indices 0 to 82 for the first record whose byte at 0x11 is nonzero and whose
        /// byte at 0xC equals the low byte of R0, and returns that index in R0, or 0xFFFFFFFF (-1)
        /// if none matches. ScriptDungeonIdToDungeonId reads that same 0xC byte in the other
        /// direction, from index to value.
        /// </summary>
        public static void sub_80A26D8(RecompContext ctx) {
            // The caller's R14 with bit 0 cleared; the exit code compares the popped link value
            // against it to choose between a plain return and a jump elsewhere.
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and R14 as one 16-byte block with R4 at the lowest address. The
            // pop at the end reads them back in the same order, so the two offsets must stay in
            // step.
            uint stackTop = ctx.R13;
            uint pushBase = stackTop - 16u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R5);
            Memory.Write32(pushBase + 8u, ctx.R6);
            Memory.Write32(pushBase + 12u, ctx.R14);
            // Takes back the cycles that SequentialSaving reports for the four consecutive stores
            // starting at pushBase.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 4);
            ctx.R13 = stackTop - 16u;
            // Shifting left 24 and then logically right 24 keeps only the low byte, so an R0 of
            // 0x1234 becomes 0x34 in R6. That byte is the value every record is compared against.
            ctx.R0 <<= 24;
            ctx.R6 = ctx.R0 >> 24;
            // R5 is the loop counter and index, starting at 0. It survives the
            // GetScriptDungeonInfo calls only because it lives in the pushed R5.
            ctx.R5 = 0u;
            // Tells the code after the loop whether R0 already holds a matching index, or whether
            // the -1 result still has to be produced.
            bool found = false;
            while (true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // Sign-extends the low 16 bits of the counter. Because R5 stays between 0 and 82,
                // R4 always ends up equal to R5 here.
                ctx.R0 = ctx.R5 << 16;
                ctx.R4 = (uint)((int)ctx.R0 >> 16);
                {
                    // A flag-setting copy of R4 into R0, which becomes the argument to
                    // GetScriptDungeonInfo. Adding zero leaves C and V clear.
                    uint lhs = ctx.R4;
                    uint sum = lhs + 0u;
                    ctx.N = (int)sum < 0;
                    ctx.Z = sum == 0u;
                    ctx.C = sum < lhs;
                    ctx.V = ((lhs ^ sum) & (0u ^ sum)) >> 31 != 0;
                    ctx.R0 = sum;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // R14 gets the resume address with bit 0 set, while TryResumeAt below uses the
                // same address with bit 0 clear.
                ctx.R14 = 0x080A26EB;
                Funcs.GetScriptDungeonInfo(ctx);
                // If the callee left the runtime unwinding and it cannot resume at this point, the
                // method returns at once and skips the rest of the loop and the stack restore.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A26EA))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                ctx.R1 = ctx.R0;
                // A zero byte at offset 0x11 of the record skips the entry, so that record's 0xC
                // byte is never compared.
                ctx.R0 = Memory.Read8(ctx.R1 + 0x11u, 0xD004D004u);
                ctx.Z = ctx.R0 == 0u;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Memory.Read8(ctx.R1 + 0xCu, 0xD101D101u);
                    // Z is set only when the byte at offset 0xC equals the target byte held in R6.
                    ctx.Z = ctx.R0 - ctx.R6 == 0u;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        {
                            // On a match R0 becomes the index in R4, and the loop ends with found
                            // set, so the -1 path is skipped.
                            uint lhs = ctx.R4;
                            uint sum = lhs + 0u;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < lhs;
                            ctx.V = ((lhs ^ sum) & (0u ^ sum)) >> 31 != 0;
                            ctx.R0 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        found = true;
                        break;
                    }
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Increments the counter and then takes the signed greater-than branch (Z clear
                // and N equal to V) when R5 exceeds 82. Indices 0 through 82 are therefore tested,
                // 83 in all, and the loop exits when R5 reaches 83.
                ctx.R5 = ctx.R5 + 1u;
                {
                    uint lhs = ctx.R5;
                    uint rhs = 82u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                }
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            if (!found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // No match: R0 becomes 0 - 1, which is 0xFFFFFFFF (-1). C is cleared because 0 is
                // below 1.
                ctx.R0 = 1u;
                {
                    uint rhs = ctx.R0;
                    uint lhs = 0u;
                    uint diff = lhs - rhs;
                    ctx.N = (int)diff < 0;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                    ctx.R0 = diff;
                }
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // Pops R4, R5 and R6 from the block pushed at entry, and then the saved R14 from the
            // fourth slot.
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 0x47084708u);
            ctx.R5 = Memory.Read32(popBase + 4u, 0x47084708u);
            ctx.R6 = Memory.Read32(popBase + 8u, 0x47084708u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 3);
            ctx.R13 = popBase + 12u;
            uint linkSlot = ctx.R13;
            // The saved link value is loaded into R1, so R1 is overwritten on every exit path.
            ctx.R1 = Memory.Read32(linkSlot, 0xB500B500u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // A target equal to returnAddress simply ends the C# call. A target inside this
            // routine's own address span throws JumpError. Any other target is handed to
            // IndirectJump as a tail call, and the method then returns.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x080A26DA && (target & ~1u) < 0x080A270C) // external jump
                    throw Recomp.JumpError("sub_80A26D8", 0x080A270A, target);
                // tail call
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Uses R0 as an index into a table of signed halfwords at a fixed base, passes the entry
        /// it reads to GetScriptDungeonInfo, and returns the byte at offset 0xC of the resulting
        /// record.
        /// </summary>
        public static void RescueDungeonToDungeonId(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 4, 0, 2);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            // Only R14 is pushed, because R0 and R1 are the only other registers this routine
            // changes.
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            // Shifting left 16 and then arithmetically right 15 gives the sign-extended low
            // halfword times two, which is the byte offset of a halfword entry. For example, an R0
            // of 3 gives 6 and so the address 0x08116FA0, while 0xFFFF gives -2, the entry before
            // the base.
            ctx.R0 <<= 16;
            ctx.R1 = 0x08116F9Au;
            ctx.R0 = (uint)((int)ctx.R0 >> 15);
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.C = sum < lhs;
                ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >> 31 != 0;
                ctx.R0 = sum;
            }
            // N and Z are set as a flag-setting load of zero into R1 would leave them; that zero
            // is also the offset added in the halfword load below.
            ctx.N = false;
            ctx.Z = true;
            ctx.R1 = 0u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R1, 0xFF75FF75u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A271F;
            Funcs.GetScriptDungeonInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A271E))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // The byte at offset 0xC of the record becomes the result in R0.
            ctx.R0 = Memory.Read8(ctx.R0 + 0xCu, 0x47084708u);
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 0x6F9A6F9Au);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x080A270E && (target & ~1u) < 0x080A2728) // external jump
                    throw Recomp.JumpError("RescueDungeonToDungeonId", 0x080A2722, target);
                // tail call
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Adds 55 to the low halfword of R0, sign-extends the sum, passes it to
        /// GetScriptDungeonInfo, and returns the byte at offset 0xC of the record.
        /// </summary>
        public static void sub_80A2728(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            // 220 shifted left 14 is 0x370000, which is 55 in the upper halfword. Adding it to R0
            // shifted left 16 therefore adds 55 to the halfword, and any carry out of bit 31 is
            // dropped. For example, an R0 of 5 gives 0x3C0000 and then 60 after the shift below.
            ctx.R0 <<= 16;
            ctx.R1 = 220u;
            ctx.R1 <<= 14;
            {
                uint lhs = ctx.R0;
                uint rhs = ctx.R1;
                uint sum = lhs + rhs;
                ctx.V = ((lhs ^ sum) & (rhs ^ sum)) >> 31 != 0;
                ctx.R0 = sum;
            }
            {
                // The arithmetic shift right by 16 sign-extends the sum. C receives bit 15, the
                // last bit shifted out.
                uint shifted = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0;
                ctx.R0 = shifted;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A2739;
            Funcs.GetScriptDungeonInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A2738))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // The byte at offset 0xC of the record is the return value.
            ctx.R0 = Memory.Read8(ctx.R0 + 0xCu, 0x47084708u);
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x080A272A && (target & ~1u) < 0x080A273E) // external jump
                    throw Recomp.JumpError("sub_80A2728", 0x080A273C, target);
                // tail call
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Sign-extends the low halfword of R0, passes it to GetScriptDungeonInfo, and returns the
        /// byte at offset 0xC of the record. This is the same byte that sub_80A26D8 searches for
        /// when going from value back to index.
        /// </summary>
        public static void ScriptDungeonIdToDungeonId(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            Memory.Write32(stackTop - 4u, ctx.R14);
            ctx.R13 = stackTop - 4u;
            ctx.R0 <<= 16;
            {
                // The arithmetic shift turns, for example, 0xFFFF0000 into 0xFFFFFFFF (-1). C
                // receives bit 15 of the shifted value.
                uint shifted = (uint)((int)ctx.R0 >> 16);
                ctx.N = (int)shifted < 0;
                ctx.Z = shifted == 0u;
                ctx.C = (ctx.R0 & 0x8000u) != 0;
                ctx.R0 = shifted;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x080A274B;
            Funcs.GetScriptDungeonInfo(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A274A))
                return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R0 + 0xCu, 0x47084708u);
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 0xB510B510u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x080A2742 && (target & ~1u) < 0x080A2750) // external jump
                    throw Recomp.JumpError("ScriptDungeonIdToDungeonId", 0x080A274E, target);
                // tail call
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
        /// <summary>
        /// Sorts the sign-extended id in R0 into a code: 80 gives 3; 81 and 40 to 54 give 2; 82 and
        /// 55 to 79 give 4. Any other id is looked up, and gives 1 or 2 depending on the record's
        /// halfword at offset 14, CheckQuest and RescueScenarioConquered.
        /// </summary>
        public static void sub_80A2750(RecompContext ctx) {
            uint returnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint stackTop = ctx.R13;
            // Pushes R4 and R14. R4 is used to hold the record pointer across the later calls.
            uint pushBase = stackTop - 8u;
            Memory.Write32(pushBase, ctx.R4);
            Memory.Write32(pushBase + 4u, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(pushBase, 2);
            ctx.R13 = stackTop - 8u;
            ctx.R0 <<= 16;
            // R1 holds the sign-extended id for the comparisons, and R2 keeps a copy to pass to
            // GetScriptDungeonInfo, because R0 is reused as scratch.
            ctx.R1 = (uint)((int)ctx.R0 >> 16);
            ctx.R2 = ctx.R1;
            {
                uint lhs = ctx.R1;
                uint rhs = 80u;
                uint diff = lhs - rhs;
                ctx.Z = diff == 0u;
                ctx.C = lhs >= rhs;
                ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
            }
            // These flags choose a final R0 of 2 or 1. When both stay false, R0 already holds 3 or
            // 4 from the branch that was taken.
            bool resultTwo = false;
            bool resultOne = false;
            // An id of exactly 80 yields 3.
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 3u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint lhs = ctx.R1;
                    uint rhs = 81u;
                    uint diff = lhs - rhs;
                    ctx.Z = diff == 0u;
                    ctx.C = lhs >= rhs;
                    ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                }
                // An id of 81 yields 2.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    resultTwo = true;
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 82u;
                        uint diff = lhs - rhs;
                        ctx.Z = diff == 0u;
                        ctx.C = lhs >= rhs;
                        ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                    }
                    bool lookUpInfo = false;
                    // An id of 82 leaves both lookUpInfo and resultTwo false, so it falls through
                    // to the code that sets R0 to 4.
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                        // (id - 40) is masked to 16 bits and compared unsigned with 14, which
                        // selects ids 40 to 54. A negative id wraps to a large value, for example
                        // -1 becomes 0xFFD7, and fails this test.
                        ctx.R0 = ctx.R0 - 40u;
                        ctx.R0 = ctx.R0 << 16;
                        ctx.R0 = ctx.R0 >> 16;
                        {
                            uint lhs = ctx.R0;
                            uint rhs = 14u;
                            uint diff = lhs - rhs;
                            ctx.Z = diff == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                        }
                        // C clear or Z set means unsigned lower-or-same, so the masked difference
                        // is at most 14.
                        if (!ctx.C || ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            resultTwo = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                            ctx.R0 = ctx.R1;
                            // The same test with base 55 and limit 24 picks out ids 55 to 79.
                            // Those leave lookUpInfo false and end with 4.
                            ctx.R0 = ctx.R0 - 55u;
                            ctx.R0 = ctx.R0 << 16;
                            ctx.R0 = ctx.R0 >> 16;
                            {
                                uint lhs = ctx.R0;
                                uint rhs = 24u;
                                uint diff = lhs - rhs;
                                ctx.Z = diff == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                            }
                            // C set and Z clear means unsigned higher. Only ids below 40, above
                            // 82, or negative get here, and they go on to the record lookup.
                            if (ctx.C && !ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                lookUpInfo = true;
                            }
                        }
                    }
                    if (lookUpInfo) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        {
                            uint lhs = ctx.R2;
                            uint sum = lhs + 0u;
                            ctx.N = (int)sum < 0;
                            ctx.Z = sum == 0u;
                            ctx.C = sum < lhs;
                            ctx.V = ((lhs ^ sum) & (0u ^ sum)) >> 31 != 0;
                            ctx.R0 = sum;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x080A278B;
                        Funcs.GetScriptDungeonInfo(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A278A))
                            return;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                        // R4 keeps the record pointer across CheckQuest and
                        // RescueScenarioConquered. The signed halfword at offset 14 is compared
                        // with -1, which is built as 0 - 1.
                        ctx.R4 = ctx.R0;
                        ctx.R0 = 14u;
                        ctx.R1 = Loads.SignedHalfword(ctx.R4 + ctx.R0, 0x42404240u);
                        ctx.R0 = 1u;
                        ctx.R0 = 0u - ctx.R0;
                        {
                            uint lhs = ctx.R1;
                            uint rhs = ctx.R0;
                            uint diff = lhs - rhs;
                            ctx.Z = diff == 0u;
                            ctx.C = lhs >= rhs;
                            ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                        }
                        // A halfword of -1 at offset 14 yields 1 without any further calls.
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            resultOne = true;
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // CheckQuest is called with 5. Shifting its result left 24 tests only
                            // the low byte, and a nonzero byte yields 1.
                            ctx.R0 = 5u;
                            ctx.N = (int)ctx.R0 < 0;
                            ctx.Z = ctx.R0 == 0u;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x080A279F;
                            Funcs.CheckQuest(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A279E))
                                return;
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            {
                                uint lhs = ctx.R0;
                                uint rhs = 0u;
                                uint diff = lhs - rhs;
                                ctx.Z = diff == 0u;
                                ctx.C = lhs >= rhs;
                                ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                            }
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                resultOne = true;
                            } else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                                ctx.R1 = 14u;
                                ctx.N = (int)ctx.R1 < 0;
                                ctx.Z = ctx.R1 == 0u;
                                // The record's halfword at offset 14 is reloaded, because R0 was
                                // overwritten, and passed to RescueScenarioConquered. A zero low
                                // byte in its result yields 1.
                                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 0xFE24FE24u);
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 0x080A27AD;
                                Funcs.RescueScenarioConquered(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A27AC))
                                    return;
                                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                ctx.R0 = ctx.R0 << 24;
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = 0u;
                                    uint diff = lhs - rhs;
                                    ctx.Z = diff == 0u;
                                    ctx.C = lhs >= rhs;
                                    ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                                }
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    resultOne = true;
                                } else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    // Last check: CheckQuest with 1. A zero low byte yields 1 and
                                    // a nonzero one yields 2.
                                    ctx.R0 = 1u;
                                    ctx.N = (int)ctx.R0 < 0;
                                    ctx.Z = ctx.R0 == 0u;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    ctx.R14 = 0x080A27B9;
                                    Funcs.CheckQuest(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080A27B8))
                                        return;
                                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    ctx.R0 = ctx.R0 << 24;
                                    {
                                        uint lhs = ctx.R0;
                                        uint rhs = 0u;
                                        uint diff = lhs - rhs;
                                        ctx.Z = diff == 0u;
                                        ctx.C = lhs >= rhs;
                                        ctx.V = ((lhs ^ rhs) & (lhs ^ diff)) >> 31 != 0;
                                    }
                                    if (ctx.Z) {
                                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        resultOne = true;
                                    } else {
                                        resultTwo = true;
                                    }
                                }
                            }
                        }
                    } else if (!resultTwo) {
                        // Reached only for id 82 and ids 55 to 79, which yield 4.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 4u;
                        ctx.N = (int)ctx.R0 < 0;
                        ctx.Z = ctx.R0 == 0u;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
            }
            // Writes the selected code into R0. When neither flag is set, the 3 or 4 already in R0
            // is kept.
            if (resultTwo) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 2u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else if (resultOne) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint popBase = ctx.R13;
            // Restores R4 from the first pushed slot, then pops the saved R14 into R1.
            ctx.R4 = Memory.Read32(popBase, 0x47084708u);
            ctx.R13 = popBase + 4u;
            uint linkSlot = ctx.R13;
            ctx.R1 = Memory.Read32(linkSlot, 0u);
            ctx.R13 = linkSlot + 4u;
            uint target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0);
            // Same exit rule as the other routines: a matching target returns, a target inside
            // this routine's span throws, and anything else is handed to IndirectJump.
            if ((target & ~1u) != returnAddress) {
                if ((target & ~1u) >= 0x080A2752 && (target & ~1u) < 0x080A27CA) // external jump
                    throw Recomp.JumpError("sub_80A2750", 0x080A27C8, target);
                // tail call
                Recomp.IndirectJump(ctx, target);
                return;
            }
        }
    }
}
