/*
 * Decides whether a halfword passed in R0 matches any entry in two byte lists looked up from a
 * signed halfword in R1, leaving 1 in R0 on a match and 0 otherwise. It emulates a Thumb routine
 * on the RecompContext registers and emulated memory. Four specific inputs are rejected first.
 * GetLevelUpMoves then supplies a list that is walked by calling DecompressMoveID on each entry,
 * and GetHMTMMoves supplies a second list walked the same way. Each decoded value is read back as
 * a halfword from a 4-byte stack slot and compared, while instruction groups add their timing to
 * Scheduler.Cycles.
 */
using AGBModern;
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Inputs are R0 (compared as an unsigned halfword) and R1 (a sign-extended halfword), with
        /// R13 as the emulated stack pointer and R14 as the return address. The result is in R0,
        /// and R4 and R5 are saved on entry and restored by the epilogue.
        /// </summary>
        public static void CanMonLearnMove(RecompContext ctx) {
            // This is the entry return address with bit 0 cleared. At exit, a popped address equal
            // to this simply returns to the C# caller instead of dispatching an indirect jump.
            var tmpLR = ctx.R14 & ~1u;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(6, 2, 2, BusUnit.None, BusUnit.ROM1_Seq);
            // Services scheduled events once the accumulated cycles reach the next deadline. The
            // same check is repeated at loop heads so long list walks cannot run far past it.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            {uint _bank = ctx.R13;
            // Emulates a push of R4, R5 and R14 with R4 in the lowest word, matching the order the
            // pop at exit reads them back. The stack pointer is lowered only after all three
            // writes.
            uint _addr = _bank - 12; Memory.Write32(_addr, ctx.R4);
            Memory.Write32(_addr + 4, ctx.R5);
            Memory.Write32(_addr + 8, ctx.R14);
            // Removes the cycles saved because the three stores hit consecutive addresses.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_addr, 3);
            ctx.R13 = _bank - 12;}
            // Reserves a 4-byte local slot: the first walk compares the halfword at offset 0, the
            // second the halfword at offset 2.
            ctx.R13 = ctx.R13 - 4u;
            // These shift pairs narrow the arguments to 16 bits, with R5 zero-extended and R4
            // sign-extended. For example, R1 = 0x0000FFFF becomes 0xFFFF0000 and then 0xFFFFFFFF
            // (-1), while R0 = 0x00010160 leaves R5 = 0x160 = 352.
            ctx.R0 = ctx.R0 << 16;
            ctx.R5 = ctx.R0 >> 16;
            ctx.R1 = ctx.R1 << 16;
            ctx.R4 = (uint)((int)ctx.R1 >> 16);
            // The rejection chain starts here. R4 equal to 421, 0 or 420, or R5 equal to 352, each
            // falls out of the nested blocks to L_ReturnFalse, and only the remaining inputs reach
            // the list searches.
            ctx.R0 = 421u;
            {uint _a = ctx.R4;
            uint _b = ctx.R0;
            uint _r = _a - _b;
            ctx.Z = _r == 0;
            ctx.C = _a >= _b;
            // Only Z is tested after these compare blocks; C and V are set as a Thumb CMP would
            // set them.
            ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, BusUnit.None, BusUnit.None);
                {uint _a = ctx.R4;
                uint _b = 0;
                uint _r = _a - _b;
                ctx.Z = _r == 0;
                ctx.C = _a >= _b;
                ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, BusUnit.None, BusUnit.None);
                    // Builds 420 from 210 shifted left once.
                    ctx.R0 = 210u;
                    ctx.R0 = ctx.R0 << 1;
                    {uint _a = ctx.R4;
                    uint _b = ctx.R0;
                    uint _r = _a - _b;
                    ctx.Z = _r == 0;
                    ctx.C = _a >= _b;
                    ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                    } else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, BusUnit.None, BusUnit.None);
                        // Builds 352 from 176 shifted left once; this constant is checked against
                        // the zero-extended R5, not R4.
                        ctx.R0 = 176u;
                        ctx.R0 = ctx.R0 << 1;
                        {uint _a = ctx.R5;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0;
                        ctx.C = _a >= _b;
                        ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                        // Not equal continues to the searches, while equal pays the untaken-branch
                        // fetch and jumps to return 0.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                            goto L_SearchLevelUpMoves;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, BusUnit.None, BusUnit.None);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        goto L_ReturnFalse;
                        // Shared success exit, reached from either walk when a decoded value
                        // equals R5. It sets R0 to 1 with N and Z as MOVS would, then jumps to the
                        // common epilogue.
                        L_ReturnTrue: Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, BusUnit.None, BusUnit.None);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        {uint _r = 1u;
                        ctx.N = ((int)(_r)) < 0;
                        ctx.Z = _r == 0;
                        ctx.R0 = _r;}
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        goto L_Exit;
                        // Passes the sign-extended R4 to GetLevelUpMoves; R14 holds the return
                        // point with bit 0 set.
                        L_SearchLevelUpMoves: Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, BusUnit.None, BusUnit.None);
                        {uint _a = ctx.R4;
                        uint _b = 0;
                        uint _r = _a + _b;
                        ctx.N = ((int)(_r)) < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _r < _a;
                        ctx.V = (((int)((_a ^ _r) & (_b ^ _r)))) < 0;
                        ctx.R0 = _r;}
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        ctx.R14 = 134799815u;
                        Funcs.GetLevelUpMoves(ctx);
                        // While unwinding is in progress, execution continues here only if
                        // TryResumeAt accepts this call's return point (R14 minus one). Otherwise
                        // the frame returns at once, skipping the epilogue.
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134799814u)) { return; }
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, BusUnit.None, BusUnit.None);
                        // The returned pointer becomes the read cursor in R1. The loop is entered
                        // at its test, so a list whose first byte is 0 goes straight to the second
                        // search.
                        ctx.R1 = ctx.R0;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        goto L_CheckLevelUpEntry;
                        // Loop body: DecompressMoveID gets the cursor in R0 and the slot address
                        // in R1. Its R0 result plus one becomes the next cursor, and the halfword
                        // then read from the slot is compared with R5.
                        L_NextLevelUpMove: Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, BusUnit.None, BusUnit.None);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        {uint _a = ctx.R1;
                        uint _b = 0u;
                        uint _r = _a + _b;
                        ctx.N = ((int)(_r)) < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _r < _a;
                        ctx.V = (((int)((_a ^ _r) & (_b ^ _r)))) < 0;
                        ctx.R0 = _r;}
                        ctx.R1 = ctx.R13;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        ctx.R14 = 134799827u;
                        Funcs.DecompressMoveID(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134799826u)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, BusUnit.None, BusUnit.ROM1_Seq);
                        ctx.R1 = ctx.R0;
                        // Advances the cursor by one; for example, a result of 0x02001004 makes
                        // the next byte test read 0x02001005.
                        ctx.R1 = ctx.R1 + 1u;
                        ctx.R0 = ctx.R13;
                        ctx.R0 = Loads.Halfword(ctx.R0, 3505311982u);
                        {uint _a = ctx.R5;
                        uint _b = ctx.R0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0;
                        ctx.C = _a >= _b;
                        ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                            goto L_ReturnTrue;
                        }
                        // Loop test: a zero byte at the cursor ends the first list, and any other
                        // value decodes another entry.
                        L_CheckLevelUpEntry: Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, BusUnit.None, BusUnit.ROM1_Seq);
                        ctx.R0 = Memory.Read8(ctx.R1, 3522351602u);
                        ctx.Z = ctx.R0 == 0;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                            goto L_NextLevelUpMove;
                        }
                        // The first list is exhausted without a match. R4 still holds the
                        // sign-extended argument and is passed to GetHMTMMoves.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, BusUnit.None, BusUnit.None);
                        {uint _a = ctx.R4;
                        uint _b = 0;
                        uint _r = _a + _b;
                        ctx.N = ((int)(_r)) < 0;
                        ctx.Z = _r == 0;
                        ctx.C = _r < _a;
                        ctx.V = (((int)((_a ^ _r) & (_b ^ _r)))) < 0;
                        ctx.R0 = _r;}
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        ctx.R14 = 134799851u;
                        Funcs.GetHMTMMoves(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134799850u)) { return; }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, BusUnit.None, BusUnit.ROM1_Seq);
                        ctx.R1 = ctx.R0;
                        // If the second list's first byte is 0, the routine returns 0 without any
                        // decoding.
                        ctx.R0 = Memory.Read8(ctx.R1, 3490500620u);
                        {uint _a = ctx.R0;
                        uint _b = 0;
                        uint _r = _a - _b;
                        ctx.Z = _r == 0;
                        ctx.C = _a >= _b;
                        ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                        } else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, BusUnit.None, BusUnit.None);
                            // R4 is reused as the slot address SP+2 for the rest of the routine;
                            // the caller's value comes back from the saved frame at exit.
                            ctx.R4 = ctx.R13;
                            ctx.R4 = ctx.R4 + 2u;
                            // Unlike the first walk, DecompressMoveID's R0 result becomes the next
                            // cursor without adding one. The byte there is tested only after the
                            // comparison, so each pass decodes one entry before checking for the
                            // end.
                            while (true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, BusUnit.None, BusUnit.None);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                ctx.R0 = ctx.R1;
                                {uint _a = ctx.R4;
                                uint _b = 0u;
                                uint _r = _a + _b;
                                ctx.N = ((int)(_r)) < 0;
                                ctx.Z = _r == 0;
                                ctx.C = _r < _a;
                                ctx.V = (((int)((_a ^ _r) & (_b ^ _r)))) < 0;
                                ctx.R1 = _r;}
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                                ctx.R14 = 134799871u;
                                Funcs.DecompressMoveID(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134799870u)) { return; }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, BusUnit.None, BusUnit.ROM1_Seq);
                                ctx.R1 = ctx.R0;
                                // Compares the halfword at SP+2 with R5, and a match exits through
                                // L_ReturnTrue.
                                ctx.R0 = Loads.Halfword(ctx.R4, 3504001242u);
                                {uint _a = ctx.R0;
                                uint _b = ctx.R5;
                                uint _r = _a - _b;
                                ctx.Z = _r == 0;
                                ctx.C = _a >= _b;
                                ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                                if (ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                                    goto L_ReturnTrue;
                                }
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, BusUnit.None, BusUnit.ROM1_Seq);
                                ctx.R0 = Memory.Read8(ctx.R1, 3522482676u);
                                {uint _a = ctx.R0;
                                uint _b = 0;
                                uint _r = _a - _b;
                                ctx.Z = _r == 0;
                                ctx.C = _a >= _b;
                                ctx.V = (((int)(_a ^ _b)) & ((int)(_a ^ _r))) < 0;}
                                // A zero byte at the new cursor leaves the loop, and control falls
                                // out of every nested block to L_ReturnFalse.
                                if (ctx.Z) {
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, BusUnit.None, BusUnit.None);
                            }
                        }
                    }
                }
            }
            // Failure exit shared by the four rejections and both exhausted lists: R0 becomes 0,
            // with N and Z updated.
            L_ReturnFalse: Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, BusUnit.None, BusUnit.None);
            {uint _r = 0u;
            ctx.N = ((int)(_r)) < 0;
            ctx.Z = _r == 0;
            ctx.R0 = _r;}
            // Epilogue: releases the 4-byte slot and restores R4 and R5 from the entry frame. It
            // then pops the saved R14 into R1 as the return target.
            L_Exit: Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, BusUnit.ROM1_Seq, BusUnit.ROM1_Seq);
            ctx.R13 = ctx.R13 + 4u;
            uint popBase = ctx.R13;
            ctx.R4 = Memory.Read32(popBase, 1191724808u);
            ctx.R5 = Memory.Read32(popBase + 4, 1191724808u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(popBase, 2);
            ctx.R13 = popBase + 8;
            uint returnSlot = ctx.R13;
            ctx.R1 = Memory.Read32(returnSlot, 0u);
            ctx.R13 = returnSlot + 4;
            // The jump timing is told whether bit 0 of the popped address is set.
            Scheduler.Cycles += CPUTiming.JumpCycles(ctx.R1, (ctx.R1 & 1) != 0);
            // A popped address equal to the entry return address ends the C# call normally. Any
            // other target inside 0x0808E192–0x0808E215, which holds this routine's call return
            // points, throws JumpError, and anything else goes through IndirectJump.
            if ((ctx.R1 & ~1u) != tmpLR) {
                if ((ctx.R1 & ~1u) >= 0x0808E192u && (ctx.R1 & ~1u) <= 0x0808E215u) {
                    throw Recomp.JumpError("CanMonLearnMove", 0x0808E214u, ctx.R1);
                }
                Recomp.IndirectJump(ctx, ctx.R1);
            }
        }
    }
}
