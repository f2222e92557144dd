/*
 * Computes a 0-or-1 answer over an emulated ARM register context. R0 holds a pointer, which is
 * kept in R5. R1 points at a record whose halfword at +2, minus 7, selects an entry in a table of
 * 400 code addresses at 0x0805c4c0. Each case either tests a field of the structure read from
 * [R0+0x70] (held in R2) or calls helper functions and tests their low byte. Cases that complete
 * reach ReturnTrue or ReturnFalse, which set R0 and join Epilogue to restore the pushed registers
 * and return through the saved link word. Scheduler cycles are charged on every path, and pending
 * events run whenever Cycles reaches NextEvent.
 */
using System;
using System.Numerics;
using System.Runtime.CompilerServices;
using System.Runtime.Intrinsics;
using System.Runtime.Intrinsics.X86;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Arguments arrive in R0 and R1. R0 is copied to R5 for the whole body and is the first
        /// argument of most helper calls. R1 points at a record whose halfword at +2 picks the
        /// case. The result is 0 or 1 in R0, with N and Z set to match. R1, R2, R3 and R14 may be
        /// left changed. R4, R5, R6 and R13 are restored before a normal return.
        /// </summary>
        public static void CanUseOnSelfWithStatusChecker(LibRecomp.RecompContext ctx) {
            // The entry link address, with its Thumb bit cleared, is kept so Epilogue can tell a
            // normal return from a popped address that leads elsewhere. It must be captured here,
            // before any helper call overwrites R14.
            uint jumpDest = ctx.R14 & ~1u;
            // The entry cost is charged first. Any scheduler events already due are then handled
            // before the body touches memory.
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 1, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4, R5, R6 and the link register as four words rising from SP-16, in
            // ascending register order. Epilogue reads them back in this layout. With SP =
            // 0x03007e00, for example, R4 lands at 0x03007df0 and R14 at 0x03007dfc.
            uint r13PreStm = ctx.R13;
            uint SPStm5 = r13PreStm - 16;
            AGBModern.Memory.Write32(SPStm5 + 0x000000, ctx.R4);
            AGBModern.Memory.Write32(SPStm5 + 0x000004, ctx.R5);
            AGBModern.Memory.Write32(SPStm5 + 0x000008, ctx.R6);
            AGBModern.Memory.Write32(SPStm5 + 0x00000c, ctx.R14);
            // SequentialSaving credits back part of the cost for the four consecutive stores. SP
            // is lowered only after the writes, and both the writes and the new SP are computed
            // from the same pre-push value.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(SPStm5, 4);
            ctx.R13 = r13PreStm - 16;
            // mov r5,r0
            ctx.R5 = ctx.R0;
            // ldr r2,[r5,#0x70]
            ctx.R2 = Loads.Word(ctx.R5 + 0x00000070u,0x1fc11fc1u);
            // ldrh r0,[r1,#0x02]
            ctx.R0 = Loads.Halfword(ctx.R1 + 0x00000002u,0x48054805u);
            // sub r1,r0,#0x07
            ctx.R1 = ctx.R0 - 0x00000007u;
            // Upper bound for the case index. At this point R5 is the first argument, R2 is the
            // word at [R0+0x70], and R1 is the record's halfword minus 7. 0x18f is 399, so indices
            // 0 to 399 reach the table and any larger value returns 1.
            ctx.R0 = 0x0000018fu;
            // cmp r1,r0
            {
                // Unsigned compare of R1 with 399. C means no borrow (R1 >= 399) and Z means
                // equal, so the branch below reads them as 'lower or same'. N isn't computed
                // because nothing here reads it.
                uint a = ctx.R1; uint b = ctx.R0;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            // Indices 0 to 399 go on to the table. Anything larger skips it and returns 1. That
            // includes the wrap-around when the halfword is below 7: a halfword of 5 gives R1 =
            // 0xFFFFFFFE.
            if (!ctx.C || ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                // The path that skips the table charges its own fetch costs, sets R14, and jumps
                // to the shared true exit.
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // ldr lr,[pc,#112]
                ctx.R14 = 0x0805c4adU;
                goto ReturnTrue;
            }
            // Table lookup. Each entry is 4 bytes, so the index is shifted left by 2 and added to
            // the base 0x0805c4c0. Index 3, for example, reads the word at 0x0805c4cc.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
            // mov r0,r1, lsl #2
            ctx.R0 = ctx.R1 << 2;
            // ldr r1,[pc,#104]
            ctx.R1 = 0x0805c4c0U;
            // add r0,r1+r0
            {
                // Flag-setting add. C is the unsigned carry out (result below an operand), and V
                // is set when both operands share a sign that the result lacks. The same pattern
                // appears wherever ADDS is modelled.
                uint a = ctx.R0; uint b = ctx.R1;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            // ldr r0,[r0]
            ctx.R0 = Loads.Word(ctx.R0,0x00000000u);
            // The table word is a code address. Bit 0 marks Thumb state and is masked off so the
            // word can match the case labels, while the unmasked word is what SwitchError reports.
            uint switchOp5 = ctx.R0;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            uint switchVal5 = switchOp5 & ~1u;
            // Each case label jumps to one handler, and 0x0805cea8 goes straight to ReturnTrue. A
            // word that matches no label throws SwitchError with the method name and the dispatch
            // address, instead of continuing.
            switch (switchVal5) {
                case 0x0805cb00u:  goto L_0805cb00;
                case 0x0805cb0cu:  goto L_0805cb0c;
                case 0x0805cb12u:  goto L_0805cb12;
                case 0x0805cb18u:  goto L_0805cb18;
                case 0x0805cb1eu:  goto L_0805cb1e;
                case 0x0805cb24u:  goto L_0805cb24;
                case 0x0805cb40u:  goto L_0805cb40;
                case 0x0805cb46u:  goto L_0805cb46;
                case 0x0805cb4cu:  goto L_0805cb4c;
                case 0x0805cb56u:  goto L_0805cb56;
                case 0x0805cb5cu:  goto L_0805cb5c;
                case 0x0805cb62u:  goto L_0805cb62;
                case 0x0805cb72u:  goto L_0805cb72;
                case 0x0805cb80u:  goto L_0805cb80;
                case 0x0805cb8eu:  goto L_0805cb8e;
                case 0x0805cb94u:  goto L_0805cb94;
                case 0x0805cb9au:  goto L_0805cb9a;
                case 0x0805cbbau:  goto L_0805cbba;
                case 0x0805cbd0u:  goto L_0805cbd0;
                case 0x0805cbdau:  goto L_0805cbda;
                case 0x0805cbe0u:  goto L_0805cbe0;
                case 0x0805cbf0u:  goto L_0805cbf0;
                case 0x0805cc18u:  goto L_0805cc18;
                case 0x0805cc1eu:  goto L_0805cc1e;
                case 0x0805cc24u:  goto L_0805cc24;
                case 0x0805cc32u:  goto L_0805cc32;
                case 0x0805cc38u:  goto L_0805cc38;
                case 0x0805cc54u:  goto L_0805cc54;
                case 0x0805cc62u:  goto L_0805cc62;
                case 0x0805cc70u:  goto L_0805cc70;
                case 0x0805cc7cu:  goto L_0805cc7c;
                case 0x0805cc88u:  goto L_0805cc88;
                case 0x0805cc94u:  goto L_0805cc94;
                case 0x0805cc9au:  goto L_0805cc9a;
                case 0x0805cca8u:  goto L_0805cca8;
                case 0x0805ccb6u:  goto L_0805ccb6;
                case 0x0805ccc2u:  goto L_0805ccc2;
                case 0x0805ccd8u:  goto L_0805ccd8;
                case 0x0805cce4u:  goto L_0805cce4;
                case 0x0805cd06u:  goto L_0805cd06;
                case 0x0805cd20u:  goto L_0805cd20;
                case 0x0805cd34u:  goto L_0805cd34;
                case 0x0805cd48u:  goto L_0805cd48;
                case 0x0805cd50u:  goto L_0805cd50;
                case 0x0805cd64u:  goto L_0805cd64;
                case 0x0805cd74u:  goto L_0805cd74;
                case 0x0805cd8au:  goto L_0805cd8a;
                case 0x0805cd90u:  goto L_0805cd90;
                case 0x0805cd96u:  goto L_0805cd96;
                case 0x0805cd9cu:  goto L_0805cd9c;
                case 0x0805cdb0u:  goto L_0805cdb0;
                case 0x0805cdbcu:  goto L_0805cdbc;
                case 0x0805cdcau:  goto L_0805cdca;
                case 0x0805cdd2u:  goto L_0805cdd2;
                case 0x0805cddcu:  goto L_0805cddc;
                case 0x0805cde8u:  goto L_0805cde8;
                case 0x0805cdf4u:  goto L_0805cdf4;
                case 0x0805ce00u:  goto L_0805ce00;
                case 0x0805cea8u:  goto ReturnTrue;
                default: throw Recomp.SwitchError("CanUseOnSelfWithStatusChecker", 0x0805c4b4u, switchOp5);
            }
            // Passes the first argument to GetApparentWeather. Adding 0 to R5 is the flag-setting
            // register copy. R14 gets the return point with its Thumb bit set before the call, as
            // the other calls in this method do.
            L_0805cb00:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cb07u;
            Funcs.GetApparentWeather(ctx);
            // After every helper call: if an unwind is in progress and TryResumeAt can't resume at
            // this return point, the method returns immediately. ctx is left as it stands and
            // Epilogue is skipped, so the words pushed on entry are not popped here.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cb06u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // lsl r0,r0,#24
            ctx.R0 = ctx.R0 << 24;
            // lsr r0,r0,#24
            ctx.R0 = ctx.R0 >> 24;
            // The shift left 24, then right 24, keeps only the low byte of the call result. For
            // example 0x00000105 becomes 0x05, so CompareWith5 compares a byte value.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith5;
            // Byte at R2+0xc0. The address is formed here, and LoadCompareWith12 does the read and
            // the test, returning 1 unless the byte equals 12.
            L_0805cb0c:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc0
            ctx.R0 = ctx.R0 + 0x000000c0u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith12;
            // Byte at R2+0xc4, read and tested by LoadCompareWith4: the result is 1 unless the
            // byte equals 4.
            L_0805cb12:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc4
            ctx.R0 = ctx.R0 + 0x000000c4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith4;
            // Byte at R2+0xc4, read and tested by LoadCompareWith11: the result is 1 unless the
            // byte equals 11.
            L_0805cb18:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc4
            ctx.R0 = ctx.R0 + 0x000000c4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith11;
            // Signed halfword at R2+0x1c. CompareWith19 returns 1 when it is 19 or less, so -3 and
            // 19 give 1 and 20 gives 0.
            L_0805cb1e:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r1,#0x1c
            ctx.R1 = 0x0000001cu;
            // ldrsh r0,[r2,r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0x231c231cu);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Two-step test. A signed halfword at R2+0x1c above 19 returns 0 at once. Otherwise
            // the word at R2+0x13c goes to FixedPointToInt, and the sign of the result decides.
            L_0805cb24:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            // mov r3,#0x1c
            ctx.R3 = 0x0000001cu;
            // ldrsh r0,[r2,r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0xdc20dc20u);
            {
                // Signed greater-than: Z clear with N equal to V means R0 > 19, with V covering
                // overflow. A halfword of 20 therefore takes the ReturnFalse exit.
                uint a = ctx.R0; uint b = 0x00000013u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            // 0x9e shifted left by 1 is 0x13c, the offset of the word handed to FixedPointToInt in
            // R0.
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 2, 0, 1);
            // mov r1,#0x9e
            ctx.R1 = 0x0000009eu;
            // lsl r1,r1,#1
            ctx.R1 = ctx.R1 << 1;
            // add r0,r2,r1
            {
                uint a = ctx.R2; uint b = ctx.R1;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            // ldr r0,[r0]
            ctx.R0 = Loads.Word(ctx.R0,0xfc8cfc8cu);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cb39u;
            Funcs.FixedPointToInt(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cb38u)) return;
            // The call result is compared with 0 as a signed number. A positive value returns 1,
            // while 0 or any negative value falls through to ReturnFalse.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Signed halfword at R2+0x20, tested by CompareWith19: the result is 1 when it is 19
            // or less.
            L_0805cb40:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r3,#0x20
            ctx.R3 = 0x00000020u;
            // ldrsh r0,[r2,r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0x1c101c10u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Byte at R2+0xc0, read and tested by LoadCompareWith1: the result is 1 unless the
            // byte equals 1.
            L_0805cb46:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc0
            ctx.R0 = ctx.R0 + 0x000000c0u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith1;
            // R2 is about to be reused as the offset register (0x82 << 1 = 0x104), so the base
            // word at R5+0x70 is read into R0 first. LoadWordCompareWith3 then reads the word at
            // that base plus 0x104.
            L_0805cb4c:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // ldr r0,[r5,#0x70]
            ctx.R0 = Loads.Word(ctx.R5 + 0x00000070u,0x00520052u);
            // mov r2,#0x82
            ctx.R2 = 0x00000082u;
            // lsl r2,r2,#1
            ctx.R2 = ctx.R2 << 1;
            // add r0,r0,r2
            ctx.R0 = ctx.R0 + ctx.R2;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadWordCompareWith3;
            // Byte at R2+0xdc, read and tested by LoadCompareWith1.
            L_0805cb56:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xdc
            ctx.R0 = ctx.R0 + 0x000000dcu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith1;
            // Tests two halfwords. FirstCompareWith19 returns 1 if the one at R2+0x20 is 19 or
            // less. Otherwise it falls through to L_0805cdd2, which tests the one at R2+0x22 the
            // same way.
            L_0805cb5c:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r3,#0x20
            ctx.R3 = 0x00000020u;
            // ldrsh r0,[r2,r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0x1c101c10u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto FirstCompareWith19;
            // Byte at R2+0xc4 compared with 9. Equal falls straight into ReturnFalse just below,
            // and any other value returns 1. Only Z is needed, so N isn't set.
            L_0805cb62:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc4
            ctx.R0 = ctx.R0 + 0x000000c4u;
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x00000009u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            // Shared false exit. Pending events are serviced here after the branch cost is added.
            // R0 then becomes 0, with N clear and Z set as MOVS would leave them, and control
            // joins Epilogue.
            ReturnFalse:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // mov r0,#0x00
            uint r0False = 0x00000000u;
            ctx.N = ((int)r0False < 0); ctx.Z = (r0False == 0);
            ctx.R0 = r0False;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto Epilogue;
            // Byte at R2+0xc0. This case falls directly into LoadCompareWith11 rather than jumping
            // to it.
            L_0805cb72:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc0
            ctx.R0 = ctx.R0 + 0x000000c0u;
            // Shared tail: reads the byte at R0 and returns 1 unless it equals 11. It is reached
            // by jump from L_0805cb18 (R2+0xc4) and by fall-through from L_0805cb72 (R2+0xc0).
            LoadCompareWith11:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x0000000bu;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4 compared with 14: any other value returns 1, and 14 returns 0.
            L_0805cb80:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc4
            ctx.R0 = ctx.R0 + 0x000000c4u;
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x0000000eu;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4, read and tested by LoadCompareWith3: the result is 1 unless the
            // byte equals 3.
            L_0805cb8e:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xc4
            ctx.R0 = ctx.R0 + 0x000000c4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith3;
            // Signed halfword at R2+0x26, tested by CompareWith19.
            L_0805cb94:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r3,#0x26
            ctx.R3 = 0x00000026u;
            // ldrsh r0,[r2,r3]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0x1c101c10u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Returns 0 if the byte at R2+0xb0 is 5. Otherwise it compares half of the signed
            // halfword at R2+0x10 with the signed halfword at R2+0x0e.
            L_0805cb9a:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xb0
            ctx.R0 = ctx.R0 + 0x000000b0u;
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0xd0e4d0e4u);
            {
                uint a = ctx.R0; uint b = 0x00000005u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            // Signed halving rounded toward zero. The sign bit (R0 >> 31) is added before the
            // arithmetic shift, so 7 gives 3 and -7 gives (-7 + 1) >> 1 = -3, where a plain shift
            // would give -4. R3 = 0x0e then selects the second halfword.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 0, 2, 0, 2);
            // mov r1,#0x10
            ctx.R1 = 0x00000010u;
            // ldrsh r0,[r2,r1]
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0x18401840u);
            // lsr r1,r0,#31
            ctx.R1 = ctx.R0 >> 31;
            // add r0,r0,r1
            ctx.R0 = ctx.R0 + ctx.R1;
            // asr r0,r0,#1
            ctx.R0 = (uint)((int)ctx.R0 >> 1);
            // mov r3,#0x0e
            ctx.R3 = 0x0000000eu;
            // ldrsh r1,[r2,r3]
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0xdb00db00u);
            {
                // Signed less-than needs only N and V. If half the R2+0x10 value is below the
                // R2+0x0e value, the result is 0; otherwise it is 1. With 10 and 6, 5 < 6 gives 0.
                // With 12 and 6, 6 >= 6 gives 1.
                uint a = ctx.R0; uint b = ctx.R1;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Returns 0 unless the signed halfword at R2+0x10 is strictly greater than the one at
            // R2+0x0e. If it is, the byte at R2+0x112 (0x89 << 1) decides through TrueIfNonZero.
            L_0805cbba:;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
            ctx.R0 = 0x00000010u;
            ctx.R1 = Loads.SignedHalfword(ctx.R2 + ctx.R0,0x5ed05ed0u);
            ctx.R3 = 0x0000000eu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0xddd3ddd3u);
            {
                uint a = ctx.R1; uint b = ctx.R0;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            // Signed less-or-equal: Z set or N different from V. Equal values, such as 8 and 8,
            // also go to ReturnFalse.
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // mov r1,#0x89
            ctx.R1 = 0x00000089u;
            // lsl r1,r1,#1
            ctx.R1 = ctx.R1 << 1;
            // add r0,r2,r1
            ctx.R0 = ctx.R2 + ctx.R1;
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0x23892389u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfNonZero;
            // Same byte at R2+0x112 as the second step of L_0805cbba, without the halfword test: a
            // nonzero byte returns 1.
            L_0805cbd0:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // mov r3,#0x89
            ctx.R3 = 0x00000089u;
            // lsl r3,r3,#1
            ctx.R3 = ctx.R3 << 1;
            // add r0,r2,r3
            ctx.R0 = ctx.R2 + ctx.R3;
            // ldrb r0,[r0]
            ctx.R0 = Memory.Read8(ctx.R0,0x1c101c10u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfNonZero;
            // Byte at R2+0xdc, read and tested by LoadCompareWith3.
            L_0805cbda:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r0,r2
            ctx.R0 = ctx.R2;
            // add r0,r0,#0xdc
            ctx.R0 = ctx.R0 + 0x000000dcu;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith3;
            // Returns 1 if either the signed halfword at R2+0x1c or the one at R2+0x20 is 19 or
            // less. The first is tested inline and the second by CompareWith19.
            L_0805cbe0:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R1 = 0x0000001cu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0xdc00dc00u);
            {
                uint a = ctx.R0; uint b = 0x00000013u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            // Only a value above 19 goes on to the second halfword; 19 or less jumps to
            // ReturnTrue.
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R3 = 0x00000020u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0x49064906u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Builds the arguments for MonsterIsType. It reads the pointer stored at 0x0203b418,
            // takes the signed halfword at that pointer plus 0x3a0e, and uses it as a byte index
            // into the table at 0x080f561c. That byte goes in R1 and the first argument in R0. A
            // zero low byte from the call returns 1.
            L_0805cbf0:;
            AGBModern.Scheduler.Cycles += 6 + CPUTiming.ROMFetch(6, 3, 3, 3, 3);
            ctx.R1 = 0x080f561cu;
            ctx.R0 = 0x0203b418u;
            ctx.R0 = Loads.Word(ctx.R0,0x18801880u);
            ctx.R2 = 0x00003a0eu;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R3 = 0x00000000u;
            ctx.R0 = Loads.SignedHalfword(ctx.R0 + ctx.R3,0x78017801u);
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Memory.Read8(ctx.R0,0xf014f014u);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cc09u;
            Funcs.MonsterIsType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cc08u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShiftTrueIfZero;
            // Signed halfword at R2+0x1e, tested by CompareWith19.
            L_0805cc18:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = 0x0000001eu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0x1c101c10u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Byte at R2+0xd0, read and tested by LoadCompareWith2: the result is 1 unless the
            // byte equals 2.
            L_0805cc1e:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000d0u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith2;
            // Byte at R2+0xc4 compared with 8 inline: the result is 1 unless the byte equals 8.
            L_0805cc24:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x00000008u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4, read and tested by LoadCompareWith1.
            L_0805cc32:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith1;
            // Returns 1 when the signed halfword at R2+0x1c is 19 or less. Otherwise the pointer
            // at R5+0x70 is reloaded, offset by 0x104, and control falls into
            // LoadWordCompareWith3.
            L_0805cc38:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R3 = 0x0000001cu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0xdc00dc00u);
            {
                uint a = ctx.R0; uint b = 0x00000013u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 0x00000070u,0x00490049u);
            ctx.R1 = 0x00000082u;
            ctx.R1 = ctx.R1 << 1;
            ctx.R0 = ctx.R0 + ctx.R1;
            // Shared tail: reads a full word at R0 and returns 1 when it is 3 or less as a signed
            // value, or 0 when it is greater. For example, -1 and 3 give 1, and 4 gives 0.
            LoadWordCompareWith3:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R0,0xdc00dc00u);
            {
                uint a = ctx.R0; uint b = 0x00000003u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z && ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4. Control then falls into CompareWith5 with the byte already in R0.
            L_0805cc54:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            // Shared test on a value already in R0: the result is 1 unless it equals 5. It is
            // entered by jump from L_0805cb00 after GetApparentWeather and by fall-through from
            // L_0805cc54.
            CompareWith5:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000005u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4 compared with 7: any other value returns 1.
            L_0805cc62:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x00000007u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // GetApparentWeather on the first argument. Its low byte goes to CompareWith4, giving
            // 1 unless it equals 4.
            L_0805cc70:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cc77u;
            Funcs.GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cc76u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith4;
            // Same call as L_0805cc70, with the low byte tested by CompareWith2: the result is 1
            // unless it equals 2.
            L_0805cc7c:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cc83u;
            Funcs.GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cc82u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith2;
            // Same call again, tested by CompareWith1: the result is 1 unless the low byte equals
            // 1.
            L_0805cc88:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cc8fu;
            Funcs.GetApparentWeather(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cc8eu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith1;
            // Byte at R2+0xc4, read and tested by LoadCompareWith2.
            L_0805cc94:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto LoadCompareWith2;
            // Byte at R2+0xe4. Control falls into LoadCompareWith1.
            L_0805cc9a:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000e4u;
            // Shared tail: loads the byte at R0, then CompareWith1 returns 1 unless it equals 1.
            // Jumping to CompareWith1 skips the load, which lets L_0805cc88 reuse the test on a
            // call result.
            LoadCompareWith1:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            CompareWith1:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000001u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xdc. Control falls into LoadCompareWith4.
            L_0805cca8:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000dcu;
            // Shared tail like LoadCompareWith1, but testing for 4. CompareWith4 is the entry for
            // a value already in R0, used after GetApparentWeather.
            LoadCompareWith4:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R0,0xd000d000u);
            CompareWith4:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000004u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Bit 0 of the byte at R2+0x60. TrueIfZero returns 1 when the bit is clear, so a byte
            // of 0x06 gives 1 and 0x07 gives 0.
            L_0805ccb6:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x00000060u;
            ctx.R1 = Memory.Read8(ctx.R0,0x40084008u);
            ctx.R0 = 0x00000001u;
            ctx.R0 = ctx.R0 & ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfZero;
            // Returns 1 if MonsterHasQuarterHp gives a nonzero low byte. Otherwise the answer is
            // whether MonsterHasNegativeStatus gives a nonzero low byte. R5 is copied into R0
            // again before the second call because the first call's result replaced R0.
            L_0805ccc2:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805ccc9u;
            Funcs.MonsterHasQuarterHp(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ccc8u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left 24 leaves only the low byte, now in the top bits. A return of 0x100
            // therefore counts as zero here, and 0x01 as nonzero.
            ctx.R0 = ctx.R0 << 24;
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805ccd7u;
            Funcs.MonsterHasNegativeStatus(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ccd6u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShiftTrueIfNonZero;
            // Returns 1 when IsTileGround, applied to the result of GetTileAtEntitySafe on the
            // first argument, gives a zero low byte. The tile result is left in R0 as the argument
            // for the second call.
            L_0805ccd8:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805ccdfu;
            Funcs.GetTileAtEntitySafe(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ccdeu)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cce3u;
            Funcs.IsTileGround(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cce2u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ShiftTrueIfZero;
            // Returns 0 unless IsTileGround gives a nonzero low byte for the tile from
            // GetTileAtEntitySafe. In that case the low two bits of the halfword at that tile
            // decide, with 1 meaning true.
            L_0805cce4:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805ccebu;
            Funcs.GetTileAtEntitySafe(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cceau)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                // The tile pointer is copied into R4 so it is still available after IsTileGround.
                // R4 was pushed on entry and is restored at Epilogue.
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R4 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805ccf1u;
            Funcs.IsTileGround(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ccf0u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            // Masking with 3 keeps two bits. A halfword of 0x0005 gives 1 and returns 1, while
            // 0x0006 gives 2 and returns 0.
            ctx.R1 = Loads.Halfword(ctx.R4,0x40084008u);
            ctx.R0 = 0x00000003u;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint a = ctx.R0; uint b = 0x00000001u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Returns 0 if the word at offset 0x14 of the GetTileAtEntitySafe result is zero.
            // Otherwise that word, left in R0, goes to GetEntityType, and only a result of exactly
            // 2 returns 1.
            L_0805cd06:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000000u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cd0du;
            Funcs.GetTileAtEntitySafe(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cd0cu)) return;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R0 + 0x00000014u,0xd100d100u);
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cd19u;
            Funcs.GetEntityType(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cd18u)) return;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000002u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Reads the pointer stored at 0x0203b418 and returns 1 when the byte at that pointer
            // plus 0xe277 is zero.
            L_0805cd20:;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 2, 2);
            ctx.R0 = 0x0203b418u;
            ctx.R0 = Loads.Word(ctx.R0,0x18801880u);
            ctx.R2 = 0x0000e277u;
            ctx.R0 = ctx.R0 + ctx.R2;
            ctx.R0 = Memory.Read8(ctx.R0,0xb418b418u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfZero;
            // Same as L_0805cd20, but for the byte at the pointer plus 0xe278.
            L_0805cd34:;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 2, 2);
            ctx.R0 = 0x0203b418u;
            ctx.R0 = Loads.Word(ctx.R0,0x18c018c0u);
            ctx.R3 = 0x0000e278u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0,0xb418b418u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfZero;
            // Byte at R2+0xf4: a zero byte returns 1.
            L_0805cd48:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000f4u;
            ctx.R0 = Memory.Read8(ctx.R0,0x48024802u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfZero;
            // Byte at the pointer stored at 0x0203b418 plus 0x37fc: a zero byte returns 1.
            L_0805cd50:;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(2, 2, 2, 2, 2);
            ctx.R0 = 0x0203b418u;
            ctx.R0 = Loads.Word(ctx.R0,0x18401840u);
            ctx.R1 = 0x000037fcu;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = Memory.Read8(ctx.R0,0xb418b418u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfZero;
            // Byte at R2+0x112 compared unsigned with 2. 'Higher' (C set, Z clear) returns 0, so
            // values 0, 1 and 2 return 1 and 3 or more return 0.
            L_0805cd64:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R3 = 0x00000089u;
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R2 + ctx.R3;
            ctx.R0 = Memory.Read8(ctx.R0,0xd800d800u);
            {
                uint a = ctx.R0; uint b = 0x00000002u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.C && !ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Two bits of the byte at R2+0x60. If bit 0 is clear, the result is 1 directly. If bit
            // 0 is set, the result is whether bit 3 (mask 8) is set, using the byte still held in
            // R1. So 0x08 gives 1, 0x01 gives 0, and 0x09 gives 1.
            L_0805cd74:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x00000060u;
            ctx.R1 = Memory.Read8(ctx.R0,0x40084008u);
            ctx.R0 = 0x00000001u;
            ctx.R0 = ctx.R0 & ctx.R1;
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = 0x00000008u;
            ctx.R0 = ctx.R0 & ctx.R1;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto TrueIfNonZero;
            // Signed halfword at R2+0x26, tested by CompareWith19.
            L_0805cd8a:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = 0x00000026u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0x231e231eu);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Signed halfword at R2+0x1e, tested by CompareWith19.
            L_0805cd90:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R3 = 0x0000001eu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0x211c211cu);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Signed halfword at R2+0x1c, tested by CompareWith19.
            L_0805cd96:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R1 = 0x0000001cu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0x79907990u);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto CompareWith19;
            // Returns 0 if the byte at R2+6 is nonzero. When it is zero, the byte at R2+0xc4
            // decides: the result is 1 unless it equals 6.
            L_0805cd9c:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2 + 0x00000006u,0xd000d000u);
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            ctx.R0 = Memory.Read8(ctx.R0,0xd17cd17cu);
            {
                uint a = ctx.R0; uint b = 0x00000006u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xe4. Control falls into LoadCompareWith2.
            L_0805cdb0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000e4u;
            // Shared tail testing for 2. CompareWith2 skips the load and is reached after
            // GetApparentWeather in L_0805cc7c.
            LoadCompareWith2:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R0,0xd176d176u);
            CompareWith2:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000002u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Calls CanLayTrap with the first argument plus 4 in R0. Control then falls into
            // ShiftTrueIfNonZero, so only the low byte of the result counts.
            L_0805cdbc:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            {
                uint a = ctx.R5; uint b = 0x00000004u;
                uint res = a + b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                ctx.R0 = res;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cdc3u;
            Funcs.CanLayTrap(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cdc2u)) return;
            // Shared tails for boolean results. ShiftTrueIfNonZero first keeps the low byte by
            // shifting it to the top; TrueIfNonZero tests R0 as it stands. A nonzero value returns
            // 1. Cases that already hold a byte-sized or masked value jump straight to
            // TrueIfNonZero.
            ShiftTrueIfNonZero:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            TrueIfNonZero:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Tests the signed halfword at R2+0x1e, and, if it is above 19, then the one at
            // R2+0x22.
            L_0805cdca:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
            ctx.R3 = 0x0000001eu;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R3,0xdd6add6au);
            // Tests R0 for 19 or less. When R0 is larger, control falls through into L_0805cdd2 to
            // try the halfword at R2+0x22 as well. With 25 at R2+0x1e and 10 at R2+0x22 the result
            // is 1; with both above 19 it is 0.
            FirstCompareWith19:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000013u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            // As a switch target, this checks only the halfword at R2+0x22. It is also the second
            // half of FirstCompareWith19.
            L_0805cdd2:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
            ctx.R1 = 0x00000022u;
            ctx.R0 = Loads.SignedHalfword(ctx.R2 + ctx.R1,0xdd66dd66u);
            // Shared signed test: 1 when R0 <= 19, otherwise 0. The halfwords are sign-extended
            // when loaded, so a stored -1 counts as 19 or less here.
            CompareWith19:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000013u;
                uint res = a - b;
                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc8. Control falls into LoadCompareWith3.
            L_0805cddc:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c8u;
            // Shared tail: the result is 1 unless the byte at R0 equals 3.
            LoadCompareWith3:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R0,0xd160d160u);
            {
                uint a = ctx.R0; uint b = 0x00000003u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // IsFloorwideFixedRoom is called with the registers as the dispatch left them. Its low
            // byte goes to ShiftTrueIfZero, so a zero result returns 1.
            L_0805cde8:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805cdedu;
            Funcs.IsFloorwideFixedRoom(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805cdecu)) return;
            // Mirror of ShiftTrueIfNonZero: keeps the low byte, then returns 1 when it is zero.
            // TrueIfZero is the entry for values already masked or byte-sized, such as the bit
            // test at R2+0x60 and the bytes read through 0x0203b418.
            ShiftTrueIfZero:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            TrueIfZero:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                uint a = ctx.R0; uint b = 0x00000000u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Byte at R2+0xc4. Control falls into LoadCompareWith12.
            L_0805cdf4:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R2;
            ctx.R0 = ctx.R0 + 0x000000c4u;
            // Shared tail: the result is 1 unless the byte at R0 equals 12.
            LoadCompareWith12:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R0,0xd154d154u);
            {
                uint a = ctx.R0; uint b = 0x0000000cu;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnTrue;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto ReturnFalse;
            // Searches a list of entity slots for one that passes the checks below. The byte at
            // R2+6 picks the list. Nonzero scans 16 words from offset 0x1358c of the pointer
            // stored at 0x0203b418; zero scans 4 words from offset 0x1357c. Finding a match
            // returns 1, otherwise the result is 0.
            L_0805ce00:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            ctx.R0 = Memory.Read8(ctx.R2 + 0x00000006u,0xd02ad02au);
            // Z is set straight from the loaded byte; this branch needs no other flag.
            ctx.Z = (ctx.R0 == 0);
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // R6 is the slot index. It must survive the calls inside the loop, and it was
                // pushed on entry so Epilogue can restore it.
                ctx.R6 = 0x00000000u;
                while (true) {
                    AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                    // Events are serviced at the top of each pass, so a long scan still lets due
                    // scheduler work run.
                    if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // The base pointer is reloaded from 0x0203b418 on every pass. Slot n is the
                    // word at base + 0x1358c + n * 4, so slot 3 is at base + 0x13598. R4 keeps
                    // that entry across the calls.
                    ctx.R0 = 0x0203b418u;
                    ctx.R0 = Loads.Word(ctx.R0,0x4a124a12u);
                    ctx.R1 = ctx.R6 << 2;
                    ctx.R2 = 0x0001358cu;
                    ctx.R0 = ctx.R0 + ctx.R2;
                    ctx.R0 = ctx.R0 + ctx.R1;
                    ctx.R4 = Loads.Word(ctx.R0,0xf7e8f7e8u);
                    {
                        uint a = ctx.R4; uint b = 0x00000000u;
                        uint res = a + b;
                        ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                        ctx.R0 = res;
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x0805ce1du;
                    // EntityIsValid gets the slot's entry in R0. A zero low byte skips to the next
                    // slot.
                    Funcs.EntityIsValid(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ce1cu)) return;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = (ctx.R0 == 0);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // Skips the slot whose entry is the first argument itself, compared by
                        // pointer value.
                        ctx.Z = (ctx.R4 - ctx.R5 == 0);
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            ctx.R0 = ctx.R5;
                            {
                                uint a = ctx.R4; uint b = 0x00000000u;
                                uint res = a + b;
                                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                                ctx.R1 = res;
                            }
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            ctx.R14 = 0x0805ce2fu;
                            // CanSeeTarget takes the first argument in R0 and the slot's entry in
                            // R1. A zero low byte moves on to the next slot.
                            Funcs.CanSeeTarget(ctx);
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ce2eu)) return;
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            ctx.R0 = ctx.R0 << 24;
                            ctx.Z = (ctx.R0 == 0);
                            if (ctx.Z) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                                // For a visible entry, follows its pointer at +0x70, the same
                                // offset that gave R2 for the first argument. Both signed
                                // halfwords, at +0x1c and +0x1e, must be 19 or less; only then
                                // does break leave the loop with R6 still below 16.
                                ctx.R1 = Loads.Word(ctx.R4 + 0x00000070u,0x5ec85ec8u);
                                ctx.R3 = 0x0000001cu;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3,0xdc03dc03u);
                                {
                                    uint a = ctx.R0; uint b = 0x00000013u;
                                    uint res = a - b;
                                    ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                                }
                                // A value above 19 at +0x1c rejects this slot without reading
                                // +0x1e.
                                if (!ctx.Z && ctx.N == ctx.V) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R2 = 0x0000001eu;
                                    ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2,0xdd02dd02u);
                                    {
                                        uint a = ctx.R0; uint b = 0x00000013u;
                                        uint res = a - b;
                                        ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                                    }
                                    if (ctx.Z || ctx.N != ctx.V) {
                                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // The loop ends once R6 passes 15. The last slot checked is 15, and R6 is 16
                    // after a full scan without a match.
                    ctx.R6 = ctx.R6 + 1;
                    {
                        uint a = ctx.R6; uint b = 0x0000000fu;
                        uint res = a - b;
                        ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                    }
                    if (!ctx.Z && ctx.N == ctx.V) break;
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    // Any R6 other than 16 means the loop stopped on a match. A match at slot 2
                    // leaves R6 = 2 and returns 1, while a full scan returns 0.
                    uint a = ctx.R6; uint b = 0x00000010u;
                    uint res = a - b;
                    ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                }
                if (!ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto ReturnTrue;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // Zero-byte branch: the same scan over slots 0 to 3 at base + 0x1357c, with R2 and R3
            // swapping roles as offset registers.
            ctx.R6 = 0x00000000u;
            while (true) {
                AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 2, 3, 1, 3);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = 0x0203b418u;
                ctx.R0 = Loads.Word(ctx.R0,0x4b134b13u);
                ctx.R1 = ctx.R6 << 2;
                ctx.R3 = 0x0001357cu;
                ctx.R0 = ctx.R0 + ctx.R3;
                ctx.R0 = ctx.R0 + ctx.R1;
                ctx.R4 = Loads.Word(ctx.R0,0xf7e8f7e8u);
                {
                    uint a = ctx.R4; uint b = 0x00000000u;
                    uint res = a + b;
                    ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                    ctx.R0 = res;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x0805ce73u;
                Funcs.EntityIsValid(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ce72u)) return;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = ctx.R0 << 24;
                ctx.Z = (ctx.R0 == 0);
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.Z = (ctx.R4 - ctx.R5 == 0);
                    if (ctx.Z) {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R5;
                        {
                            uint a = ctx.R4; uint b = 0x00000000u;
                            uint res = a + b;
                            ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.C = (res < a); ctx.V = ((int)((a ^ res) & (b ^ res)) < 0);
                            ctx.R1 = res;
                        }
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x0805ce85u;
                        Funcs.CanSeeTarget(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805ce84u)) return;
                        AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        ctx.R0 = ctx.R0 << 24;
                        ctx.Z = (ctx.R0 == 0);
                        if (ctx.Z) {
                            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 2, 0, 2);
                            ctx.R1 = Loads.Word(ctx.R4 + 0x00000070u,0x5e885e88u);
                            ctx.R2 = 0x0000001cu;
                            ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R2,0xdc03dc03u);
                            {
                                uint a = ctx.R0; uint b = 0x00000013u;
                                uint res = a - b;
                                ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                            }
                            if (!ctx.Z && ctx.N == ctx.V) {
                                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                ctx.R3 = 0x0000001eu;
                                ctx.R0 = Loads.SignedHalfword(ctx.R1 + ctx.R3,0xdd02dd02u);
                                {
                                    uint a = ctx.R0; uint b = 0x00000013u;
                                    uint res = a - b;
                                    ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                                }
                                if (ctx.Z || ctx.N != ctx.V) {
                                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    break;
                                }
                            }
                        }
                    }
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R6 = ctx.R6 + 1;
                {
                    // This loop ends after slot 3, leaving R6 = 4 when nothing matched.
                    uint a = ctx.R6; uint b = 0x00000003u;
                    uint res = a - b;
                    ctx.N = ((int)res < 0); ctx.Z = (res == 0); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
                }
                if (!ctx.Z && ctx.N == ctx.V) break;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // An R6 other than 4 falls through into ReturnTrue directly below; exactly 4 goes
                // to ReturnFalse.
                uint a = ctx.R6; uint b = 0x00000004u;
                uint res = a - b;
                ctx.Z = (res == 0); ctx.C = (a >= b); ctx.V = ((int)((a ^ b) & (a ^ res)) < 0);
            }
            if (!ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto ReturnFalse;
            }
            // Shared true exit: R0 becomes 1 with N and Z cleared, then control joins Epilogue.
            // Unlike ReturnFalse, it doesn't check for pending events here.
            ReturnTrue:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // mov r0,#0x01
            uint r0Final7 = 0x00000001u;
            ctx.N = ((int)r0Final7 < 0); ctx.Z = (r0Final7 == 0);
            ctx.R0 = r0Final7;
            // Both exits meet here with R0 and the flags already set. SP is back at the push
            // address, so R4, R5 and R6 come from SP+0, +4 and +8, and SP rises by 12.
            Epilogue:;
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint r13PostStm = ctx.R13;
            uint SPLdm10 = r13PostStm;
            ctx.R4 = Memory.Read32(SPLdm10 + 0x000000,0x47084708u);
            ctx.R5 = Memory.Read32(SPLdm10 + 0x000004,0x47084708u);
            ctx.R6 = Memory.Read32(SPLdm10 + 0x000008,0x47084708u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(SPLdm10, 3);
            ctx.R13 = r13PostStm + 12;
            // The saved link word at the old SP+12 is popped into R1, not into the program
            // counter. SP then rises 4 more, back to its value on entry.
            uint SPPop6 = ctx.R13;
            ctx.R1 = Memory.Read32(SPPop6 + 0x000000, 0xb418b418u);
            ctx.R13 = SPPop6 + 4;
            uint rn_dest5 = ctx.R1;
            // The jump cost depends on the target address and on whether its Thumb bit is set.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(rn_dest5, (rn_dest5 & 0x1) != 0);
            // A popped address equal to the entry return address (both with bit 0 cleared) is a
            // normal return. A different target inside 0x0805c49a to 0x0805ceb8, the range holding
            // this method's labels, throws JumpError. Any other target is handed to IndirectJump.
            if ((rn_dest5 & ~1u) != jumpDest) {
                if ((rn_dest5 & ~1u) >= 0x0805c49au && (rn_dest5 & ~1u) < 0x0805ceb8u) throw Recomp.JumpError("CanUseOnSelfWithStatusChecker", 0x0805ceaeu, rn_dest5);
                Recomp.IndirectJump(ctx, rn_dest5);
            }
        }
    }
}
