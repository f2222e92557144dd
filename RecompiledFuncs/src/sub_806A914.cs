/*
 * Four routines that save callee-saved registers on the emulated stack in Memory, add CPU cycles
 * to Scheduler, and work on the registers and flags in RecompContext. Each one then pops a return
 * address and either returns normally or continues through Recomp.IndirectJump. Two of them walk
 * the same 20-slot table, test each entry with EntityIsValid, and pass the entries that pass to
 * another routine. The third reports on an entity by the 0, 1 or 2 that sub_80935B8 returns, and
 * the fourth returns 0 or 1 in R0. After each outgoing call, a pending unwind either resumes at
 * that call site or ends the method at once.
 */
using System;
using LibRecomp;
using AGBModern;
using static LibRecomp.CPUTiming;
using static LibRecomp.Loads;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Keeps the low bytes of R0, R1 and R2 and visits slots 0 through 19. Each entry that
        /// passes EntityIsValid goes to sub_806A898 with R0 = entry, R1 = first byte and R2 = third
        /// byte. If the second byte is nonzero, an entry is passed only when the byte 164 past the
        /// pointer at entry+112 equals 1. The popped return address overwrites R0, so no result
        /// comes back.
        /// </summary>
        public static void sub_806A914(RecompContext ctx) {
            // The epilogue compares the popped address with this value to choose between a plain
            // return and an indirect jump.
            uint ReturnAddress = ctx.R14 & ~1u;
            // Adds the prologue's fetch cost. If the count has reached the next scheduled event,
            // pending events run before anything is saved.
            Scheduler.Cycles += ROMFetch(7, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            // Pushes R4–R7 and R14 as one 20-byte block in ascending order, so the epilogue reads
            // them back at the same offsets.
            Memory.Write32(sp - 20, ctx.R4);
            Memory.Write32((sp - 20) + 4, ctx.R5);
            Memory.Write32((sp - 20) + 8, ctx.R6);
            Memory.Write32((sp - 20) + 12, ctx.R7);
            Memory.Write32((sp - 20) + 16, ctx.R14);
            // The five stores are one sequential burst, so the amount SequentialSaving returns for
            // them is taken off the cycle count.
            Scheduler.Cycles -= SequentialSaving((sp - 20), 5);
            ctx.R13 = sp - 20;
            // R8 is pushed through R7 and sits below the first block, so it is popped first,
            // through R3.
            ctx.R7 = ctx.R8;
            uint temp0 = ctx.R13;
            Memory.Write32(temp0 - 4, ctx.R7);
            ctx.R13 = temp0 - 4;
            // Shifting left and then logically right by 24 keeps only the low byte, zero-extended;
            // 0x1FF becomes 0xFF. The bytes sit in R8, R7 and R6 because R0–R2 are reloaded on
            // every pass.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            ctx.R8 = (uint)ctx.R0;
            ctx.R1 = ctx.R1 << 24;
            ctx.R7 = (uint)ctx.R1 >> 24;
            ctx.R2 = ctx.R2 << 24;
            ctx.R6 = (uint)ctx.R2 >> 24;
            // R5 is the slot index; it lives in a saved register so that it outlasts the calls.
            ctx.R5 = 0;
            do {
                // Each pass adds its own fetch cost and may run pending events before the table is
                // read.
                Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // The slot address is the word Word yields for this fixed address, plus 79308,
                // plus index × 4; slot 3 is 79320 bytes past that word.
                ctx.R0 = 33797144;
                ctx.R0 = Word(ctx.R0, 1242515983);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79308;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Word(ctx.R0, 4158322650);
                { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                // R14 holds a fixed return address, and that value minus one is the resume point
                // tried if the call leaves an unwind pending.
                ctx.R14 = 134654271;
                Funcs.EntityIsValid(ctx);
                // If an unwind is in progress and cannot resume here, the method returns at once
                // without running its epilogue.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654270)) { return; }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Only the low byte of the result matters: it is shifted to the top and tested,
                // and a zero byte skips the entry.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto e_806aa38;
                }
                Scheduler.Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                // R0 gets the pointer stored 112 bytes into the entry; it is read only when the
                // flag byte in R7 is nonzero.
                ctx.R0 = Word(ctx.R4 + 112u, 3489910787);
                // A zero flag byte skips the extra check and goes straight to the call.
                ctx.Z = ctx.R7 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto e_806aa20;
                }
                Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                ctx.R0 = ctx.R0 + 164;
                // Reads the byte 164 past that pointer; any value but 1 skips this entry.
                ctx.R0 = Memory.Read8(ctx.R0, 3506753796);
                { uint lhs = ctx.R0; uint rhs = 1; uint res = lhs - rhs; ctx.Z = res == 0; }
                if (!ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto e_806aa38;
                }
                e_806aa20:
                Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
                // R0, R1 and R2 are reloaded from saved registers because the earlier call used
                // R0.
                ctx.R0 = ctx.R4;
                ctx.R1 = ctx.R8;
                { uint lhs = ctx.R6; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R2 = res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654301;
                Funcs.sub_806A898(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654300)) { return; }
                e_806aa38:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Increments the index and compares it with 19. The loop ends when the signed
                // result is greater (Z clear and N equal to V), so 19 is the last index and the
                // body runs 20 times.
                ctx.R5 = ctx.R5 + 1;
                { uint lhs = ctx.R5; uint rhs = 19; uint res = lhs - rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            // Pops in reverse push order: R8's value through R3, then R4–R7, then the return
            // address into R0.
            Scheduler.Cycles += 3 + ROMFetch(0, 0, 2, 1, 2);
            { uint temp1 = ctx.R13; ctx.R3 = Memory.Read32(temp1, 3169893616u); ctx.R13 = temp1 + 4; }
            ctx.R8 = ctx.R3;
            { uint temp2 = ctx.R13; ctx.R4 = Memory.Read32(temp2, 1191200512u); ctx.R5 = Memory.Read32(temp2 + 4, 1191200512u); ctx.R6 = Memory.Read32(temp2 + 8, 1191200512u); ctx.R7 = Memory.Read32(temp2 + 12, 1191200512u); Scheduler.Cycles -= SequentialSaving(temp2, 4); ctx.R13 = temp2 + 16; }
            { uint temp3 = ctx.R13; ctx.R0 = Memory.Read32(temp3, 3021517848u); ctx.R13 = temp3 + 4; }
            { uint temp4 = ctx.R0; Scheduler.Cycles += JumpCycles(temp4, (temp4 & 1u) != 0u); if ((temp4 & ~1) != ReturnAddress) {
                // A target inside this routine's own address range raises an error instead of
                // being followed. Any other target goes through Recomp.IndirectJump, and this
                // method returns.
                if ((temp4 & ~1) >= 134654230 && (temp4 & ~1) < 134654324) { throw Recomp.JumpError("sub_806A914", 134654314, temp4); }
                Recomp.IndirectJump(ctx, temp4);
                return;
            } }
        }

        /// <summary>
        /// Visits the same 20 slots as sub_806A914. For each entry that passes EntityIsValid, it
        /// calls sub_806CE68 with R0 = entry and R1 = the byte 70 past the pointer at entry+112.
        /// Only R4, R5 and R14 are saved, since no other callee-saved register is touched.
        /// </summary>
        public static void sub_806A974(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(0, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            Memory.Write32(sp - 12, ctx.R4);
            Memory.Write32((sp - 12) + 4, ctx.R5);
            Memory.Write32((sp - 12) + 8, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((sp - 12), 3);
            ctx.R13 = sp - 12;
            ctx.R5 = 0;
            do {
                Scheduler.Cycles += 4 + ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // Same slot address as the other loop: the fixed base word, plus 79308, plus index
                // × 4.
                ctx.R0 = 33797144;
                ctx.R0 = Word(ctx.R0, 1242319372);
                ctx.R1 = ctx.R5 << 2;
                ctx.R2 = 79308;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Word(ctx.R0, 4158322650);
                { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654349;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654348)) { return; }
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // A zero low byte in the validity result skips straight to the index update.
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto e_806a9b0;
                }
                Scheduler.Cycles += 2 + ROMFetch(2, 0, 2, 0, 2);
                // R1 is read through R0 before R0 is set back to the entry for the call.
                ctx.R0 = Word(ctx.R4 + 112u, 2013362177);
                ctx.R0 = ctx.R0 + 70;
                ctx.R1 = Memory.Read8(ctx.R0, 4026724354);
                { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134654367;
                Funcs.sub_806CE68(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654366)) { return; }
                e_806a9b0:
                Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
                // Same bound as the other loop: indices 0 through 19.
                ctx.R5 = ctx.R5 + 1;
                { uint lhs = ctx.R5; uint rhs = 19; uint res = lhs - rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            // Restores R4 and R5 and pops the return address into R0, so R0 carries no result
            // back.
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint temp1 = ctx.R13; ctx.R4 = Memory.Read32(temp1, 1191200512u); ctx.R5 = Memory.Read32(temp1 + 4, 1191200512u); Scheduler.Cycles -= SequentialSaving(temp1, 2); ctx.R13 = temp1 + 8; }
            { uint temp2 = ctx.R13; ctx.R0 = Memory.Read32(temp2, 0u); ctx.R13 = temp2 + 4; }
            { uint temp3 = ctx.R0; Scheduler.Cycles += JumpCycles(temp3, (temp3 & 1u) != 0u); if ((temp3 & ~1) != ReturnAddress) {
                if ((temp3 & ~1) >= 134654326 && (temp3 & ~1) < 134654388) { throw Recomp.JumpError("sub_806A974", 134654376, temp3); }
                Recomp.IndirectJump(ctx, temp3);
                return;
            } }
        }

        /// <summary>
        /// Checks the entity in R0 with EntityIsValid. If the low byte is nonzero, it calls
        /// sub_80935B8 with the address 280 past the pointer at entity+112 and the R1 argument. A
        /// result of 0, 1 or 2 selects one of three fixed addresses, and the word stored there goes
        /// in R1, with the entity in R0, to LogMessageByIdWithPopupCheckUser_Async. Any other
        /// result, or a failed validity check, logs nothing.
        /// </summary>
        public static void sub_806A9B4(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            Memory.Write32(sp - 12, ctx.R4);
            Memory.Write32((sp - 12) + 4, ctx.R5);
            Memory.Write32((sp - 12) + 8, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((sp - 12), 3);
            ctx.R13 = sp - 12;
            // R4 keeps the entity and R5 the second argument across the calls, while the entity
            // stays in R0 as EntityIsValid's argument.
            ctx.R4 = ctx.R0;
            { uint lhs = ctx.R1; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R5 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654399;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654398)) { return; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // A zero low byte in the result goes straight to the exit.
            ctx.R0 = ctx.R0 << 24;
            { uint lhs = ctx.R0; uint rhs = 0; uint res = lhs - rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa06;
            }
            Scheduler.Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = Word(ctx.R4 + 112u, 4784201);
            // 140 shifted left by one gives the offset 280.
            ctx.R1 = 140;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            { uint lhs = ctx.R5; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R1 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654419;
            Funcs.sub_80935B8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654418)) { return; }
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            // A result of 0 selects the first address and jumps to the shared logging step.
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806a9d6;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 1, 0, 1);
            ctx.R0 = 135267068;
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto e_806a9d2;
            e_806a9d6:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint lhs = ctx.R0; uint rhs = 1; uint res = lhs - rhs; ctx.Z = res == 0; }
            // The full 32-bit result is compared with 1, not just a byte, so any value other than
            // 1 moves on to the test for 2.
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806a9e2;
            }
            Scheduler.Cycles += 1 + ROMFetch(1, 1, 0, 0, 1);
            // A result of 1 selects the second address and falls into the shared logging step.
            ctx.R0 = 135267164;
            e_806a9d2:
            Scheduler.Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
            // R1 gets the word stored at the selected address, and the entity is copied back into
            // R0.
            ctx.R1 = Word(ctx.R0, 4159174631);
            { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654447;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654446)) { return; }
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            // After logging, the result-2 branch is skipped.
            goto e_806aa06;
            e_806a9e2:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint lhs = ctx.R0; uint rhs = 2; uint res = lhs - rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            // Results other than 0, 1 or 2 exit here without logging.
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa06;
            }
            Scheduler.Cycles += 2 + ROMFetch(3, 1, 1, 1, 1);
            // A result of 2 has its own copy of the load and call, using the third address.
            ctx.R0 = 135267260;
            ctx.R1 = Word(ctx.R0, 4159174631);
            { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654467;
            Funcs.LogMessageByIdWithPopupCheckUser_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654466)) { return; }
            // Every path joins here. R4 and R5 are restored, and the return address is popped into
            // R0.
            e_806aa06:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint temp1 = ctx.R13; ctx.R4 = Memory.Read32(temp1, 1191200512u); ctx.R5 = Memory.Read32(temp1 + 4, 1191200512u); Scheduler.Cycles -= SequentialSaving(temp1, 2); ctx.R13 = temp1 + 8; }
            { uint temp2 = ctx.R13; ctx.R0 = Memory.Read32(temp2, 62653372u); ctx.R13 = temp2 + 4; }
            { uint temp3 = ctx.R0; Scheduler.Cycles += JumpCycles(temp3, (temp3 & 1u) != 0u); if ((temp3 & ~1) != ReturnAddress) {
                if ((temp3 & ~1) >= 134654390 && (temp3 & ~1) < 134654476) { throw Recomp.JumpError("sub_806A9B4", 134654470, temp3); }
                Recomp.IndirectJump(ctx, temp3);
                return;
            } }
        }

        /// <summary>
        /// Returns 0 or 1 in R0. R4 is the sign-extended low halfword of R0, and R5 is the low byte
        /// of R1. The result is 0 in three cases: IsExclusivePokemonUnlocked gives a zero low byte;
        /// the byte at base+14333 is nonzero and GetBaseSpecies gives halfword 414; or R4 is 151
        /// and either the byte at base+14335 is nonzero or R5 is zero. Every other case returns 1.
        /// </summary>
        public static void sub_806AA0C(RecompContext ctx) {
            uint ReturnAddress = ctx.R14 & ~1u;
            Scheduler.Cycles += ROMFetch(6, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint sp = ctx.R13;
            Memory.Write32(sp - 12, ctx.R4);
            Memory.Write32((sp - 12) + 4, ctx.R5);
            Memory.Write32((sp - 12) + 8, ctx.R14);
            Scheduler.Cycles -= SequentialSaving((sp - 12), 3);
            ctx.R13 = sp - 12;
            // Shifting left 16 and then arithmetically right 16 sign-extends the halfword: 0xFFFF
            // becomes -1, and 0x0097 stays 151.
            ctx.R0 = ctx.R0 << 16;
            ctx.R4 = (uint)((int)ctx.R0 >> 16);
            ctx.R1 = ctx.R1 << 24;
            // Zero-extends the low byte of the second argument, which is tested only on the 151
            // path.
            ctx.R5 = (uint)ctx.R1 >> 24;
            { uint lhs = ctx.R4; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654493;
            Funcs.IsExclusivePokemonUnlocked(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654492)) { return; }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the unlock result counts, and zero returns 0.
            ctx.R0 = ctx.R0 << 24;
            { uint lhs = ctx.R0; uint rhs = 0; uint res = lhs - rhs; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa96;
            }
            Scheduler.Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
            ctx.R0 = 33797144;
            // R0 is the byte 14333 past the word Word yields for this address. A zero byte skips
            // the base-species test.
            ctx.R0 = Word(ctx.R0, 406853696);
            ctx.R1 = 14333;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3490172935);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa90;
            }
            Scheduler.Cycles += ROMFetch(3, 0, 0, 0, 0);
            // GetBaseSpecies is given the sign-extended value kept in R4.
            ctx.R0 = ctx.R4;
            { uint lhs = ctx.R0; uint rhs = 0; uint res = lhs + rhs; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.C = res < lhs; ctx.V = (int)((lhs ^ res) & (rhs ^ res)) < 0; ctx.R0 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134654519;
            Funcs.GetBaseSpecies(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134654518)) { return; }
            Scheduler.Cycles += ROMFetch(5, 0, 0, 0, 0);
            // Both sides are shifted left so that only the low halfword counts. 207 << 17 equals
            // 414 << 16, so a base species of 414 returns 0.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 207;
            ctx.R1 = ctx.R1 << 17;
            { uint lhs = ctx.R0; uint rhs = ctx.R1; uint res = lhs - rhs; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa96;
            }
            // Any R4 other than 151 returns 1 with no further checks.
            e_806aa90:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint lhs = ctx.R4; uint rhs = 151; uint res = lhs - rhs; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa94;
            }
            Scheduler.Cycles += 4 + ROMFetch(3, 2, 2, 2, 2);
            // For 151, a nonzero byte at base+14335 returns 0.
            ctx.R0 = 33797144;
            ctx.R0 = Word(ctx.R0, 406853696);
            ctx.R1 = 14335;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0, 3506557185);
            { uint lhs = ctx.R0; uint rhs = 0; uint res = lhs - rhs; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa96;
            }
            // Otherwise R5 decides: nonzero returns 1, and zero falls into the return-0 path.
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint lhs = ctx.R5; uint rhs = 0; uint res = lhs - rhs; ctx.Z = res == 0; ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ res)) < 0; }
            if (!ctx.Z) {
                Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto e_806aa94;
            }
            // Shared exit for result 0; it jumps past the setter for 1.
            e_806aa96:
            Scheduler.Cycles += ROMFetch(2, 0, 0, 0, 0);
            { uint res = 0; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R0 = res; }
            Scheduler.Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto e_806aa98;
            e_806aa94:
            Scheduler.Cycles += ROMFetch(1, 0, 0, 0, 0);
            { uint res = 1; ctx.N = (int)res < 0; ctx.Z = res == 0; ctx.R0 = res; }
            // The return address is popped into R1, not R0, so the 0 or 1 in R0 reaches the
            // caller.
            e_806aa98:
            Scheduler.Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            { uint temp1 = ctx.R13; ctx.R4 = Memory.Read32(temp1, 1191724808u); ctx.R5 = Memory.Read32(temp1 + 4, 1191724808u); Scheduler.Cycles -= SequentialSaving(temp1, 2); ctx.R13 = temp1 + 8; }
            { uint temp2 = ctx.R13; ctx.R1 = Memory.Read32(temp2, 3052451312u); ctx.R13 = temp2 + 4; }
            { uint temp3 = ctx.R1; Scheduler.Cycles += JumpCycles(temp3, (temp3 & 1u) != 0u); if ((temp3 & ~1) != ReturnAddress) {
                // A target inside this routine's own range raises an error. Any other mismatch
                // continues through Recomp.IndirectJump.
                if ((temp3 & ~1) >= 134654478 && (temp3 & ~1) < 134654576) { throw Recomp.JumpError("sub_806AA0C", 134654574, temp3); }
                Recomp.IndirectJump(ctx, temp3);
                return;
            } }
        }
    }
}
