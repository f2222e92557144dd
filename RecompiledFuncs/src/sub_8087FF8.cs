/*
 * Two routines that run Thumb-style code against a RecompContext: registers and N/Z/C/V flags live
 * in ctx, the stack is ctx.R13 addressing Memory, and Scheduler.Cycles collects timing charges.
 * Each routine charges its entry fetch, lets pending events run, and pushes the link register.
 * After every call it checks for unwinding. At the end it pops the saved return address and either
 * falls back to its caller, throws, or jumps indirectly. sub_8087FF8 chains calls whose results
 * stay in R4 and R5 and picks one of two paths from the low byte of a result.
 * HandleArticunoBossFaint checks two byte arguments before setting a flag and storing a byte.
 */
namespace RecompiledFuncs;

using System;
using AGBModern;
using LibRecomp;
using static LibRecomp.Recomp;
using static AGBModern.Memory;
using static System.Runtime.Intrinsics.X86.Avx;
using static System.Runtime.Intrinsics.X86.Avx2;
using static System.Runtime.Intrinsics.X86.Sse;
using static System.Runtime.Intrinsics.X86.Sse2;
using static System.Runtime.Intrinsics.X86.Sse3;
using static System.Runtime.Intrinsics.X86.Sse41;
using static System.Runtime.Intrinsics.X86.Ssse3;
using static AGBModern.Scheduler;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Calls a fixed sequence of routines. The first result is kept in R5 and the second in R4,
        /// which feeds later calls as R0/R1. A result byte then selects either the LevelUpTarget
        /// path or the HandleFaint_Async path. Halfwords read through R5 feed sub_8085860, and
        /// CopyMonsterNameToBuffer is the last call before the saved registers are restored.
        /// </summary>
        public static void sub_8087FF8(LibRecomp.RecompContext ctx) {
            // Entry return address with bit 0 cleared. The epilogue compares the popped address
            // against it to tell a plain return from a redirected one.
            uint _local4 = ctx.R14 & 4294967294u;

            // The event check runs before any register is pushed, so HandleEvents sees the entry
            // state.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
{ if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); }uint _14D4 = ctx.R13;
            // Pushes R4, R5, R6 and R14 upward from R13-16, so R14 ends at the highest address.
            // SequentialSaving then refunds cycles for a four-word sequential store.
            uint _14D8 = _14D4 - 16;
            Memory.Write32(_14D8, ctx.R4);
            Memory.Write32(_14D8 + 4, ctx.R5);
            Memory.Write32(_14D8 + 8, ctx.R6);
            Memory.Write32(_14D8 + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_14D8, 4);
            ctx.R13 = _14D4 - 16;
            // Reserves one more word below the saved registers. The zero-result path writes to it
            // before LevelUpTarget, and it is released before the pops.
            ctx.R13 = ctx.R13 - 4u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call with bit 0 set. TryResumeAt then receives
            // the same value with bit 0 cleared.
            ctx.R14 = 134774785u;
            Funcs.CutsceneGetLeader(ctx);
            // While unwinding, execution continues here only if TryResumeAt accepts this point;
            // otherwise the method returns at once.
            if(Recomp.IsUnwinding && !TryResumeAt(134774784u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // Adding zero copies R0 into R5 and leaves C and V false. N and Z are not updated by
            // this step.
            uint _14E0 = ctx.R0;
            uint _14E4 = 0u;
            uint _14E8 = _14E0 + _14E4;
            ctx.C = _14E8 < _14E0;
            ctx.V = ((int)(((_14E0 ^ _14E8) & (_14E4 ^ _14E8)))) < 0;
            ctx.R5 = _14E8;
            uint _14E4_1 = 13u;
            ctx.N = ((int)(_14E4_1)) < 0;
            ctx.Z = _14E4_1 == 0;
            ctx.R0 = _14E4_1;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774793u;
            Funcs.GetEntityFromMonsterBehavior(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774792u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Like the copy into R5, but it also sets N and Z, so a zero result into R4 leaves Z
            // true.
            uint _14F8 = ctx.R0;
            uint _14F0 = 0u;
            uint _14FC = _14F8 + _14F0;
            ctx.N = ((int)(_14FC)) < 0;
            ctx.Z = _14FC == 0;
            ctx.C = _14FC < _14F8;
            ctx.V = ((int)(((_14F8 ^ _14FC) & (_14F0 ^ _14FC)))) < 0;
            ctx.R4 = _14FC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774799u;
            Funcs.sub_8085374(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774798u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774803u;
            Funcs.sub_80854D4(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774802u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _152A = 4u;
            ctx.N = ((int)(_152A)) < 0;
            ctx.Z = _152A == 0;
            ctx.R0 = _152A;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774809u;
            Funcs.sub_8085930(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774808u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // R6 and R0 both receive this fixed value before sub_80855E4. _call_via_r6 is called
            // later only in the zero branch.
            ctx.R6 = 134769213u;
            uint _1540 = ctx.R6;
            uint _1544 = 0u;
            uint _1548 = _1540 + _1544;
            ctx.N = ((int)(_1548)) < 0;
            ctx.Z = _1548 == 0;
            ctx.C = _1548 < _1540;
            ctx.V = ((int)(((_1540 ^ _1548) & (_1544 ^ _1548)))) < 0;
            ctx.R0 = _1548;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774817u;
            Funcs.sub_80855E4(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774816u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint _155E = 144u;
            ctx.N = ((int)(_155E)) < 0;
            ctx.Z = _155E == 0;
            ctx.R0 = _155E;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774823u;
            Funcs.sub_8086AE4(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774822u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
            // The shift pair keeps only the low byte, for example R0 = 511 gives R1 = 255. R0
            // itself keeps the value shifted left by 24.
            ctx.R0 = ctx.R0 << 24;
            ctx.R1 = ctx.R0 >> 24;
            uint _1574 = ctx.R1;
            ctx.Z = _1574 == 0;
            // A zero low byte takes the LevelUpTarget / SetFacingDirection / _call_via_r6 path;
            // any other value calls HandleFaint_Async.
            if(ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 2, 1, 2);
                ctx.R0 = 135223248u;
                ctx.R3 = 0u;
                // Sign-extends a 16-bit value read at the fixed address in R0 plus R3 (zero), so a
                // stored 65535 arrives as 4294967295.
                ctx.R2 = Loads.SignedHalfword(ctx.R0 + ctx.R3, 471866400u);
                // R1 is zero on this path, so zero is stored into the reserved stack word.
                Memory.Write32(ctx.R13, ctx.R1);
                // LevelUpTarget receives R4 in both R0 and R1, the loaded halfword in R2, and zero
                // in R3.
                ctx.R0 = ctx.R4;
                uint _158C = ctx.R4;
                uint _1590 = 0u;
                uint _1594 = _158C + _1590;
                ctx.C = _1594 < _158C;
                ctx.V = ((int)(((_158C ^ _1594) & (_1590 ^ _1594)))) < 0;
                ctx.R1 = _1594;
                uint _1598 = 0u;
                ctx.N = ((int)(_1598)) < 0;
                ctx.Z = _1598 == 0;
                ctx.R3 = _1598;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134774867u;
                Funcs.LevelUpTarget(ctx);
                if(Recomp.IsUnwinding && !TryResumeAt(134774866u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                uint _15AA = ctx.R4;
                uint _159C = 0u;
                uint _15A0 = _15AA + _159C;
                ctx.C = _15A0 < _15AA;
                ctx.V = ((int)(((_15AA ^ _15A0) & (_159C ^ _15A0)))) < 0;
                ctx.R0 = _15A0;
                uint _15A4 = 0u;
                ctx.N = ((int)(_15A4)) < 0;
                ctx.Z = _15A4 == 0;
                ctx.R1 = _15A4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134774875u;
                Funcs.SetFacingDirection(ctx);
                if(Recomp.IsUnwinding && !TryResumeAt(134774874u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                uint _15B0 = ctx.R4;
                uint _15B4 = 0u;
                uint _15B8 = _15B0 + _15B4;
                ctx.N = ((int)(_15B8)) < 0;
                ctx.Z = _15B8 == 0;
                ctx.C = _15B8 < _15B0;
                ctx.V = ((int)(((_15B0 ^ _15B8) & (_15B4 ^ _15B8)))) < 0;
                // The R4 value is reloaded into R0 for each call because the called routines can
                // change R0.
                ctx.R0 = _15B8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134774881u;
                Funcs._call_via_r6(ctx);
                if(Recomp.IsUnwinding && !TryResumeAt(134774880u)) return;
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                // 135 shifted left by 2 gives R1 = 540, passed with R0 = R4 and R2 = 0.
                ctx.R1 = 135u;
                ctx.R1 = ctx.R1 << 2;
                uint _1584 = ctx.R4;
                uint _1578 = 0u;
                uint _1580 = _1584 + _1578;
                ctx.C = _1580 < _1584;
                ctx.V = ((int)(((_1584 ^ _1580) & (_1578 ^ _1580)))) < 0;
                ctx.R0 = _1580;
                uint _157C = 0u;
                ctx.N = ((int)(_157C)) < 0;
                ctx.Z = _157C == 0;
                ctx.R2 = _157C;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134774843u;
                Funcs.HandleFaint_Async(ctx);
                if(Recomp.IsUnwinding && !TryResumeAt(134774842u)) return;
                // Both paths charge their own branch cycles and then rejoin at the shared tail.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 2, 0, 2);
            ctx.R1 = 4u;
            // Reads two sign-extended halfwords at R5+4 and R5+6; the second one has 3 subtracted
            // for R1.
            ctx.R0 = Loads.SignedHalfword(ctx.R5 + ctx.R1, 1588158121u);
            ctx.R2 = 6u;
            ctx.R1 = Loads.SignedHalfword(ctx.R5 + ctx.R2, 4160616445u);
            uint _15DA = ctx.R1;
            uint _15DE = 3u;
            // For example, 10 gives R1 = 7. A halfword of 2 gives 4294967295, which sets N and
            // clears C.
            uint _15E2 = _15DA - _15DE;
            ctx.N = ((int)(_15E2)) < 0;
            ctx.Z = _15E2 == 0;
            ctx.C = _15DA >= _15DE;
            ctx.V = ((int)(((_15DA ^ _15DE) & (_15DA ^ _15E2)))) < 0;
            ctx.R1 = _15E2;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774895u;
            Funcs.sub_8085860(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774894u)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // CopyMonsterNameToBuffer is called with a fixed address in R0 and 144 in R1.
            ctx.R0 = 33742904u;
            uint _15EC = 144u;
            ctx.N = ((int)(_15EC)) < 0;
            ctx.Z = _15EC == 0;
            ctx.R1 = _15EC;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134774903u;
            Funcs.CopyMonsterNameToBuffer(ctx);
            if(Recomp.IsUnwinding && !TryResumeAt(134774902u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the reserved word, then pops R4–R6 from the three words above it and moves R13
            // up by 12.
            ctx.R13 = ctx.R13 + 4u;
            uint _1608 = ctx.R13;
            uint _160C = _1608;
            ctx.R4 = Memory.Read32(_160C, 1191200512u);
            ctx.R5 = Memory.Read32(_160C + 4, 1191200512u);
            ctx.R6 = Memory.Read32(_160C + 8, 1191200512u);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_160C, 3);
            ctx.R13 = _1608 + 12;
            uint _1610 = ctx.R13;
            uint _1614 = _1610;
            // The saved R14 is popped into R0, which restores R13 to its value at entry.
            ctx.R0 = Memory.Read32(_1614, 0u);
            ctx.R13 = _1610 + 4;
            uint _1618 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_1618, (_1618 & 1u) != 0);
            // If the popped target matches the entry return address, the method returns to its C#
            // caller. Otherwise control has to be redirected.
            if((_1618 & 4294967294u) != _local4) {
                // The unsigned subtraction covers both ends of the range with one compare, because
                // targets below the base wrap to large values. Targets inside the range throw, and
                // all other targets go through IndirectJump.
                if((_1618 & 4294967294u) - 134774778u < 142u) {
                    throw Recomp.JumpError("sub_8087FF8", 134774908u, _1618);
                }
                
                Recomp.IndirectJump(ctx, _1618);
            }
        }

        /// <summary>
        /// Acts only when the low byte of R1 is 13, 14 or 15 and the low byte of R0 is 13. In that
        /// case it calls SetTempCutsceneFlag with 9 and stores byte 1 at offset 2 of a pointer
        /// loaded from a fixed address. All other inputs return without side effects beyond cycle
        /// charges.
        /// </summary>
        public static void HandleArticunoBossFaint(LibRecomp.RecompContext ctx) {
            uint _local4 = ctx.R14 & 4294967294u;

            // Only R14 is pushed, because R0–R2 are scratch values here and no other register is
            // changed.
            Scheduler.Cycles += CPUTiming.ROMFetch(8, 1, 1, 0, 0);
{ if(Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx); }uint _2DB4 = ctx.R13;
            uint _2DB8 = _2DB4 - 4;
            Memory.Write32(_2DB8, ctx.R14);
            ctx.R13 = _2DB4 - 4;
            // Reduces R0 to its low byte, for example 269 becomes 13.
            ctx.R0 = ctx.R0 << 24;
            ctx.R0 = ctx.R0 >> 24;
            // Adding 243 in the top byte gives (low byte of R1 + 243) mod 256. So 13 becomes 0, 15
            // becomes 2, and 12 becomes 255.
            ctx.R1 = ctx.R1 << 24;
            ctx.R2 = 243u;
            ctx.R2 = ctx.R2 << 24;
            ctx.R1 = ctx.R1 + ctx.R2;
            ctx.R1 = ctx.R1 >> 24;
            uint _2DC0 = ctx.R1;
            uint _2DBC = 2u;
            uint _2DC4 = _2DC0 - _2DBC;
            ctx.N = ((int)(_2DC4)) < 0;
            ctx.Z = _2DC4 == 0;
            ctx.C = _2DC0 >= _2DBC;
            ctx.V = ((int)(((_2DC0 ^ _2DBC) & (_2DC0 ^ _2DC4)))) < 0;
            // Carry set with Z clear means the shifted value is unsigned above 2, so low bytes
            // outside 13–15 skip to the return.
            if(ctx.C && !ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint _2DC8 = ctx.R0;
                uint _2DC8_1 = 13u;
                uint _2DCC = _2DC8 - _2DC8_1;
                ctx.N = ((int)(_2DCC)) < 0;
                ctx.Z = _2DCC == 0;
                ctx.C = _2DC8 >= _2DC8_1;
                ctx.V = ((int)(((_2DC8 ^ _2DC8_1) & (_2DC8 ^ _2DCC)))) < 0;
                // Any R0 byte other than 13 skips the flag call and the store.
                if(!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    uint _2DD6 = 9u;
                    ctx.N = ((int)(_2DD6)) < 0;
                    ctx.Z = _2DD6 == 0;
                    ctx.R0 = _2DD6;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134774951u;
                    Funcs.SetTempCutsceneFlag(ctx);
                    if(Recomp.IsUnwinding && !TryResumeAt(134774950u)) return;
                    Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 2, 1, 1, 1);
                    ctx.R0 = 33797144u;
                    // R1 takes the word stored at the fixed address in R0. Byte 1 is then written
                    // two bytes past that loaded value, not past the fixed address.
                    ctx.R1 = Loads.Word(ctx.R0, 1887989896u);
                    uint _2DE6 = 1u;
                    ctx.N = ((int)(_2DE6)) < 0;
                    ctx.Z = _2DE6 == 0;
                    ctx.R0 = _2DE6;
                    Memory.Write8(ctx.R1 + 2, (byte)(ctx.R0));
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint _2DF2 = ctx.R13;
            uint _2DF6 = _2DF2;
            // Pops the saved R14 into R0 and then uses the same return check as sub_8087FF8, with
            // its own range base and a width of 46.
            ctx.R0 = Memory.Read32(_2DF6, 0u);
            ctx.R13 = _2DF2 + 4;
            uint _2DFA = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_2DFA, (_2DFA & 1u) != 0);
            if((_2DFA & 4294967294u) != _local4) {
                if((_2DFA & 4294967294u) - 134774922u < 46u) {
                    throw Recomp.JumpError("HandleArticunoBossFaint", 134774960u, _2DFA);
                }
                
                Recomp.IndirectJump(ctx, _2DFA);
            }
        }
    }
}
