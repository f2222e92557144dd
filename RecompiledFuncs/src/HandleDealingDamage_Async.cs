/*
 * Runs one guest routine on the shared register context ctx and charges its emulated cycle cost to
 * Scheduler.Cycles as it goes. The routine takes two entities in R0 and R1, a data pointer in R2
 * and four caller stack words. It first calls HandleDealingDamageInternal_Async and exits early
 * unless that call returns a zero low byte and both entities pass validity and type checks. Later
 * stages are gated on a stack word, on halfwords at offsets 4 and 6 being within 1, and on ability
 * and type queries. They can repeat the internal call with the entities swapped, set bits in a
 * flag halfword, and call DealDamageToEntity_Async.
 */
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs
{
    public static partial class Original
    {
        /// <summary>
        /// Inputs follow the guest calling convention. R0 is the first entity and is kept in R6, R1
        /// is the second and is kept in R5, and R2 is a data pointer kept in R8. R3 is passed
        /// through untouched to the first internal call. The caller's stack words sit at R13+60,
        /// +64, +68 and +72 once the 60-byte frame is built. Results travel only through memory and
        /// the called routines. R0 on exit holds the popped return link, not a computed value.
        /// </summary>
        public static void HandleDealingDamage_Async(RecompContext ctx)
        {
            // This is the return link as it was on entry, with bit 0 cleared. ReturnToCaller
            // compares the popped link against it. A match means control simply returns to the C#
            // caller. Any other value is treated as an indirect jump.
            uint lr_1 = ctx.R14 & ~1u;
            // This is the entry cost of the prologue. It is charged before anything else, so the
            // event check below sees the cycle count including it. Pending scheduler events are
            // handled only at this point, before any guest memory is written.
            int cycles = 3 + CPUTiming.ROMFetch(12, 3, 5, 3, 2);
            Scheduler.Cycles += cycles;
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // This pushes R4–R7 and the link register. That is 5 words, or 20 bytes, stored from
            // the new stack pointer upward, so R4 ends at the lowest address and the link at
            // sp_2+16. ReturnToCaller pops them in this same order after it has handled the high
            // registers.
            uint sp_1 = ctx.R13;
            uint sp_2 = sp_1 - 20;
            Memory.Write32(sp_2, ctx.R4);
            Memory.Write32(sp_2 + 4, ctx.R5);
            Memory.Write32(sp_2 + 8, ctx.R6);
            Memory.Write32(sp_2 + 12, ctx.R7);
            Memory.Write32(sp_2 + 16, ctx.R14);
            // This is the cycle amount that CPUTiming.SequentialSaving reports for a five-word
            // burst starting at sp_2. It is taken back off the count because the stores above
            // charged nothing themselves and the prologue cost was charged in full at entry.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_2, 5);
            ctx.R13 = sp_1 - 20;
            // R8–R10 are copied into R5–R7 so they can be pushed like low registers. Until R5 and
            // R6 are reloaded from R1 and R0 below, they hold the caller's R9 and R10. R7 holds
            // the caller's R10 only until it is cleared.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            // This second push stores the caller's R8, R9 and R10 in 12 bytes. ReturnToCaller pops
            // these three words into R3–R5 and then moves them back to R8–R10, so the two
            // sequences must stay symmetric.
            uint sp_3 = ctx.R13;
            uint sp_4 = sp_3 - 12;
            Memory.Write32(sp_4, ctx.R5);
            Memory.Write32(sp_4 + 4, ctx.R6);
            Memory.Write32(sp_4 + 8, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_4, 3);
            ctx.R13 = sp_3 - 12;
            // The 28-byte local area is laid out as follows. sp+0..11 holds the three outgoing
            // stack words for HandleDealingDamageInternal_Async. sp+12..27 holds a 16-byte block
            // built before the second internal call. The full frame is 20+12+28 = 60 bytes, which
            // is why caller stack words start at R13+60.
            ctx.R13 = ctx.R13 - 28;
            // The three register arguments are parked in R6, R5 and R8. The method reads them
            // after every call without reloading. It therefore depends on each callee leaving
            // R4–R10 as it found them. The exception is R6, which is deliberately reused in the
            // last stage.
            ctx.R6 = ctx.R0;
            ctx.R5 = ctx.R1;
            ctx.R8 = ctx.R2;
            // This reads caller stack word 1 and sign-extends its low 16 bits by shifting left 16
            // and then arithmetically right 16. For example, 65535 becomes 4294967295 (that is,
            // -1) and 32767 stays 32767. The result is kept in R10 for both internal calls.
            ctx.R0 = Loads.Word(ctx.R13 + 64, 335549440);
            ctx.R0 = ctx.R0 << 16;
            ctx.R0 = (uint)(((int)ctx.R0) >> 16);
            ctx.R10 = ctx.R0;
            // R7 starts at 0. In the adjacency stage after the second validity check it
            // accumulates a count: +4, +1 and +4 from the byte checks and +2 from ability 18.
            // Later, the third stage overwrites it with an IsTypePhysical result.
            ctx.R7 = 0;
            // This fills the outgoing stack words. sp+0 gets caller word 0, sp+4 gets the
            // sign-extended R10, and sp+8 gets caller word 3. Caller word 2 at R13+68 is not
            // forwarded; it is loaded into R9 later as a stage gate.
            ctx.R0 = Loads.Word(ctx.R13 + 60, 1179731537);
            Memory.Write32(ctx.R13 + 0, ctx.R0);
            ctx.R1 = ctx.R10;
            Memory.Write32(ctx.R13 + 4, ctx.R1);
            ctx.R2 = Loads.Word(ctx.R13 + 72, 472914992);
            Memory.Write32(ctx.R13 + 8, ctx.R2);
            ctx.R0 = ctx.R6;
            // Adding zero copies R5 into R1 while setting N and Z from its value. C and V always
            // come out false, because adding 0 can neither carry nor overflow. The same pattern
            // recurs before every call that takes an entity register.
            uint tmp_5 = ctx.R5;
            uint tmp_6 = 0;
            uint tmp_7 = tmp_5 + tmp_6;
            ctx.N = ((int)(tmp_7)) < 0;
            ctx.Z = tmp_7 == 0;
            ctx.C = tmp_7 < tmp_5;
            ctx.V = (int)((tmp_5 ^ tmp_7) & (tmp_6 ^ tmp_7)) < 0;
            ctx.R1 = tmp_7;
            // The call arguments are R0 = first entity, R1 = second entity, R2 = data pointer,
            // plus the three stack words. R3 is still the caller's R3 because nothing here has
            // written it yet.
            ctx.R2 = ctx.R8;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            // R14 is set to the return address with bit 0 set, which marks Thumb state. The resume
            // check after the call uses the same address with that bit cleared, so 134664259 pairs
            // with 134664258. Every later call follows this pairing.
            ctx.R14 = 134664259;
            Funcs.HandleDealingDamageInternal_Async(ctx);
            // If an unwind is in progress and this call site is not where execution should resume,
            // the method returns at once. Nothing is popped and ReturnToCaller does not run, so
            // the frame, the saved registers and R13 stay as the callee left them for the
            // unwinding logic.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664258)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            // Only the low byte of the returned value matters. Shifting left 24 discards bits
            // 8–31, so 256 tests as zero and 257 as nonzero. A nonzero byte here makes the routine
            // leave immediately, skipping every later stage.
            ctx.R0 = ctx.R0 << 24;
            uint tmp_8 = ctx.R0;
            uint tmp_10 = 0;
            uint tmp_11 = tmp_8 - tmp_10;
            ctx.N = ((int)(tmp_11)) < 0;
            ctx.Z = tmp_11 == 0;
            ctx.C = tmp_8 >= tmp_10;
            ctx.V = (int)((tmp_8 ^ tmp_10) & (tmp_8 ^ tmp_11)) < 0;
            // Each conditional costs cycles in two shapes. The fall-through path is charged
            // ROMFetch(1, 1, ...), while the branch path is charged ROMFetch(1, 0, ...) and then
            // ROMFetch(1, 1, ...). Keep these pairs intact when editing, or cycle totals drift
            // from the guest's timing.
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            // This stage loads the byte at R2+15 through R8. A nonzero value ends the routine
            // through ReturnToCaller, just as a nonzero result from the first internal call does.
            cycles = 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            Scheduler.Cycles += cycles;
            ctx.R3 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R3 + 15, 3489714176);
            uint tmp_20 = ctx.R0;
            uint tmp_27 = 0;
            uint tmp_28 = tmp_20 - tmp_27;
            ctx.N = ((int)(tmp_28)) < 0;
            ctx.Z = tmp_28 == 0;
            ctx.C = tmp_20 >= tmp_27;
            ctx.V = (int)((tmp_20 ^ tmp_27) & (tmp_20 ^ tmp_28)) < 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            // Both entities must pass EntityIsValid, first R6 and then R5. The result is tested as
            // a low byte, and zero ends the routine. The same pair of checks is repeated before
            // each of the later stages.
            uint tmp_29 = ctx.R6;
            uint tmp_30 = 0;
            uint tmp_31 = tmp_29 + tmp_30;
            ctx.N = ((int)(tmp_31)) < 0;
            ctx.Z = tmp_31 == 0;
            ctx.C = tmp_31 < tmp_29;
            ctx.V = (int)((tmp_29 ^ tmp_31) & (tmp_30 ^ tmp_31)) < 0;
            ctx.R0 = tmp_31;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664283;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664282)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_32 = ctx.R0;
            uint tmp_34 = 0;
            uint tmp_35 = tmp_32 - tmp_34;
            ctx.N = ((int)(tmp_35)) < 0;
            ctx.Z = tmp_35 == 0;
            ctx.C = tmp_32 >= tmp_34;
            ctx.V = (int)((tmp_32 ^ tmp_34) & (tmp_32 ^ tmp_35)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_36 = ctx.R5;
            uint tmp_37 = 0;
            uint tmp_38 = tmp_36 + tmp_37;
            ctx.N = ((int)(tmp_38)) < 0;
            ctx.Z = tmp_38 == 0;
            ctx.C = tmp_38 < tmp_36;
            ctx.V = (int)((tmp_36 ^ tmp_38) & (tmp_37 ^ tmp_38)) < 0;
            ctx.R0 = tmp_38;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664297;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664296)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_39 = ctx.R0;
            uint tmp_41 = 0;
            uint tmp_42 = tmp_39 - tmp_41;
            ctx.N = ((int)(tmp_42)) < 0;
            ctx.Z = tmp_42 == 0;
            ctx.C = tmp_39 >= tmp_41;
            ctx.V = (int)((tmp_39 ^ tmp_41) & (tmp_39 ^ tmp_42)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_43 = ctx.R6;
            uint tmp_44 = 0;
            uint tmp_45 = tmp_43 + tmp_44;
            ctx.N = ((int)(tmp_45)) < 0;
            ctx.Z = tmp_45 == 0;
            ctx.C = tmp_45 < tmp_43;
            ctx.V = (int)((tmp_43 ^ tmp_45) & (tmp_44 ^ tmp_45)) < 0;
            ctx.R0 = tmp_45;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664311;
            // This subtracts 1 from GetEntityType's result, so Z is set only when the type is
            // exactly 1. Any other value, including 0 or 2, ends the routine. R6 is checked first,
            // then R5 the same way.
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664310)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_46 = ctx.R0;
            uint tmp_48 = 1;
            uint tmp_49 = tmp_46 - tmp_48;
            ctx.N = ((int)(tmp_49)) < 0;
            ctx.Z = tmp_49 == 0;
            ctx.C = tmp_46 >= tmp_48;
            ctx.V = (int)((tmp_46 ^ tmp_48) & (tmp_46 ^ tmp_49)) < 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_50 = ctx.R5;
            uint tmp_51 = 0;
            uint tmp_52 = tmp_50 + tmp_51;
            ctx.N = ((int)(tmp_52)) < 0;
            ctx.Z = tmp_52 == 0;
            ctx.C = tmp_52 < tmp_50;
            ctx.V = (int)((tmp_50 ^ tmp_52) & (tmp_51 ^ tmp_52)) < 0;
            ctx.R0 = tmp_52;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664323;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664322)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_53 = ctx.R0;
            uint tmp_55 = 1;
            uint tmp_56 = tmp_53 - tmp_55;
            ctx.N = ((int)(tmp_56)) < 0;
            ctx.Z = tmp_56 == 0;
            ctx.C = tmp_53 >= tmp_55;
            ctx.V = (int)((tmp_53 ^ tmp_55) & (tmp_53 ^ tmp_56)) < 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            // R9 receives caller stack word 2. A zero here disables the Hurl Orb stage, the R7
            // bonus stage, the flag-bit stage and the final stage. The status checks below can
            // also force it to zero.
            cycles = 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            Scheduler.Cycles += cycles;
            ctx.R0 = Loads.Word(ctx.R13 + 68, 472390696);
            ctx.R9 = ctx.R0;
            uint tmp_57 = ctx.R5;
            uint tmp_58 = 0;
            uint tmp_59 = tmp_57 + tmp_58;
            ctx.N = ((int)(tmp_59)) < 0;
            ctx.Z = tmp_59 == 0;
            ctx.C = tmp_59 < tmp_57;
            ctx.V = (int)((tmp_57 ^ tmp_59) & (tmp_58 ^ tmp_59)) < 0;
            ctx.R0 = tmp_59;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664339;
            // CheckVariousStatuses is called on the second entity in R5, and its low byte decides
            // the next step. If it is nonzero, R9 is cleared. If it is zero, a byte reached
            // through the word at R5+112 decides instead.
            Funcs.CheckVariousStatuses(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664338)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_60 = ctx.R0;
            ctx.Z = tmp_60 == 0;
            // Z carries the outcome into the test below. When the status byte is nonzero, Z stays
            // false and R9 is cleared. Otherwise Z is reset from the byte at (word at R5+112)+192,
            // so R9 survives only when both values are zero.
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                Scheduler.Cycles += cycles;
                ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
                ctx.R0 = ctx.R0 + 192;
                ctx.R0 = Memory.Read8(ctx.R0, 3489779713);
                uint tmp_63 = ctx.R0;
                ctx.Z = tmp_63 == 0;
                if (ctx.Z) {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
            }
            // R9 is cleared through R1, so only this path writes R1 here. When Z is still set from
            // a zero byte, R9 keeps caller stack word 2.
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ctx.R1 = 0;
                ctx.R9 = ctx.R1;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            // This is the gate for the Hurl Orb stage. A zero R9 skips straight to the check at
            // offset +192, which runs on every path that reaches this point.
            ctx.R2 = ctx.R9;
            uint tmp_64 = ctx.R2;
            ctx.Z = tmp_64 == 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                Scheduler.Cycles += cycles;
                ctx.R3 = 4;
                // This takes the difference between the signed halfwords at offset 4 of each
                // entity, R6 minus R5. If the difference is negative (N differs from V after
                // comparing with 0), it is negated, so R1 ends as the absolute difference. For
                // example, 10 and 12 give -2, which becomes 2.
                ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1588092584);
                ctx.R2 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352);
                ctx.R1 = ctx.R1 - ctx.R0;
                uint tmp_65 = ctx.R1;
                uint tmp_66 = 0;
                uint tmp_67 = tmp_65 - tmp_66;
                ctx.N = ((int)(tmp_67)) < 0;
                ctx.V = (int)((tmp_65 ^ tmp_66) & (tmp_65 ^ tmp_67)) < 0;
                if (ctx.N == ctx.V) {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
                else {
                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    ctx.R1 = 0 - ctx.R1;
                }
                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                uint tmp_68 = ctx.R1;
                uint tmp_70 = 1;
                uint tmp_71 = tmp_68 - tmp_70;
                ctx.N = ((int)(tmp_71)) < 0;
                ctx.Z = tmp_71 == 0;
                ctx.V = (int)((tmp_68 ^ tmp_70) & (tmp_68 ^ tmp_71)) < 0;
                // This subtracts 1 and skips when R1 > 1 as a signed value (not zero and N equal
                // to V). A difference of 2 skips, while 0 or 1 go on to the offset-6 halfwords,
                // which are tested the same way. The stage continues only when both differences
                // are at most 1.
                if (!ctx.Z && ctx.N == ctx.V) {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
                else {
                    cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    Scheduler.Cycles += cycles;
                    ctx.R3 = 6;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1588092584);
                    ctx.R2 = 6;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352);
                    ctx.R1 = ctx.R1 - ctx.R0;
                    uint tmp_75 = ctx.R1;
                    uint tmp_76 = 0;
                    uint tmp_77 = tmp_75 - tmp_76;
                    ctx.N = ((int)(tmp_77)) < 0;
                    ctx.V = (int)((tmp_75 ^ tmp_76) & (tmp_75 ^ tmp_77)) < 0;
                    if (ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        ctx.R1 = 0 - ctx.R1;
                    }
                    cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    uint tmp_78 = ctx.R1;
                    uint tmp_80 = 1;
                    uint tmp_81 = tmp_78 - tmp_80;
                    ctx.N = ((int)(tmp_81)) < 0;
                    ctx.Z = tmp_81 == 0;
                    ctx.V = (int)((tmp_78 ^ tmp_80) & (tmp_78 ^ tmp_81)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        // The two entity registers are compared. Equal values skip the rest of
                        // this stage, so an entity paired with itself never reaches the
                        // IsTypePhysical test.
                        uint tmp_82 = ctx.R6;
                        uint tmp_83 = ctx.R5;
                        uint tmp_84 = tmp_82 - tmp_83;
                        ctx.N = ((int)(tmp_84)) < 0;
                        ctx.Z = tmp_84 == 0;
                        ctx.C = tmp_82 >= tmp_83;
                        ctx.V = (int)((tmp_82 ^ tmp_83) & (tmp_82 ^ tmp_84)) < 0;
                        if (ctx.Z) {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            // The byte at R2+12 (via R8) is passed in R0 to IsTypePhysical. A
                            // nonzero low byte of the result leads to the check of the byte at
                            // offset 196 below.
                            cycles = 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            Scheduler.Cycles += cycles;
                            ctx.R3 = ctx.R8;
                            ctx.R0 = Memory.Read8(ctx.R3 + 12, 4181391674);
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664417;
                            Funcs.IsTypePhysical(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664416)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_85 = ctx.R0;
                            ctx.Z = tmp_85 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                Scheduler.Cycles += cycles;
                                // This follows the word at R5+112 and reads the byte 196 past it.
                                // Only the value 13 triggers the two calls below; any other value,
                                // including 12 or 14, falls through.
                                ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
                                ctx.R0 = ctx.R0 + 196;
                                ctx.R0 = Memory.Read8(ctx.R0, 3506950407);
                                uint tmp_86 = ctx.R0;
                                uint tmp_88 = 13;
                                uint tmp_89 = tmp_86 - tmp_88;
                                ctx.Z = tmp_89 == 0;
                                if (!ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    // Both calls take R0 = second entity and R1 = first entity,
                                    // the reverse of the first internal call. R0 is reset from R5
                                    // before HandleHurlOrb because sub_8042730 may return a value
                                    // in R0.
                                    ctx.R0 = ctx.R5;
                                    uint tmp_90 = ctx.R6;
                                    uint tmp_91 = 0;
                                    uint tmp_92 = tmp_90 + tmp_91;
                                    ctx.N = ((int)(tmp_92)) < 0;
                                    ctx.Z = tmp_92 == 0;
                                    ctx.C = tmp_92 < tmp_90;
                                    ctx.V = (int)((tmp_90 ^ tmp_92) & (tmp_91 ^ tmp_92)) < 0;
                                    ctx.R1 = tmp_92;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664441;
                                    Funcs.sub_8042730(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664440)) {
                                        return;
                                    }
                                    cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R0 = ctx.R5;
                                    uint tmp_93 = ctx.R6;
                                    uint tmp_94 = 0;
                                    uint tmp_95 = tmp_93 + tmp_94;
                                    ctx.N = ((int)(tmp_95)) < 0;
                                    ctx.Z = tmp_95 == 0;
                                    ctx.C = tmp_95 < tmp_93;
                                    ctx.V = (int)((tmp_93 ^ tmp_95) & (tmp_94 ^ tmp_95)) < 0;
                                    ctx.R1 = tmp_95;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664449;
                                    Funcs.HandleHurlOrb(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664448)) {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This check runs on every path that survives the early exits, whether or not the Hurl
            // Orb stage ran. It reads the byte at (word at R5+112)+192 and compares it with 12.
            cycles = 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
            Scheduler.Cycles += cycles;
            ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
            ctx.R0 = ctx.R0 + 192;
            ctx.R0 = Memory.Read8(ctx.R0, 3506884870);
            uint tmp_99 = ctx.R0;
            uint tmp_101 = 12;
            uint tmp_102 = tmp_99 - tmp_101;
            ctx.Z = tmp_102 == 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                // BoostOffensiveStat receives R0 = first entity, R1 = second entity, R2 = the word
                // stored at the fixed address 135293516, and R3 = 1. R0 is reloaded from R6 only
                // after it has been used as the address for that load.
                cycles = 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                Scheduler.Cycles += cycles;
                ctx.R0 = 135293516;
                ctx.R2 = Loads.Word(ctx.R0, 472456233);
                ctx.R0 = ctx.R6;
                uint tmp_103 = ctx.R5;
                uint tmp_104 = 0;
                uint tmp_105 = tmp_103 + tmp_104;
                // R3 is set to 1 and N and Z are recomputed from that constant. C and V stay as
                // produced by the add-zero copy of R5, so all four flags are defined before the
                // call.
                ctx.C = tmp_105 < tmp_103;
                ctx.V = (int)((tmp_103 ^ tmp_105) & (tmp_104 ^ tmp_105)) < 0;
                ctx.R1 = tmp_105;
                uint tmp_106 = 1;
                ctx.N = ((int)(tmp_106)) < 0;
                ctx.Z = tmp_106 == 0;
                ctx.R3 = tmp_106;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ctx.R14 = 134664473;
                Funcs.BoostOffensiveStat(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664472)) {
                    return;
                }
            }
            // Both entities are validated again after the stat step, R6 first and then R5. Either
            // failure ends the routine before the R7 stage.
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_107 = ctx.R6;
            uint tmp_108 = 0;
            uint tmp_109 = tmp_107 + tmp_108;
            ctx.N = ((int)(tmp_109)) < 0;
            ctx.Z = tmp_109 == 0;
            ctx.C = tmp_109 < tmp_107;
            ctx.V = (int)((tmp_107 ^ tmp_109) & (tmp_108 ^ tmp_109)) < 0;
            ctx.R0 = tmp_109;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664479;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664478)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_110 = ctx.R0;
            uint tmp_112 = 0;
            uint tmp_113 = tmp_110 - tmp_112;
            ctx.N = ((int)(tmp_113)) < 0;
            ctx.Z = tmp_113 == 0;
            ctx.C = tmp_110 >= tmp_112;
            ctx.V = (int)((tmp_110 ^ tmp_112) & (tmp_110 ^ tmp_113)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_114 = ctx.R5;
            uint tmp_115 = 0;
            uint tmp_116 = tmp_114 + tmp_115;
            ctx.N = ((int)(tmp_116)) < 0;
            ctx.Z = tmp_116 == 0;
            ctx.C = tmp_116 < tmp_114;
            ctx.V = (int)((tmp_114 ^ tmp_116) & (tmp_115 ^ tmp_116)) < 0;
            ctx.R0 = tmp_116;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664493;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664492)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_117 = ctx.R0;
            uint tmp_119 = 0;
            uint tmp_120 = tmp_117 - tmp_119;
            ctx.N = ((int)(tmp_120)) < 0;
            ctx.Z = tmp_120 == 0;
            ctx.C = tmp_117 >= tmp_119;
            ctx.V = (int)((tmp_117 ^ tmp_119) & (tmp_117 ^ tmp_120)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            // This is the second R9-gated stage. It requires R9 nonzero, R6 different from R5, and
            // both offset-4 and offset-6 halfword differences at most 1. The tests are the same as
            // before the Hurl Orb stage.
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R9;
            uint tmp_121 = ctx.R0;
            ctx.Z = tmp_121 == 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                // Only Z is computed from R6 - R5. Nothing after this in the stage reads N, C or V
                // before they are set again.
                uint tmp_122 = ctx.R6 - ctx.R5;
                ctx.Z = tmp_122 == 0;
                if (ctx.Z) {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
                else {
                    // This repeats the absolute-difference test on the halfwords at offset 4. The
                    // destination is R1 and the scratch index register is R2 or R3, but the
                    // arithmetic and the threshold of 1 are unchanged.
                    cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    Scheduler.Cycles += cycles;
                    ctx.R2 = 4;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R2, 1592286952);
                    ctx.R3 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R3, 687876352);
                    ctx.R1 = ctx.R1 - ctx.R0;
                    uint tmp_123 = ctx.R1;
                    uint tmp_124 = 0;
                    uint tmp_125 = tmp_123 - tmp_124;
                    ctx.N = ((int)(tmp_125)) < 0;
                    ctx.V = (int)((tmp_123 ^ tmp_124) & (tmp_123 ^ tmp_125)) < 0;
                    if (ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        ctx.R1 = 0 - ctx.R1;
                    }
                    cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    uint tmp_126 = ctx.R1;
                    uint tmp_128 = 1;
                    uint tmp_129 = tmp_126 - tmp_128;
                    ctx.N = ((int)(tmp_129)) < 0;
                    ctx.Z = tmp_129 == 0;
                    ctx.V = (int)((tmp_126 ^ tmp_128) & (tmp_126 ^ tmp_129)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        Scheduler.Cycles += cycles;
                        ctx.R0 = 6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1588092584);
                        ctx.R2 = 6;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352);
                        ctx.R1 = ctx.R1 - ctx.R0;
                        uint tmp_133 = ctx.R1;
                        uint tmp_134 = 0;
                        uint tmp_135 = tmp_133 - tmp_134;
                        ctx.N = ((int)(tmp_135)) < 0;
                        ctx.V = (int)((tmp_133 ^ tmp_134) & (tmp_133 ^ tmp_135)) < 0;
                        if (ctx.N == ctx.V) {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R1 = 0 - ctx.R1;
                        }
                        cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        uint tmp_136 = ctx.R1;
                        uint tmp_138 = 1;
                        uint tmp_139 = tmp_136 - tmp_138;
                        ctx.N = ((int)(tmp_139)) < 0;
                        ctx.Z = tmp_139 == 0;
                        ctx.C = tmp_136 >= tmp_138;
                        ctx.V = (int)((tmp_136 ^ tmp_138) & (tmp_136 ^ tmp_139)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            // The byte at R2+12 (via R8) is passed to IsTypePhysical. The result,
                            // reduced to its low byte, is kept in R4 for the three byte tests
                            // below.
                            cycles = 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            Scheduler.Cycles += cycles;
                            ctx.R3 = ctx.R8;
                            ctx.R0 = Memory.Read8(ctx.R3 + 12, 4176738547);
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664559;
                            Funcs.IsTypePhysical(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664558)) {
                                return;
                            }
                            // The left-24, logical-right-24 pair leaves only bits 0–7 in R4. For
                            // example, 257 becomes 1. Later, R4 is tested only against zero.
                            cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R4 = ctx.R0 >> 24;
                            // This reads the byte at (word at R5+112)+196. It is loaded fresh for
                            // each of the three comparisons, with values 4, 10 and 8, so a call
                            // made between them sees and can affect the next test.
                            ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
                            ctx.R0 = ctx.R0 + 196;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
                            uint tmp_140 = ctx.R0;
                            uint tmp_142 = 4;
                            uint tmp_143 = tmp_140 - tmp_142;
                            ctx.Z = tmp_143 == 0;
                            // The value 4 with a nonzero R4 calls sub_8041B18 on the second entity
                            // and adds 4 to R7. Any other value, or a zero R4, leaves R7
                            // unchanged.
                            if (!ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_144 = ctx.R4;
                                ctx.Z = tmp_144 == 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_145 = ctx.R5;
                                    uint tmp_146 = 0;
                                    uint tmp_147 = tmp_145 + tmp_146;
                                    ctx.N = ((int)(tmp_147)) < 0;
                                    ctx.Z = tmp_147 == 0;
                                    ctx.C = tmp_147 < tmp_145;
                                    ctx.V = (int)((tmp_145 ^ tmp_147) & (tmp_146 ^ tmp_147)) < 0;
                                    ctx.R0 = tmp_147;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664583;
                                    Funcs.sub_8041B18(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664582)) {
                                        return;
                                    }
                                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R7 = ctx.R7 + 4;
                                }
                            }
                            cycles = 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
                            ctx.R0 = ctx.R0 + 196;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
                            uint tmp_150 = ctx.R0;
                            uint tmp_152 = 10;
                            uint tmp_153 = tmp_150 - tmp_152;
                            ctx.Z = tmp_153 == 0;
                            // The value 10 with a nonzero R4 calls sub_8041B18 on the second
                            // entity as well, but adds only 1 to R7.
                            if (!ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_154 = ctx.R4;
                                ctx.Z = tmp_154 == 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_155 = ctx.R5;
                                    uint tmp_156 = 0;
                                    uint tmp_157 = tmp_155 + tmp_156;
                                    ctx.N = ((int)(tmp_157)) < 0;
                                    ctx.Z = tmp_157 == 0;
                                    ctx.C = tmp_157 < tmp_155;
                                    ctx.V = (int)((tmp_155 ^ tmp_157) & (tmp_156 ^ tmp_157)) < 0;
                                    ctx.R0 = tmp_157;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664605;
                                    Funcs.sub_8041B18(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664604)) {
                                        return;
                                    }
                                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R7 = ctx.R7 + 1;
                                }
                            }
                            cycles = 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = Loads.Word(ctx.R5 + 112, 2013296640);
                            ctx.R0 = ctx.R0 + 196;
                            ctx.R0 = Memory.Read8(ctx.R0, 3506819333);
                            uint tmp_160 = ctx.R0;
                            uint tmp_162 = 8;
                            uint tmp_163 = tmp_160 - tmp_162;
                            ctx.Z = tmp_163 == 0;
                            // The value 8 uses the opposite R4 test: a zero R4 (a non-physical
                            // result) calls sub_8041B90 on the second entity and adds 4 to R7.
                            if (!ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_164 = ctx.R4;
                                ctx.Z = tmp_164 == 0;
                                if (!ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_165 = ctx.R5;
                                    uint tmp_166 = 0;
                                    uint tmp_167 = tmp_165 + tmp_166;
                                    ctx.N = ((int)(tmp_167)) < 0;
                                    ctx.Z = tmp_167 == 0;
                                    ctx.C = tmp_167 < tmp_165;
                                    ctx.V = (int)((tmp_165 ^ tmp_167) & (tmp_166 ^ tmp_167)) < 0;
                                    ctx.R0 = tmp_167;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664627;
                                    Funcs.sub_8041B90(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664626)) {
                                        return;
                                    }
                                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R7 = ctx.R7 + 4;
                                }
                            }
                            // AbilityIsActive is called with R0 = second entity and R1 = 18. A
                            // nonzero low byte adds 2 to R7. For example, byte value 4, a physical
                            // result and ability 18 give R7 = 6.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_170 = ctx.R5;
                            uint tmp_171 = 0;
                            uint tmp_172 = tmp_170 + tmp_171;
                            ctx.C = tmp_172 < tmp_170;
                            ctx.V = (int)((tmp_170 ^ tmp_172) & (tmp_171 ^ tmp_172)) < 0;
                            ctx.R0 = tmp_172;
                            uint tmp_173 = 18;
                            ctx.N = ((int)(tmp_173)) < 0;
                            ctx.Z = tmp_173 == 0;
                            ctx.R1 = tmp_173;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664637;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664636)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_174 = ctx.R0;
                            ctx.Z = tmp_174 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R7 = ctx.R7 + 2;
                            }
                            cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_175 = ctx.R7;
                            ctx.Z = tmp_175 == 0;
                            // A zero total in R7 skips the message and the second internal call.
                            // R7 stays 0 on the way to the final validity checks.
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                // TryDisplayDungeonLoggableMessage3_Async receives R0 = first
                                // entity, R1 = second entity, and R2 = the word stored at the
                                // fixed address 135253924.
                                cycles = 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                                Scheduler.Cycles += cycles;
                                ctx.R0 = 135253924;
                                ctx.R2 = Loads.Word(ctx.R0, 472456233);
                                ctx.R0 = ctx.R6;
                                uint tmp_176 = ctx.R5;
                                uint tmp_177 = 0;
                                uint tmp_178 = tmp_176 + tmp_177;
                                ctx.N = ((int)(tmp_178)) < 0;
                                ctx.Z = tmp_178 == 0;
                                ctx.C = tmp_178 < tmp_176;
                                ctx.V = (int)((tmp_176 ^ tmp_178) & (tmp_177 ^ tmp_178)) < 0;
                                ctx.R1 = tmp_178;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134664661;
                                Funcs.TryDisplayDungeonLoggableMessage3_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664660)) {
                                    return;
                                }
                                // R0 becomes R7 times the word at R8's address. If the product is
                                // negative, 3 is added first, so the arithmetic shift by 2 divides
                                // by 4 rounding toward zero. For example, 6 × 40 = 240 gives 60,
                                // and -7 gives -4, which gives -1.
                                cycles = 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                Scheduler.Cycles += cycles;
                                ctx.R1 = ctx.R8;
                                ctx.R0 = Loads.Word(ctx.R1, 671098880);
                                cycles = CPUTiming.Multiply(ctx.R0);
                                Scheduler.Cycles += cycles;
                                uint mul_179 = ctx.R7 * ctx.R0;
                                ctx.R0 = mul_179;
                                uint tmp_181 = ctx.R0;
                                uint tmp_183 = 0;
                                uint tmp_184 = tmp_181 - tmp_183;
                                ctx.N = ((int)(tmp_184)) < 0;
                                ctx.V = (int)((tmp_181 ^ tmp_183) & (tmp_181 ^ tmp_184)) < 0;
                                if (ctx.N == ctx.V) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R0 = ctx.R0 + 3;
                                }
                                cycles = 3 + CPUTiming.ROMFetch(7, 6, 7, 6, 1);
                                Scheduler.Cycles += cycles;
                                ctx.R0 = (uint)(((int)ctx.R0) >> 2);
                                // This builds the 16-byte block at sp+12: the quotient at +0, the
                                // word 6 at +4, the word 2 at +8, the byte from R8+12 at +12, and
                                // zero bytes at +13, +14 and +15. R1 is cleared early so the three
                                // zero-byte stores can use it.
                                Memory.Write32(ctx.R13 + 12, ctx.R0);
                                ctx.R2 = ctx.R13 + 12;
                                ctx.R3 = ctx.R8;
                                ctx.R0 = Memory.Read8(ctx.R3 + 12, 1930457872);
                                ctx.R1 = 0;
                                Memory.Write8(ctx.R2 + 12, (byte)(ctx.R0));
                                ctx.R0 = 6;
                                Memory.Write32(ctx.R13 + 16, ctx.R0);
                                ctx.R0 = 2;
                                Memory.Write32(ctx.R13 + 20, ctx.R0);
                                ctx.R0 = ctx.R2;
                                Memory.Write8(ctx.R0 + 13, (byte)(ctx.R1));
                                Memory.Write8(ctx.R0 + 14, (byte)(ctx.R1));
                                Memory.Write8(ctx.R0 + 15, (byte)(ctx.R1));
                                // The outgoing stack words are written again from the same sources
                                // as before the first internal call: caller word 0, R10 and caller
                                // word 3. R13 is unchanged, so their offsets still match.
                                ctx.R0 = Loads.Word(ctx.R13 + 60, 1179731537);
                                Memory.Write32(ctx.R13 + 0, ctx.R0);
                                ctx.R1 = ctx.R10;
                                Memory.Write32(ctx.R13 + 4, ctx.R1);
                                ctx.R2 = Loads.Word(ctx.R13 + 72, 472390696);
                                Memory.Write32(ctx.R13 + 8, ctx.R2);
                                // The second internal call passes R0 = second entity and R1 =
                                // first entity, the reverse of the first call. R2 points at the
                                // block at sp+12 instead of the caller's R2, and R3 = 0. Its
                                // result is not tested.
                                ctx.R0 = ctx.R5;
                                uint tmp_185 = ctx.R6;
                                uint tmp_186 = 0;
                                uint tmp_187 = tmp_185 + tmp_186;
                                ctx.C = tmp_187 < tmp_185;
                                ctx.V = (int)((tmp_185 ^ tmp_187) & (tmp_186 ^ tmp_187)) < 0;
                                ctx.R1 = tmp_187;
                                ctx.R2 = ctx.R13 + 12;
                                uint tmp_188 = 0;
                                ctx.N = ((int)(tmp_188)) < 0;
                                ctx.Z = tmp_188 == 0;
                                ctx.R3 = tmp_188;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134664727;
                                Funcs.HandleDealingDamageInternal_Async(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664726)) {
                                    return;
                                }
                            }
                        }
                    }
                }
            }
            // Both entities are validated again before the flag-bit stage, R6 first and then R5.
            // Either failure returns through ReturnToCaller.
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_189 = ctx.R6;
            uint tmp_190 = 0;
            uint tmp_191 = tmp_189 + tmp_190;
            ctx.N = ((int)(tmp_191)) < 0;
            ctx.Z = tmp_191 == 0;
            ctx.C = tmp_191 < tmp_189;
            ctx.V = (int)((tmp_189 ^ tmp_191) & (tmp_190 ^ tmp_191)) < 0;
            ctx.R0 = tmp_191;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664733;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664732)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_192 = ctx.R0;
            uint tmp_194 = 0;
            uint tmp_195 = tmp_192 - tmp_194;
            ctx.N = ((int)(tmp_195)) < 0;
            ctx.Z = tmp_195 == 0;
            ctx.C = tmp_192 >= tmp_194;
            ctx.V = (int)((tmp_192 ^ tmp_194) & (tmp_192 ^ tmp_195)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_196 = ctx.R5;
            uint tmp_197 = 0;
            uint tmp_198 = tmp_196 + tmp_197;
            ctx.N = ((int)(tmp_198)) < 0;
            ctx.Z = tmp_198 == 0;
            ctx.C = tmp_198 < tmp_196;
            ctx.V = (int)((tmp_196 ^ tmp_198) & (tmp_197 ^ tmp_198)) < 0;
            ctx.R0 = tmp_198;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134664747;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664746)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_199 = ctx.R0;
            uint tmp_201 = 0;
            uint tmp_202 = tmp_199 - tmp_201;
            ctx.N = ((int)(tmp_202)) < 0;
            ctx.Z = tmp_202 == 0;
            ctx.C = tmp_199 >= tmp_201;
            ctx.V = (int)((tmp_199 ^ tmp_201) & (tmp_199 ^ tmp_202)) < 0;
            if (!ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ReturnToCaller();
                return;
            }
            // This stage is gated like the previous one: R9 nonzero, distinct entities, and both
            // halfword differences at most 1. Its branch costs are split differently, with the
            // not-taken path charged before the work, but the conditions are identical.
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R3 = ctx.R9;
            uint tmp_203 = ctx.R3;
            ctx.Z = tmp_203 == 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                uint tmp_204 = ctx.R6 - ctx.R5;
                ctx.Z = tmp_204 == 0;
                if (ctx.Z) {
                    cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
                else {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                    Scheduler.Cycles += cycles;
                    ctx.R0 = 4;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 1588092584);
                    ctx.R2 = 4;
                    ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352);
                    ctx.R1 = ctx.R1 - ctx.R0;
                    uint tmp_205 = ctx.R1;
                    uint tmp_206 = 0;
                    uint tmp_207 = tmp_205 - tmp_206;
                    ctx.N = ((int)(tmp_207)) < 0;
                    ctx.V = (int)((tmp_205 ^ tmp_206) & (tmp_205 ^ tmp_207)) < 0;
                    if (ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        ctx.R1 = 0 - ctx.R1;
                    }
                    cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    uint tmp_208 = ctx.R1;
                    uint tmp_210 = 1;
                    uint tmp_211 = tmp_208 - tmp_210;
                    ctx.N = ((int)(tmp_211)) < 0;
                    ctx.Z = tmp_211 == 0;
                    ctx.V = (int)((tmp_208 ^ tmp_210) & (tmp_208 ^ tmp_211)) < 0;
                    if (!ctx.Z && ctx.N == ctx.V) {
                        cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        Scheduler.Cycles += cycles;
                        ctx.R3 = 6;
                        ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R3, 1588092584);
                        ctx.R2 = 6;
                        ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 687876352);
                        ctx.R1 = ctx.R1 - ctx.R0;
                        uint tmp_215 = ctx.R1;
                        uint tmp_216 = 0;
                        uint tmp_217 = tmp_215 - tmp_216;
                        ctx.N = ((int)(tmp_217)) < 0;
                        ctx.V = (int)((tmp_215 ^ tmp_216) & (tmp_215 ^ tmp_217)) < 0;
                        if (ctx.N == ctx.V) {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R1 = 0 - ctx.R1;
                        }
                        cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                        uint tmp_218 = ctx.R1;
                        uint tmp_220 = 1;
                        uint tmp_221 = tmp_218 - tmp_220;
                        ctx.N = ((int)(tmp_221)) < 0;
                        ctx.Z = tmp_221 == 0;
                        ctx.C = tmp_218 >= tmp_220;
                        ctx.V = (int)((tmp_218 ^ tmp_220) & (tmp_218 ^ tmp_221)) < 0;
                        if (!ctx.Z && ctx.N == ctx.V) {
                            cycles = CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            // IsTypePhysical is called again on the byte at R2+12. This time its
                            // low byte goes to R7, replacing the earlier count. Several flag bits
                            // below require R7 to be nonzero.
                            cycles = 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
                            Scheduler.Cycles += cycles;
                            ctx.R3 = ctx.R8;
                            ctx.R0 = Memory.Read8(ctx.R3 + 12, 4168153200);
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664821;
                            Funcs.IsTypePhysical(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664820)) {
                                return;
                            }
                            cycles = 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            ctx.R7 = ctx.R0 >> 24;
                            // R4 is set to the word at R6+112, the first entity's pointer. Every
                            // flag update below does a read-modify-write on the halfword at
                            // R4+376, where 376 comes from 188 shifted left by 1. This relies on
                            // R4 being preserved across the calls.
                            ctx.R4 = Loads.Word(ctx.R6 + 112, 553984261);
                            uint tmp_224 = ctx.R5;
                            uint tmp_225 = 0;
                            uint tmp_226 = tmp_224 + tmp_225;
                            ctx.C = tmp_226 < tmp_224;
                            ctx.V = (int)((tmp_224 ^ tmp_226) & (tmp_225 ^ tmp_226)) < 0;
                            ctx.R0 = tmp_226;
                            uint tmp_227 = 5;
                            ctx.N = ((int)(tmp_227)) < 0;
                            ctx.Z = tmp_227 == 0;
                            ctx.R1 = tmp_227;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664835;
                            // Bit 1 requires three things: AbilityIsActive(second entity, 5) is
                            // nonzero, MonsterIsType(first entity, 10) is zero, and
                            // AbilityIsActive(first entity, 55) is zero. All three must hold
                            // before a random roll is made.
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664834)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_228 = ctx.R0;
                            ctx.Z = tmp_228 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_229 = ctx.R6;
                                uint tmp_230 = 0;
                                uint tmp_231 = tmp_229 + tmp_230;
                                ctx.C = tmp_231 < tmp_229;
                                ctx.V = (int)((tmp_229 ^ tmp_231) & (tmp_230 ^ tmp_231)) < 0;
                                ctx.R0 = tmp_231;
                                uint tmp_232 = 10;
                                ctx.N = ((int)(tmp_232)) < 0;
                                ctx.Z = tmp_232 == 0;
                                ctx.R1 = tmp_232;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134664849;
                                Funcs.MonsterIsType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664848)) {
                                    return;
                                }
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R0 = ctx.R0 << 24;
                                uint tmp_233 = ctx.R0;
                                ctx.Z = tmp_233 == 0;
                                if (!ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_600 = ctx.R6;
                                    uint tmp_601 = 0;
                                    uint tmp_602 = tmp_600 + tmp_601;
                                    ctx.C = tmp_602 < tmp_600;
                                    ctx.V = (int)((tmp_600 ^ tmp_602) & (tmp_601 ^ tmp_602)) < 0;
                                    ctx.R0 = tmp_602;
                                    uint tmp_603 = 55;
                                    ctx.N = ((int)(tmp_603)) < 0;
                                    ctx.Z = tmp_603 == 0;
                                    ctx.R1 = tmp_603;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664863;
                                    Funcs.AbilityIsActive(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664862)) {
                                        return;
                                    }
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R0 = ctx.R0 << 24;
                                    uint tmp_604 = ctx.R0;
                                    uint tmp_605 = 0;
                                    uint tmp_606 = tmp_604 - tmp_605;
                                    ctx.Z = tmp_606 == 0;
                                    ctx.C = tmp_604 >= tmp_605;
                                    ctx.V = (int)((tmp_604 ^ tmp_605) & (tmp_604 ^ tmp_606)) < 0;
                                    if (!ctx.Z) {
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                    }
                                    else {
                                        cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        uint tmp_237 = 100;
                                        ctx.N = ((int)(tmp_237)) < 0;
                                        ctx.Z = tmp_237 == 0;
                                        ctx.R0 = tmp_237;
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        ctx.R14 = 134664875;
                                        // DungeonRandInt is called with 100. Its result is
                                        // compared as a signed value with the signed halfword at
                                        // the fixed address 135220752. The bit is set only when
                                        // the result is less than the threshold; for example, with
                                        // a threshold of 30, 29 sets it and 30 does not.
                                        Funcs.DungeonRandInt(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664874)) {
                                            return;
                                        }
                                        cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                        Scheduler.Cycles += cycles;
                                        ctx.R1 = 135220752;
                                        ctx.R2 = 0;
                                        ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118);
                                        uint tmp_240 = ctx.R0;
                                        uint tmp_241 = ctx.R1;
                                        uint tmp_242 = tmp_240 - tmp_241;
                                        ctx.N = ((int)(tmp_242)) < 0;
                                        ctx.V = (int)((tmp_240 ^ tmp_241) & (tmp_240 ^ tmp_242)) < 0;
                                        if (ctx.N == ctx.V) {
                                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += cycles;
                                        }
                                        else {
                                            cycles = 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                            Scheduler.Cycles += cycles;
                                            // This reads the halfword at R4+376, ORs in 1 and
                                            // writes it back, so bits set by earlier calls are
                                            // kept. Each later bit uses the same
                                            // read-modify-write.
                                            ctx.R3 = 188;
                                            ctx.R3 = ctx.R3 << 1;
                                            ctx.R2 = ctx.R4 + ctx.R3;
                                            ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                            ctx.R0 = 1;
                                            ctx.R0 = ctx.R0 | ctx.R1;
                                            Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                        }
                                    }
                                }
                            }
                            // Bit 2 requires AbilityIsActive(second entity, 10) to be nonzero and
                            // then a roll below the halfword at 135220754. The threshold addresses
                            // step by 2, one halfword per bit.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_245 = ctx.R5;
                            uint tmp_246 = 0;
                            uint tmp_247 = tmp_245 + tmp_246;
                            ctx.C = tmp_247 < tmp_245;
                            ctx.V = (int)((tmp_245 ^ tmp_247) & (tmp_246 ^ tmp_247)) < 0;
                            ctx.R0 = tmp_247;
                            uint tmp_248 = 10;
                            ctx.N = ((int)(tmp_248)) < 0;
                            ctx.Z = tmp_248 == 0;
                            ctx.R1 = tmp_248;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664907;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664906)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_249 = ctx.R0;
                            uint tmp_251 = 0;
                            uint tmp_252 = tmp_249 - tmp_251;
                            ctx.Z = tmp_252 == 0;
                            ctx.C = tmp_249 >= tmp_251;
                            ctx.V = (int)((tmp_249 ^ tmp_251) & (tmp_249 ^ tmp_252)) < 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_253 = 100;
                                ctx.N = ((int)(tmp_253)) < 0;
                                ctx.Z = tmp_253 == 0;
                                ctx.R0 = tmp_253;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134664919;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664918)) {
                                    return;
                                }
                                cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                Scheduler.Cycles += cycles;
                                ctx.R1 = 135220754;
                                ctx.R2 = 0;
                                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118);
                                uint tmp_256 = ctx.R0;
                                uint tmp_257 = ctx.R1;
                                uint tmp_258 = tmp_256 - tmp_257;
                                ctx.N = ((int)(tmp_258)) < 0;
                                ctx.V = (int)((tmp_256 ^ tmp_257) & (tmp_256 ^ tmp_258)) < 0;
                                if (ctx.N == ctx.V) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                    Scheduler.Cycles += cycles;
                                    ctx.R3 = 188;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R2 = ctx.R4 + ctx.R3;
                                    ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                    ctx.R0 = 2;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                }
                            }
                            // Bit 4 requires AbilityIsActive(second entity, 23) to be nonzero,
                            // MonsterIsType(first entity, 17) to be nonzero, and a roll below the
                            // halfword at 135220756.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_261 = ctx.R5;
                            uint tmp_262 = 0;
                            uint tmp_263 = tmp_261 + tmp_262;
                            ctx.C = tmp_263 < tmp_261;
                            ctx.V = (int)((tmp_261 ^ tmp_263) & (tmp_262 ^ tmp_263)) < 0;
                            ctx.R0 = tmp_263;
                            uint tmp_264 = 23;
                            ctx.N = ((int)(tmp_264)) < 0;
                            ctx.Z = tmp_264 == 0;
                            ctx.R1 = tmp_264;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134664951;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664950)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_265 = ctx.R0;
                            ctx.Z = tmp_265 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_266 = ctx.R6;
                                uint tmp_267 = 0;
                                uint tmp_268 = tmp_266 + tmp_267;
                                ctx.C = tmp_268 < tmp_266;
                                ctx.V = (int)((tmp_266 ^ tmp_268) & (tmp_267 ^ tmp_268)) < 0;
                                ctx.R0 = tmp_268;
                                uint tmp_269 = 17;
                                ctx.N = ((int)(tmp_269)) < 0;
                                ctx.Z = tmp_269 == 0;
                                ctx.R1 = tmp_269;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134664965;
                                Funcs.MonsterIsType(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664964)) {
                                    return;
                                }
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R0 = ctx.R0 << 24;
                                uint tmp_270 = ctx.R0;
                                uint tmp_272 = 0;
                                uint tmp_273 = tmp_270 - tmp_272;
                                ctx.Z = tmp_273 == 0;
                                ctx.C = tmp_270 >= tmp_272;
                                ctx.V = (int)((tmp_270 ^ tmp_272) & (tmp_270 ^ tmp_273)) < 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_274 = 100;
                                    ctx.N = ((int)(tmp_274)) < 0;
                                    ctx.Z = tmp_274 == 0;
                                    ctx.R0 = tmp_274;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134664977;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134664976)) {
                                        return;
                                    }
                                    cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    Scheduler.Cycles += cycles;
                                    ctx.R1 = 135220756;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118);
                                    uint tmp_277 = ctx.R0;
                                    uint tmp_278 = ctx.R1;
                                    uint tmp_279 = tmp_277 - tmp_278;
                                    ctx.N = ((int)(tmp_279)) < 0;
                                    ctx.V = (int)((tmp_277 ^ tmp_278) & (tmp_277 ^ tmp_279)) < 0;
                                    if (ctx.N == ctx.V) {
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                    }
                                    else {
                                        cycles = 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                        Scheduler.Cycles += cycles;
                                        ctx.R3 = 188;
                                        ctx.R3 = ctx.R3 << 1;
                                        ctx.R2 = ctx.R4 + ctx.R3;
                                        ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                        ctx.R0 = 4;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                    }
                                }
                            }
                            // Bit 8 requires AbilityIsActive(second entity, 32) to be nonzero, a
                            // nonzero R7 (the physical result), and a roll below the halfword at
                            // 135220758. A zero R7 skips the roll entirely.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_282 = ctx.R5;
                            uint tmp_283 = 0;
                            uint tmp_284 = tmp_282 + tmp_283;
                            ctx.C = tmp_284 < tmp_282;
                            ctx.V = (int)((tmp_282 ^ tmp_284) & (tmp_283 ^ tmp_284)) < 0;
                            ctx.R0 = tmp_284;
                            uint tmp_285 = 32;
                            ctx.N = ((int)(tmp_285)) < 0;
                            ctx.Z = tmp_285 == 0;
                            ctx.R1 = tmp_285;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665009;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665008)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_286 = ctx.R0;
                            ctx.Z = tmp_286 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_287 = ctx.R7;
                                uint tmp_288 = 0;
                                uint tmp_289 = tmp_287 - tmp_288;
                                ctx.Z = tmp_289 == 0;
                                ctx.C = tmp_287 >= tmp_288;
                                ctx.V = (int)((tmp_287 ^ tmp_288) & (tmp_287 ^ tmp_289)) < 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_290 = 100;
                                    ctx.N = ((int)(tmp_290)) < 0;
                                    ctx.Z = tmp_290 == 0;
                                    ctx.R0 = tmp_290;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134665025;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665024)) {
                                        return;
                                    }
                                    cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    Scheduler.Cycles += cycles;
                                    ctx.R1 = 135220758;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118);
                                    uint tmp_293 = ctx.R0;
                                    uint tmp_294 = ctx.R1;
                                    uint tmp_295 = tmp_293 - tmp_294;
                                    ctx.N = ((int)(tmp_295)) < 0;
                                    ctx.V = (int)((tmp_293 ^ tmp_294) & (tmp_293 ^ tmp_295)) < 0;
                                    if (ctx.N == ctx.V) {
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                    }
                                    else {
                                        cycles = 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                        Scheduler.Cycles += cycles;
                                        ctx.R3 = 188;
                                        ctx.R3 = ctx.R3 << 1;
                                        ctx.R2 = ctx.R4 + ctx.R3;
                                        ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                        ctx.R0 = 8;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                    }
                                }
                            }
                            // Bit 32 requires AbilityIsActive(second entity, 39) to be nonzero and
                            // a roll below the halfword at 135220760. It has no R7 condition.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_298 = ctx.R5;
                            uint tmp_299 = 0;
                            uint tmp_300 = tmp_298 + tmp_299;
                            ctx.C = tmp_300 < tmp_298;
                            ctx.V = (int)((tmp_298 ^ tmp_300) & (tmp_299 ^ tmp_300)) < 0;
                            ctx.R0 = tmp_300;
                            uint tmp_301 = 39;
                            ctx.N = ((int)(tmp_301)) < 0;
                            ctx.Z = tmp_301 == 0;
                            ctx.R1 = tmp_301;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665057;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665056)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_302 = ctx.R0;
                            uint tmp_304 = 0;
                            uint tmp_305 = tmp_302 - tmp_304;
                            ctx.Z = tmp_305 == 0;
                            ctx.C = tmp_302 >= tmp_304;
                            ctx.V = (int)((tmp_302 ^ tmp_304) & (tmp_302 ^ tmp_305)) < 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_306 = 100;
                                ctx.N = ((int)(tmp_306)) < 0;
                                ctx.Z = tmp_306 == 0;
                                ctx.R0 = tmp_306;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134665069;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665068)) {
                                    return;
                                }
                                cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                Scheduler.Cycles += cycles;
                                ctx.R1 = 135220760;
                                ctx.R2 = 0;
                                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657882118);
                                uint tmp_309 = ctx.R0;
                                uint tmp_310 = ctx.R1;
                                uint tmp_311 = tmp_309 - tmp_310;
                                ctx.N = ((int)(tmp_311)) < 0;
                                ctx.V = (int)((tmp_309 ^ tmp_310) & (tmp_309 ^ tmp_311)) < 0;
                                if (ctx.N == ctx.V) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                                    Scheduler.Cycles += cycles;
                                    ctx.R3 = 188;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R2 = ctx.R4 + ctx.R3;
                                    ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                    ctx.R0 = 32;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                }
                            }
                            // This branch requires AbilityIsActive(second entity, 61) to be
                            // nonzero, a nonzero R7, and a roll below the halfword at 135220762.
                            // It then calls DungeonRandInt(3) to choose one of three bits.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_314 = ctx.R5;
                            uint tmp_315 = 0;
                            uint tmp_316 = tmp_314 + tmp_315;
                            ctx.C = tmp_316 < tmp_314;
                            ctx.V = (int)((tmp_314 ^ tmp_316) & (tmp_315 ^ tmp_316)) < 0;
                            ctx.R0 = tmp_316;
                            uint tmp_317 = 61;
                            ctx.N = ((int)(tmp_317)) < 0;
                            ctx.Z = tmp_317 == 0;
                            ctx.R1 = tmp_317;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665101;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665100)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_318 = ctx.R0;
                            ctx.Z = tmp_318 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_319 = ctx.R7;
                                uint tmp_320 = 0;
                                uint tmp_321 = tmp_319 - tmp_320;
                                ctx.Z = tmp_321 == 0;
                                ctx.C = tmp_319 >= tmp_320;
                                ctx.V = (int)((tmp_319 ^ tmp_320) & (tmp_319 ^ tmp_321)) < 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_322 = 100;
                                    ctx.N = ((int)(tmp_322)) < 0;
                                    ctx.Z = tmp_322 == 0;
                                    ctx.R0 = tmp_322;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134665117;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665116)) {
                                        return;
                                    }
                                    cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    Scheduler.Cycles += cycles;
                                    ctx.R1 = 135220762;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3660175913);
                                    uint tmp_325 = ctx.R0;
                                    uint tmp_326 = ctx.R1;
                                    uint tmp_327 = tmp_325 - tmp_326;
                                    ctx.N = ((int)(tmp_327)) < 0;
                                    ctx.C = tmp_325 >= tmp_326;
                                    ctx.V = (int)((tmp_325 ^ tmp_326) & (tmp_325 ^ tmp_327)) < 0;
                                    if (ctx.N == ctx.V) {
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                    }
                                    else {
                                        cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        uint tmp_328 = 3;
                                        ctx.N = ((int)(tmp_328)) < 0;
                                        ctx.Z = tmp_328 == 0;
                                        ctx.R0 = tmp_328;
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        ctx.R14 = 134665133;
                                        Funcs.DungeonRandInt(ctx);
                                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665132)) {
                                            return;
                                        }
                                        cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        uint tmp_331 = ctx.R0;
                                        uint tmp_332 = 0;
                                        uint tmp_333 = tmp_331 - tmp_332;
                                        ctx.N = ((int)(tmp_333)) < 0;
                                        ctx.Z = tmp_333 == 0;
                                        ctx.V = (int)((tmp_331 ^ tmp_332) & (tmp_331 ^ tmp_333)) < 0;
                                        // These are signed at-most tests on the DungeonRandInt(3)
                                        // result. A result of 0 or less picks 64 and a result of 1
                                        // picks 16. Anything else, such as 2, picks 128. Each path
                                        // leaves the halfword in R1, its address in R2 and the bit
                                        // in R0 for the shared store.
                                        if (ctx.Z || ctx.N != ctx.V) {
                                            cycles = 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                            Scheduler.Cycles += cycles;
                                            ctx.R3 = 188;
                                            ctx.R3 = ctx.R3 << 1;
                                            ctx.R2 = ctx.R4 + ctx.R3;
                                            ctx.R1 = Loads.Halfword(ctx.R2, 3759988764);
                                            ctx.R0 = 64;
                                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += cycles;
                                        }
                                        else {
                                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                            Scheduler.Cycles += cycles;
                                            cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                            Scheduler.Cycles += cycles;
                                            uint tmp_334 = ctx.R0;
                                            uint tmp_336 = 1;
                                            uint tmp_337 = tmp_334 - tmp_336;
                                            ctx.N = ((int)(tmp_337)) < 0;
                                            ctx.Z = tmp_337 == 0;
                                            ctx.V = (int)((tmp_334 ^ tmp_336) & (tmp_334 ^ tmp_337)) < 0;
                                            if (ctx.Z || ctx.N != ctx.V) {
                                                cycles = 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                                                Scheduler.Cycles += cycles;
                                                ctx.R0 = 188;
                                                ctx.R0 = ctx.R0 << 1;
                                                ctx.R2 = ctx.R4 + ctx.R0;
                                                ctx.R1 = Loads.Halfword(ctx.R2, 3758415876);
                                                ctx.R0 = 16;
                                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += cycles;
                                            }
                                            else {
                                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                                Scheduler.Cycles += cycles;
                                                cycles = 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                                                Scheduler.Cycles += cycles;
                                                ctx.R1 = 188;
                                                ctx.R1 = ctx.R1 << 1;
                                                ctx.R2 = ctx.R4 + ctx.R1;
                                                ctx.R1 = Loads.Halfword(ctx.R2, 1124614920);
                                                ctx.R0 = 128;
                                            }
                                        }
                                        // All three choices meet here, where the selected bit is
                                        // ORed into the loaded halfword and stored back. Exactly
                                        // one of 64, 16 or 128 is added per pass.
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                    }
                                }
                            }
                            // Bit 256 requires AbilityIsActive(second entity, 62) to be nonzero
                            // and a roll below the halfword at 135220764. The bit value comes from
                            // R3 after the offset is computed: 376 - 120 = 256.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_341 = ctx.R5;
                            uint tmp_342 = 0;
                            uint tmp_343 = tmp_341 + tmp_342;
                            ctx.C = tmp_343 < tmp_341;
                            ctx.V = (int)((tmp_341 ^ tmp_343) & (tmp_342 ^ tmp_343)) < 0;
                            ctx.R0 = tmp_343;
                            uint tmp_344 = 62;
                            ctx.N = ((int)(tmp_344)) < 0;
                            ctx.Z = tmp_344 == 0;
                            ctx.R1 = tmp_344;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665219;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665218)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_345 = ctx.R0;
                            uint tmp_347 = 0;
                            uint tmp_348 = tmp_345 - tmp_347;
                            ctx.Z = tmp_348 == 0;
                            ctx.C = tmp_345 >= tmp_347;
                            ctx.V = (int)((tmp_345 ^ tmp_347) & (tmp_345 ^ tmp_348)) < 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_349 = 100;
                                ctx.N = ((int)(tmp_349)) < 0;
                                ctx.Z = tmp_349 == 0;
                                ctx.R0 = tmp_349;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134665231;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665230)) {
                                    return;
                                }
                                cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                Scheduler.Cycles += cycles;
                                ctx.R1 = 135220764;
                                ctx.R2 = 0;
                                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657947655);
                                uint tmp_352 = ctx.R0;
                                uint tmp_353 = ctx.R1;
                                uint tmp_354 = tmp_352 - tmp_353;
                                ctx.N = ((int)(tmp_354)) < 0;
                                ctx.V = (int)((tmp_352 ^ tmp_353) & (tmp_352 ^ tmp_354)) < 0;
                                if (ctx.N == ctx.V) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                                    Scheduler.Cycles += cycles;
                                    ctx.R3 = 188;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R2 = ctx.R4 + ctx.R3;
                                    ctx.R1 = Loads.Halfword(ctx.R2, 471342104);
                                    ctx.R3 = ctx.R3 - 120;
                                    ctx.R0 = ctx.R3;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                }
                            }
                            // Bit 512 requires AbilityIsActive(second entity, 68) to be nonzero, a
                            // nonzero R7, and a roll below the halfword at 135220766. The bit
                            // value is derived as 376 + 136 = 512.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_357 = ctx.R5;
                            uint tmp_358 = 0;
                            uint tmp_359 = tmp_357 + tmp_358;
                            ctx.C = tmp_359 < tmp_357;
                            ctx.V = (int)((tmp_357 ^ tmp_359) & (tmp_358 ^ tmp_359)) < 0;
                            ctx.R0 = tmp_359;
                            uint tmp_360 = 68;
                            ctx.N = ((int)(tmp_360)) < 0;
                            ctx.Z = tmp_360 == 0;
                            ctx.R1 = tmp_360;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665265;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665264)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_361 = ctx.R0;
                            ctx.Z = tmp_361 == 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_362 = ctx.R7;
                                uint tmp_363 = 0;
                                uint tmp_364 = tmp_362 - tmp_363;
                                ctx.Z = tmp_364 == 0;
                                ctx.C = tmp_362 >= tmp_363;
                                ctx.V = (int)((tmp_362 ^ tmp_363) & (tmp_362 ^ tmp_364)) < 0;
                                if (ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_365 = 100;
                                    ctx.N = ((int)(tmp_365)) < 0;
                                    ctx.Z = tmp_365 == 0;
                                    ctx.R0 = tmp_365;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134665281;
                                    Funcs.DungeonRandInt(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665280)) {
                                        return;
                                    }
                                    cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                    Scheduler.Cycles += cycles;
                                    ctx.R1 = 135220766;
                                    ctx.R2 = 0;
                                    ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3657947655);
                                    uint tmp_368 = ctx.R0;
                                    uint tmp_369 = ctx.R1;
                                    uint tmp_370 = tmp_368 - tmp_369;
                                    ctx.N = ((int)(tmp_370)) < 0;
                                    ctx.V = (int)((tmp_368 ^ tmp_369) & (tmp_368 ^ tmp_370)) < 0;
                                    if (ctx.N == ctx.V) {
                                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        Scheduler.Cycles += cycles;
                                    }
                                    else {
                                        cycles = 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                                        Scheduler.Cycles += cycles;
                                        ctx.R3 = 188;
                                        ctx.R3 = ctx.R3 << 1;
                                        ctx.R2 = ctx.R4 + ctx.R3;
                                        ctx.R1 = Loads.Halfword(ctx.R2, 471342104);
                                        ctx.R3 = ctx.R3 + 136;
                                        ctx.R0 = ctx.R3;
                                        ctx.R0 = ctx.R0 | ctx.R1;
                                        Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                    }
                                }
                            }
                            // Bit 1024 requires AbilityIsActive(second entity, 1) to be nonzero
                            // and a roll below the halfword at 135220768. The bit value comes from
                            // 128 shifted left by 3.
                            cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            uint tmp_373 = ctx.R5;
                            uint tmp_374 = 0;
                            uint tmp_375 = tmp_373 + tmp_374;
                            ctx.C = tmp_375 < tmp_373;
                            ctx.V = (int)((tmp_373 ^ tmp_375) & (tmp_374 ^ tmp_375)) < 0;
                            ctx.R0 = tmp_375;
                            uint tmp_376 = 1;
                            ctx.N = ((int)(tmp_376)) < 0;
                            ctx.Z = tmp_376 == 0;
                            ctx.R1 = tmp_376;
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R14 = 134665315;
                            Funcs.AbilityIsActive(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665314)) {
                                return;
                            }
                            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                            ctx.R0 = ctx.R0 << 24;
                            uint tmp_377 = ctx.R0;
                            uint tmp_379 = 0;
                            uint tmp_380 = tmp_377 - tmp_379;
                            ctx.Z = tmp_380 == 0;
                            ctx.C = tmp_377 >= tmp_379;
                            ctx.V = (int)((tmp_377 ^ tmp_379) & (tmp_377 ^ tmp_380)) < 0;
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                uint tmp_381 = 100;
                                ctx.N = ((int)(tmp_381)) < 0;
                                ctx.Z = tmp_381 == 0;
                                ctx.R0 = tmp_381;
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                ctx.R14 = 134665327;
                                Funcs.DungeonRandInt(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665326)) {
                                    return;
                                }
                                cycles = 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                Scheduler.Cycles += cycles;
                                ctx.R1 = 135220768;
                                ctx.R2 = 0;
                                ctx.R1 = Loads.SignedHalfword(ctx.R1 + ctx.R2, 3658013192);
                                uint tmp_383 = ctx.R0;
                                uint tmp_384 = ctx.R1;
                                uint tmp_385 = tmp_383 - tmp_384;
                                ctx.N = ((int)(tmp_385)) < 0;
                                ctx.V = (int)((tmp_383 ^ tmp_384) & (tmp_383 ^ tmp_385)) < 0;
                                if (ctx.N == ctx.V) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = 1 + CPUTiming.ROMFetch(6, 1, 1, 0, 1);
                                    Scheduler.Cycles += cycles;
                                    ctx.R3 = 188;
                                    ctx.R3 = ctx.R3 << 1;
                                    ctx.R2 = ctx.R4 + ctx.R3;
                                    ctx.R1 = Loads.Halfword(ctx.R2, 14352603);
                                    ctx.R3 = 128;
                                    ctx.R3 = ctx.R3 << 3;
                                    ctx.R0 = ctx.R3;
                                    ctx.R0 = ctx.R0 | ctx.R1;
                                    Memory.Write16(ctx.R2, (ushort)(ctx.R0));
                                }
                            }
                        }
                    }
                }
            }
            // The final stage runs only if both entities are still valid and R9 is nonzero. Unlike
            // the earlier checks, a failed validity check here just falls through to the normal
            // return.
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            uint tmp_386 = ctx.R6;
            uint tmp_387 = 0;
            uint tmp_388 = tmp_386 + tmp_387;
            ctx.N = ((int)(tmp_388)) < 0;
            ctx.Z = tmp_388 == 0;
            ctx.C = tmp_388 < tmp_386;
            ctx.V = (int)((tmp_386 ^ tmp_388) & (tmp_387 ^ tmp_388)) < 0;
            ctx.R0 = tmp_388;
            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R14 = 134665361;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665360)) {
                return;
            }
            cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            Scheduler.Cycles += cycles;
            ctx.R0 = ctx.R0 << 24;
            uint tmp_389 = ctx.R0;
            uint tmp_391 = 0;
            uint tmp_392 = tmp_389 - tmp_391;
            ctx.N = ((int)(tmp_392)) < 0;
            ctx.Z = tmp_392 == 0;
            ctx.C = tmp_389 >= tmp_391;
            ctx.V = (int)((tmp_389 ^ tmp_391) & (tmp_389 ^ tmp_392)) < 0;
            if (ctx.Z) {
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
            }
            else {
                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                uint tmp_393 = ctx.R5;
                uint tmp_394 = 0;
                uint tmp_395 = tmp_393 + tmp_394;
                ctx.N = ((int)(tmp_395)) < 0;
                ctx.Z = tmp_395 == 0;
                ctx.C = tmp_395 < tmp_393;
                ctx.V = (int)((tmp_393 ^ tmp_395) & (tmp_394 ^ tmp_395)) < 0;
                ctx.R0 = tmp_395;
                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ctx.R14 = 134665373;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665372)) {
                    return;
                }
                cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                Scheduler.Cycles += cycles;
                ctx.R0 = ctx.R0 << 24;
                uint tmp_396 = ctx.R0;
                uint tmp_398 = 0;
                uint tmp_399 = tmp_396 - tmp_398;
                ctx.N = ((int)(tmp_399)) < 0;
                ctx.Z = tmp_399 == 0;
                ctx.C = tmp_396 >= tmp_398;
                ctx.V = (int)((tmp_396 ^ tmp_398) & (tmp_396 ^ tmp_399)) < 0;
                if (ctx.Z) {
                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                }
                else {
                    cycles = CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    Scheduler.Cycles += cycles;
                    ctx.R0 = ctx.R9;
                    uint tmp_610 = ctx.R0;
                    uint tmp_611 = 0;
                    uint tmp_612 = tmp_610 - tmp_611;
                    ctx.N = ((int)(tmp_612)) < 0;
                    ctx.Z = tmp_612 == 0;
                    ctx.C = tmp_610 >= tmp_611;
                    ctx.V = (int)((tmp_610 ^ tmp_611) & (tmp_610 ^ tmp_612)) < 0;
                    if (ctx.Z) {
                        cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += cycles;
                    }
                    else {
                        cycles = 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
                        Scheduler.Cycles += cycles;
                        // R2 is set to the word at R5+112, and R6 is overwritten with it. From
                        // here on, R6 is the second entity's pointer, not the first entity. R3
                        // addresses the byte at offset 208, which is tested for 2 and may be
                        // cleared.
                        ctx.R2 = Loads.Word(ctx.R5 + 112, 471014419);
                        ctx.R6 = ctx.R2;
                        ctx.R3 = ctx.R2;
                        ctx.R3 = ctx.R3 + 208;
                        ctx.R0 = Memory.Read8(ctx.R3, 3509506350);
                        uint tmp_613 = ctx.R0;
                        uint tmp_614 = 2;
                        uint tmp_615 = tmp_613 - tmp_614;
                        ctx.N = ((int)(tmp_615)) < 0;
                        ctx.Z = tmp_615 == 0;
                        ctx.C = tmp_613 >= tmp_614;
                        ctx.V = (int)((tmp_613 ^ tmp_614) & (tmp_613 ^ tmp_615)) < 0;
                        if (!ctx.Z) {
                            cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            Scheduler.Cycles += cycles;
                        }
                        else {
                            cycles = 5 + CPUTiming.ROMFetch(5, 2, 4, 1, 4);
                            Scheduler.Cycles += cycles;
                            // A table entry is located starting from the word stored at address
                            // 33797144. To it is added 79308 plus four times the byte at offset
                            // 216. For example, a byte of 3 adds 12, so R4 is the word at base +
                            // 79320.
                            ctx.R0 = 33797144;
                            ctx.R1 = Loads.Word(ctx.R0, 819474648);
                            ctx.R0 = ctx.R2;
                            ctx.R0 = ctx.R0 + 216;
                            ctx.R0 = Memory.Read8(ctx.R0, 1242057224);
                            ctx.R0 = ctx.R0 << 2;
                            ctx.R2 = 79308;
                            ctx.R1 = ctx.R1 + ctx.R2;
                            ctx.R1 = ctx.R1 + ctx.R0;
                            ctx.R4 = Loads.Word(ctx.R1, 3507278092);
                            uint tmp_616 = ctx.R4;
                            uint tmp_617 = 0;
                            uint tmp_618 = tmp_616 - tmp_617;
                            ctx.N = ((int)(tmp_618)) < 0;
                            ctx.Z = tmp_618 == 0;
                            ctx.C = tmp_616 >= tmp_617;
                            ctx.V = (int)((tmp_616 ^ tmp_617) & (tmp_616 ^ tmp_618)) < 0;
                            // A zero entry writes R4, which is 0, to the byte at offset 208 and
                            // ends the stage.
                            if (ctx.Z) {
                                cycles = CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                                Scheduler.Cycles += cycles;
                                Memory.Write8(ctx.R3, (byte)(ctx.R4));
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                            }
                            else {
                                cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                Scheduler.Cycles += cycles;
                                // This compares the word at (word at R4+112)+152 with the word at
                                // offset 212 of the second entity's pointer. A mismatch stores 0
                                // into the byte at offset 208 and ends the stage.
                                cycles = 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                                Scheduler.Cycles += cycles;
                                ctx.R0 = Loads.Word(ctx.R4 + 112, 472980529);
                                ctx.R0 = ctx.R0 + 152;
                                ctx.R1 = ctx.R6;
                                ctx.R1 = ctx.R1 + 212;
                                ctx.R2 = Loads.Word(ctx.R0, 1115832962);
                                ctx.R0 = Loads.Word(ctx.R1, 3489845250);
                                uint tmp_619 = ctx.R2;
                                uint tmp_620 = ctx.R0;
                                uint tmp_621 = tmp_619 - tmp_620;
                                ctx.Z = tmp_621 == 0;
                                ctx.C = tmp_619 >= tmp_620;
                                ctx.V = (int)((tmp_619 ^ tmp_620) & (tmp_619 ^ tmp_621)) < 0;
                                if (!ctx.Z) {
                                    cycles = CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    uint tmp_622 = 0;
                                    ctx.N = ((int)(tmp_622)) < 0;
                                    ctx.Z = tmp_622 == 0;
                                    ctx.R0 = tmp_622;
                                    Memory.Write8(ctx.R3, (byte)(ctx.R0));
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                }
                                else {
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    // When the words match, sub_8041D00 receives R0 = table entry
                                    // and R1 = second entity. Then DealDamageToEntity_Async
                                    // receives R0 = table entry, R1 = the word at R8's address, R2
                                    // = 12 and R3 = 505.
                                    cycles = CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R0 = ctx.R4;
                                    uint tmp_623 = ctx.R5;
                                    uint tmp_624 = 0;
                                    uint tmp_625 = tmp_623 + tmp_624;
                                    ctx.N = ((int)(tmp_625)) < 0;
                                    ctx.Z = tmp_625 == 0;
                                    ctx.C = tmp_625 < tmp_623;
                                    ctx.V = (int)((tmp_623 ^ tmp_625) & (tmp_624 ^ tmp_625)) < 0;
                                    ctx.R1 = tmp_625;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134665479;
                                    Funcs.sub_8041D00(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665478)) {
                                        return;
                                    }
                                    cycles = 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
                                    Scheduler.Cycles += cycles;
                                    ctx.R3 = ctx.R8;
                                    ctx.R1 = Loads.Word(ctx.R3, 471866400);
                                    ctx.R3 = 505;
                                    uint tmp_626 = ctx.R4;
                                    uint tmp_627 = 0;
                                    uint tmp_628 = tmp_626 + tmp_627;
                                    ctx.C = tmp_628 < tmp_626;
                                    ctx.V = (int)((tmp_626 ^ tmp_628) & (tmp_627 ^ tmp_628)) < 0;
                                    ctx.R0 = tmp_628;
                                    uint tmp_629 = 12;
                                    ctx.N = ((int)(tmp_629)) < 0;
                                    ctx.Z = tmp_629 == 0;
                                    ctx.R2 = tmp_629;
                                    cycles = CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    Scheduler.Cycles += cycles;
                                    ctx.R14 = 134665493;
                                    Funcs.DealDamageToEntity_Async(ctx);
                                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134665492)) {
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // This is the normal end, reached after every stage has run or been skipped. Early
            // exits call ReturnToCaller from inside their branches and then return.
            ReturnToCaller();

            // This local function undoes the prologue and hands control back. It captures ctx,
            // cycles and lr_1. Every exit except an unwind return must call it exactly once, and
            // the caller must return right after.
            void ReturnToCaller()
            {
                cycles = 3 + CPUTiming.ROMFetch(3, 0, 2, 1, 2);
                Scheduler.Cycles += cycles;
                // This releases the 28-byte local area first, so R13 points at the three words
                // saved from R8–R10.
                ctx.R13 = ctx.R13 + 28;
                uint sp_5 = ctx.R13;
                uint sp_6 = sp_5;
                // The three words are popped into R3–R5 and only then moved into R8–R10. This
                // mirrors the prologue, which staged them through R5–R7. Afterwards, R3 is left
                // holding the caller's old R8 value.
                ctx.R3 = Memory.Read32(sp_6, 1184974497);
                ctx.R4 = Memory.Read32(sp_6 + 4, 1184974497);
                ctx.R5 = Memory.Read32(sp_6 + 8, 1184974497);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_6, 3);
                ctx.R13 = sp_5 + 12;
                ctx.R8 = ctx.R3;
                ctx.R9 = ctx.R4;
                ctx.R10 = ctx.R5;
                uint sp_7 = ctx.R13;
                uint sp_8 = sp_7;
                // This restores R4–R7 from the first push, 16 bytes, leaving R13 at the saved link
                // word.
                ctx.R4 = Memory.Read32(sp_8, 1191200512);
                ctx.R5 = Memory.Read32(sp_8 + 4, 1191200512);
                ctx.R6 = Memory.Read32(sp_8 + 8, 1191200512);
                ctx.R7 = Memory.Read32(sp_8 + 12, 1191200512);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(sp_8, 4);
                ctx.R13 = sp_7 + 16;
                uint sp_9 = ctx.R13;
                uint sp_10 = sp_9;
                // The saved link is popped into R0, so on return R0 holds that link, not any
                // result. R13 now equals its value on entry.
                ctx.R0 = Memory.Read32(sp_10, 33096185);
                ctx.R13 = sp_9 + 4;
                uint tmp_534 = ctx.R0;
                // The jump cost depends on the target and on bit 0, which selects Thumb state. It
                // is charged before deciding how to leave.
                Scheduler.Cycles += CPUTiming.JumpCycles(tmp_534, (tmp_534 & 1) != 0);
                if ((tmp_534 & ~1u) != lr_1) {
                    // A target that is not the entry link but falls inside the fixed window from
                    // 134664210 up to 134664210+1302 is refused with Recomp.JumpError. That window
                    // contains every return address set in this method. Any other target goes to
                    // Recomp.IndirectJump.
                    if ((tmp_534 & ~1u) >= 134664210 && (tmp_534 & ~1u) - 134664210 < 1302) {
                        throw Recomp.JumpError("HandleDealingDamage_Async", 134665506, tmp_534);
                    }
                    Recomp.IndirectJump(ctx, tmp_534);
                }
            }
        }
    }
}
