/*
 * Runs a guest routine on emulated ARM register state: it takes ctx.R0 and a record pointer in
 * ctx.R1, and gets a 16-bit move ID for the byte at offset 2 of that record. It then either shows
 * one of two messages and returns 0, or writes a byte into each valid entity among four slots and
 * opens a menu. If the menu result is valid and sub_8072938 agrees, it calls sub_8044E24 and
 * returns 1 in R0; the other paths that reach the epilogue return 0. Each call site stores a
 * resume address in R14, and cycle costs are charged to Scheduler throughout.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// The two inputs are parked in R10 and R8 for the whole body, and both are passed again to
        /// sub_804245C after the menu.
        /// </summary>
        public static void sub_8048950(RecompContext ctx) {
            // Bit 0 of the incoming link value is masked off here and in the final compare, so a
            // popped return address equal to this value ends the method with a plain return.
            var returnThunk = ctx.R14 & ~1U;
            // Cycles are charged before each block's work; once they reach Scheduler.NextEvent,
            // pending events run before guest state changes further.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 2, 4, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            var sp = ctx.R13;
            // Pushes R4-R7 and the link register as five words, lowest register at the lowest
            // address, matching the order of the pops at the end.
            var frame = sp - 20U;
            Memory.Write32(frame, ctx.R4);
            Memory.Write32(frame + 4U, ctx.R5);
            Memory.Write32(frame + 8U, ctx.R6);
            Memory.Write32(frame + 12U, ctx.R7);
            Memory.Write32(frame + 16U, ctx.R14);
            // The five-word store is settled by taking off the amount SequentialSaving returns for
            // that address and count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
            ctx.R13 = sp - 20U;
            // R8-R10 are pushed by way of R5-R7; the epilogue reverses this through R3-R5.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            var sp2 = ctx.R13;
            var frame2 = sp2 - 12U;
            Memory.Write32(frame2, ctx.R5);
            Memory.Write32(frame2 + 4U, ctx.R6);
            Memory.Write32(frame2 + 8U, ctx.R7);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(frame2, 3);
            // The frame now holds 32 bytes: 12 for R8-R10 below the 20 for R4-R7 and the link
            // register.
            ctx.R13 = sp2 - 12U;
            ctx.R10 = ctx.R0;
            ctx.R8 = ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R1 + 2U, 0xFD34FD34U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets the resume address with bit 0 set; after the call, if the runtime is
            // unwinding and TryResumeAt rejects the same address with bit 0 clear, this method
            // returns at once.
            ctx.R14 = 0x08048965U;
            Funcs.GetItemMoveID(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048964U)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(7, 0, 1, 0, 1);
            // Only the low 16 bits of the result are kept as the move ID in R9; for example
            // 0x00010123 becomes 0x0123.
            ctx.R0 = (ushort)ctx.R0;
            ctx.R9 = ctx.R0;
            ctx.R0 = ctx.R8;
            // Bit 3 of the record's first byte picks the path: clear goes to the HM check, set
            // shows the message whose word is read from 0x080FE3E8. For a byte of 0x0C, 0x0C & 8 =
            // 8, so the message path runs.
            ctx.R1 = Memory.Read8(ctx.R0, 0x40084008U);
            ctx.R0 = 0x00000008U;
            ctx.R0 = ctx.R0 & ctx.R1;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto checkHmItem;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 0, 0, 1);
            ctx.R0 = 0x080FE3E8U;
        // Shared by both message paths: R0 holds the address of a word that is read into R1, with
        // R0 = 0 and R2 = 1 as the other arguments, and afterwards the method returns 0.
        showMessage:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            ctx.R1 = Loads.Word(ctx.R0, 0x22012201U);
            ctx.R0 = 0x00000000U;
            ctx.R2 = 0x00000001U;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048983U;
            Funcs.DisplayDungeonMessage_Async(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048982U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto returnFalse;
        // A nonzero low byte from IsHMItem sends control to showMessage with the word at
        // 0x081006CC instead.
        checkHmItem:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 2, 0, 1);
            ctx.R1 = ctx.R8;
            ctx.R0 = Memory.Read8(ctx.R1 + 2U, 0xFE08FE08U);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048991U;
            Funcs.IsHMItem(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048990U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of the result, so 0x100 counts as false
            // and 0x01 as true; the later tests use the same trick.
            ctx.R0 = ctx.R0 << 24;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = true;
            ctx.V = false;
            if (!ctx.Z) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                ctx.R0 = 0x081006CCU;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto showMessage;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // R7 is the slot index; the body runs for R7 = 0, 1, 2 and 3.
            ctx.R7 = 0x00000000U;
            while (true) {
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0203B418U;
                // The slot address is the word at 0x0203B418 plus 0x1357C plus 4 × R7; for R7 = 2
                // that adds 0x1357C + 8 = 0x13584. R4 receives the entity value stored there.
                ctx.R0 = Loads.Word(ctx.R0, 0x4A154A15U);
                ctx.R1 = ctx.R7 << 2;
                ctx.R2 = 0x0001357CU;
                ctx.R0 = ctx.R0 + ctx.R2;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0, 0xF7FCF7FCU);
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                ctx.C = false;
                ctx.V = false;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x080489B7U;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080489B6U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0U;
                ctx.C = true;
                ctx.V = false;
                // A slot that fails EntityIsValid gets no byte written.
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    // R6 is the word at offset 112 of the entity; the signed halfword at R6 + 2
                    // and the move ID in R9 are the inputs to CanMonLearnMove.
                    ctx.R6 = Loads.Word(ctx.R4 + 112U, 0x5E315E31U);
                    ctx.R0 = 0x00000002U;
                    ctx.N = false;
                    ctx.Z = false;
                    ctx.R1 = Loads.SignedHalfword(ctx.R6 + ctx.R0, 0xF045F045U);
                    ctx.R0 = ctx.R9;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080489C9U;
                    Funcs.CanMonLearnMove(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080489C8U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                    // R5 starts as the low byte of CanMonLearnMove's result and any of the three
                    // checks below forces it to 0; none sets it back to nonzero.
                    ctx.R5 = (byte)ctx.R0;
                    ctx.R0 = ctx.R4;
                    ctx.C = false;
                    ctx.V = false;
                    ctx.R1 = 0x00000000U;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x080489D5U;
                    // Called with the entity in R0 and 0 in R1; a nonzero low byte clears R5.
                    Funcs.CheckVariousStatuses2(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x080489D4U)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0U;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0x00000000U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 164U;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD100D100U);
                    // A byte of 1 at R6 + 164 clears R5.
                    ctx.Z = ctx.R0 == 0x00000001U;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0x00000000U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = ctx.R6;
                    ctx.R0 = ctx.R0 + 64U;
                    ctx.R0 = Memory.Read8(ctx.R0, 0xD001D001U);
                    // A byte at R6 + 64 equal to 0x4A or 0x47 sets R0 to 1, which then clears R5;
                    // the second compare runs only when the first fails.
                    ctx.Z = ctx.R0 == 0x0000004AU;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.Z = ctx.R0 == 0x00000047U;
                    }
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 0x00000001U;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R0 = 0x00000000U;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = ctx.R0 == 0x00000000U;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R5 = 0x00000000U;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 2, 1, 0, 1);
                    // The result byte goes to R6 + 0x157 (offset 343) for every valid slot, so the
                    // value from an earlier run is overwritten.
                    ctx.R1 = 0x00000157U;
                    ctx.R0 = ctx.R6 + ctx.R1;
                    Memory.Write8(ctx.R0, (byte)ctx.R5);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R7 = ctx.R7 + 1U;
                var count = ctx.R7;
                // This is a signed greater-than test against 3: after the increment, counts 1 and
                // 2 give N != V and 3 gives Z, while 4 gives diff 1 with N = V = false, which
                // leaves the loop.
                var diff = count - 3U;
                ctx.N = (int)diff < 0;
                ctx.Z = diff == 0U;
                ctx.C = count >= 3U;
                ctx.V = (int)((count ^ 3U) & (count ^ diff)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 0x00000000U;
            ctx.R1 = 0x00000001U;
            ctx.N = false;
            ctx.Z = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048A21U;
            // Called with R0 = 0 and R1 = 1; its result is kept in R4 and tested with
            // EntityIsValid, and an invalid result returns 0.
            Funcs.ShowDungeonToWhichMonMenu(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048A20U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R4 = ctx.R0;
            ctx.N = (int)ctx.R4 < 0;
            ctx.Z = ctx.R4 == 0U;
            ctx.C = false;
            ctx.V = false;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x08048A27U;
            Funcs.EntityIsValid(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048A26U)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.N = (int)ctx.R0 < 0;
            ctx.Z = ctx.R0 == 0U;
            ctx.C = true;
            ctx.V = false;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R10;
                ctx.R1 = ctx.R8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08048A35U;
                Funcs.sub_804245C(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048A34U)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R0 = ctx.R4;
                ctx.N = (int)ctx.R0 < 0;
                ctx.Z = ctx.R0 == 0U;
                ctx.C = false;
                ctx.V = false;
                // sub_8072938 gets the menu result and the move ID; a zero low byte falls through
                // to returnFalse, anything else leads to sub_8044E24 and a return of 1.
                ctx.R1 = ctx.R9;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x08048A3DU;
                Funcs.sub_8072938(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048A3CU)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = ctx.R0 == 0U;
                ctx.C = true;
                ctx.V = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 1, 1, 0, 1);
                    // sub_8044E24 is called with the first input in R0, 0 in R1 and 0x141 in R2.
                    ctx.R2 = 0x00000141U;
                    ctx.R0 = ctx.R10;
                    ctx.R1 = 0x00000000U;
                    ctx.N = false;
                    ctx.Z = true;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x08048A4DU;
                    Funcs.sub_8044E24(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08048A4CU)) return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0x00000001U;
                    ctx.N = false;
                    ctx.Z = false;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto restoreAndReturn;
                }
            }
        // Reached after either message, an invalid menu result, or a zero from sub_8072938.
        returnFalse:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = 0x00000000U;
            ctx.N = false;
            ctx.Z = true;
        // Pops in the reverse order of the pushes: three words into R3-R5, copied back to R8-R10,
        // then R4-R7, then the saved link value into R1.
        restoreAndReturn:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            var sp3 = ctx.R13;
            ctx.R3 = Memory.Read32(sp3, 0x46A146A1U);
            ctx.R4 = Memory.Read32(sp3 + 4U, 0x46A146A1U);
            ctx.R5 = Memory.Read32(sp3 + 8U, 0x46A146A1U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp3, 3);
            ctx.R13 = sp3 + 12U;
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            var sp4 = ctx.R13;
            ctx.R4 = Memory.Read32(sp4, 0x47084708U);
            ctx.R5 = Memory.Read32(sp4 + 4U, 0x47084708U);
            ctx.R6 = Memory.Read32(sp4 + 8U, 0x47084708U);
            ctx.R7 = Memory.Read32(sp4 + 12U, 0x47084708U);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(sp4, 4);
            ctx.R13 = sp4 + 16U;
            var sp5 = ctx.R13;
            ctx.R1 = Memory.Read32(sp5, 0xB5F0B5F0U);
            ctx.R13 = sp5 + 4U;
            var target = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1U) != 0U);
            // A target inside this routine's own range throws; for example 0x08048A01 gives
            // 0x08048A00 - 0x08048952 = 0xAE < 0x116. Any other target is passed to IndirectJump.
            if ((target & ~1U) != returnThunk) {
                if ((target & ~1U) - 0x08048952U < 0x116U) throw Recomp.JumpError("sub_8048950", 0x08048A66U, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
