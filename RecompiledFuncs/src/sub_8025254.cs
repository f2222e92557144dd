/*
 * Three routines work directly on a shared RecompContext. They pass arguments and results through
 * ctx.R0–R3, keep flags in ctx.N/Z/C/V and charge each step to Scheduler.Cycles. sub_8025254 fills
 * three bytes of a record reached through the pointer at 33796784 and then calls
 * SetMonEvolveStatus. LuminousCave_HasOnly1Member counts flagged entries in a 413-entry table, and
 * CreateFriendListMenu allocates a menu record, fills it and sets its state. Each routine pushes
 * its return address, pops it at the end and returns normally only if it equals the saved ctx.R14;
 * any other address goes to Recomp.IndirectJump.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {

    public static partial class Original {
        public static void sub_8025254(RecompContext ctx) {
            // The link register with bit 0 (the Thumb bit) cleared. The exit code compares the
            // popped address against it to choose between a plain return and Recomp.IndirectJump.
            uint _savedReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 2, 1, 3, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _spBefore = ctx.R13;
            // Push onto a full-descending stack: the value is written below the old SP first, then
            // SP moves down by 4. The matching pop is at the end of the routine.
            Memory.Write32(_spBefore - 4, ctx.R14);
            ctx.R13 = _spBefore - 4;
            ctx.R0 = 33796784u;
            ctx.R2 = Loads.Word(ctx.R0, 469965827);
            ctx.R1 = Loads.Word(ctx.R2 + 20u, 689187092);
            // R3 keeps the address 33796784 because R0 is overwritten below; the record pointer is
            // reread through R3 later.
            ctx.R3 = ctx.R0;
            // A word of 20 at record+20 selects 0; any other value is used as an index. For
            // example, 20 gives Z true and R0 = 0.
            ctx.Z = ctx.R1 == 20u;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 1, 2);
                ctx.R0 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                // Index times 4 picks a 4-byte entry and +2 reads its third byte. Index 3 reads
                // the byte at table+14, where table is the word stored at 33797216.
                ctx.R1 <<= 2;
                ctx.R0 += ctx.R1;
                ctx.R0 = Memory.Read8(ctx.R0 + 2, 1746561050);
            } else { 
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 1, 2, 0);
            Memory.Write8(ctx.R2 + 4, (byte)ctx.R0);
            ctx.R2 = Loads.Word(ctx.R3, 689187092);
            ctx.R1 = Loads.Word(ctx.R2 + 24u, 3506688259);
            {
                // The same test for the word at record+24, done as a full compare so C and V are
                // set too. For example, 25 gives Z false and C true.
                uint _lhs = ctx.R1, _res = _lhs - 20u;
                ctx.Z = _res == 0u;
                ctx.C = _lhs >= 20u;
                ctx.V = ((_res ^ _lhs) & (_lhs ^ 20u)) >> 31 != 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 1, 2);
                ctx.R0 = 33797216u;
                ctx.R0 = Loads.Word(ctx.R0, 406853696);
                ctx.R1 <<= 2;
                {
                    uint _lhs = ctx.R0, _rhs = ctx.R1, _res = _lhs + _rhs;
                    ctx.C = _res < _lhs;
                    ctx.V = ((_res ^ _lhs) & (_rhs ^ _res)) >> 31 != 0;
                    ctx.R0 = _res;
                }
                ctx.R0 = Memory.Read8(ctx.R0 + 2, 553591039);
            } else { 
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            Memory.Write8(ctx.R2 + 5, (byte)ctx.R0);
            // 255 is the argument passed to RandInt in R0. RandInt's returned R0 is stored as a
            // byte at record+6.
            ctx.R0 = 255u;
            ctx.N = ctx.R0 >> 31 != 0;
            ctx.Z = ctx.R0 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 is set to the address after the call plus 1 (the Thumb bit) so the callee
            // returns here. The same address without that bit is what TryResumeAt checks.
            ctx.R14 = 134369946u + 1;
            RecompiledFuncs.Funcs.RandInt(ctx);
            // While unwinding, this routine continues only if the resume target is this call's
            // return address. Otherwise it returns at once so the unwinding carries on upward.
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134369946u)) { return; } }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(4, 1, 1, 4, 1);
            ctx.R2 = 33796784u;
            ctx.R1 = Loads.Word(ctx.R2, 1745971217);
            Memory.Write8(ctx.R1 + 6, (byte)ctx.R0);
            ctx.R1 = Loads.Word(ctx.R2, 822358276);
            // Arguments for SetMonEvolveStatus: R0 is the word at record+12, R1 is record+4 (the
            // start of the three bytes written above), and R2 is 1, assigned inside the flag
            // expression.
            ctx.R0 = Loads.Word(ctx.R1 + 12u, 570499585);
            {
                uint _lhs = ctx.R1, _rhs = 4u, _res = _lhs + _rhs;
                ctx.C = _res < _lhs;
                ctx.V = ((_res ^ _lhs) & (_rhs ^ _res)) >> 31 != 0;
                ctx.R1 = _res;
            }
            ctx.N = (ctx.R2 = 1u) >> 31 != 0;
            ctx.Z = ctx.R2 == 0u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134369964u + 1;
            RecompiledFuncs.Funcs.SetMonEvolveStatus(ctx);
            if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134369964u)) { return; } }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            {
                // The saved return address is popped into R0, not the PC, and then checked against
                // _savedReturn.
                uint _sp = ctx.R13; ctx.R0 = Memory.Read32(_sp, 3026236512); ctx.R13 = _sp + 4;
            }
            uint _r0 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r0, (_r0 & 1u) != 0u);
            // A differing address is treated as an indirect jump, unless it lands in the 98 bytes
            // from 134369878, which contain the resume addresses used above; that case throws. The
            // unsigned subtraction covers both bounds with one compare, because an address below
            // 134369878 wraps to a huge value.
            if ((_r0 & ~1u) != _savedReturn) { if ((_r0 & ~1u) - 134369878u < 98u) { throw Recomp.JumpError(nameof(sub_8025254), 134369966u, _r0); } Recomp.IndirectJump(ctx, _r0); }
        }

        /// <summary>
        /// Returns 1 in R0 when exactly one of 413 entries, 88 bytes apart from the pointer stored
        /// at 33797212, has bit 1 of its first halfword set. Otherwise, whether the count is zero
        /// or more than one, it returns 0.
        /// </summary>
        public static void LuminousCave_HasOnly1Member(RecompContext ctx) {
            uint _savedReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(3, 3, 1, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _spBefore = ctx.R13;
            Memory.Write32(_spBefore - 8, ctx.R4);
            Memory.Write32(_spBefore - 4, ctx.R14);
            // The two consecutive words just stored lower the charged cycles by
            // CPUTiming.SequentialSaving.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spBefore - 8, 2);
            ctx.R13 = _spBefore - 8;
            ctx.R0 = 33797212u;
            ctx.R1 = Loads.Word(ctx.R0, 604054529);
            // R3 counts matches, R4 is the mask 1 and R2 is the number of entries left.
            ctx.R3 = 0u;
            ctx.R4 = 1u;
            ctx.R2 = 413u;
            // The loop works as a do-while: R2 is decremented after each entry and the loop breaks
            // at 0, so exactly 413 entries are visited. Events are serviced on every pass.
            while (true) {

                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                ctx.R0 = Loads.Halfword(ctx.R1, 1075855392);
                // The shift right followed by AND 1 isolates bit 1. A halfword of 6 gives 3 & 1 =
                // 1 and is counted; 5 gives 2 & 1 = 0.
                ctx.R0 >>= 1;
                ctx.R0 &= ctx.R4;
                ctx.Z = ctx.R0 == 0u;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 += 1u;
                } else { 
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R2 -= 1u;
                ctx.R1 += 88u;
                ctx.Z = ctx.R2 == 0u;
                if (ctx.Z) { break; }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);}

            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            {
                // Count minus 1 is zero only for a count of exactly 1. A count of 0 wraps to
                // 0xFFFFFFFF and, like 2 or more, yields 0.
                uint _lhs = ctx.R3, _res = _lhs - 1u;
                ctx.Z = _res == 0u;
                ctx.C = _lhs >= 1u;
                ctx.V = ((_res ^ _lhs) & (_lhs ^ 1u)) >> 31 != 0;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // R4 is restored first, then the return address is popped into R1.
                uint _sp = ctx.R13; ctx.R4 = Memory.Read32(_sp, 1191724808); ctx.R13 = _sp + 4;
            }
            {
                uint _sp = ctx.R13; ctx.R1 = Memory.Read32(_sp, 3044062576); ctx.R13 = _sp + 4;
            }
            uint _r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r1, (_r1 & 1u) != 0u);
            if ((_r1 & ~1u) != _savedReturn) { if ((_r1 & ~1u) - 134369978u < 54u) { throw Recomp.JumpError(nameof(LuminousCave_HasOnly1Member), 134370030u, _r1); } Recomp.IndirectJump(ctx, _r1); }
        }

        /// <summary>
        /// Takes a mode in R0. It returns 0 only when the mode is 2 and sub_8024108(4) gives a
        /// non-zero low byte; otherwise it builds the menu record and returns 1.
        /// </summary>
        public static void CreateFriendListMenu(RecompContext ctx) {
            uint _savedReturn = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _spBefore = ctx.R13;
            Memory.Write32(_spBefore - 16, ctx.R4);
            Memory.Write32(_spBefore - 12, ctx.R5);
            Memory.Write32(_spBefore - 8, ctx.R6);
            Memory.Write32(_spBefore - 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_spBefore - 16, 4);
            ctx.R13 = _spBefore - 16;
            // R6 keeps the mode across the calls below. It is callee-saved and was pushed above.
            ctx.R6 = ctx.R0;
            {
                uint _lhs = ctx.R6, _res = _lhs - 2;
                ctx.Z = _res == 0u;
                ctx.C = _lhs >= 2u;
                ctx.V = ((_res ^ _lhs) & (_lhs ^ 2u)) >> 31 != 0;
            }
            bool _earlyExit = false;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else { 
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                ctx.R0 = 4u;
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134370046u + 1;
                RecompiledFuncs.Funcs.sub_8024108(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370046u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte, so a result of 0x100 counts as zero
                // and proceeds, while 0x01 exits early.
                ctx.R0 <<= 24;
                {
                    uint _lhs = ctx.R0, _rhs = 0u, _res = _lhs - _rhs;
                    ctx.Z = ctx.R0 == 0u;
                    ctx.C = ctx.R0 >= 0u;
                    ctx.V = ((_lhs ^ _rhs) & (_lhs ^ _res)) >> 31 != 0;
                }
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else { 
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    _earlyExit = true;
                }
            }
            if (!_earlyExit) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
                ctx.R4 = 33796788u;
                {
                    // 188 << 1 = 376 is the allocation size in R0, and R1 = 8 is MemoryAlloc's
                    // second argument. The shift moves bit 31 of 188, which is 0, into C.
                    uint _lhs = ctx.R0 = 188u, _res = _lhs << 1;
                    ctx.C = (_lhs & 1u << 31) != 0u;
                    ctx.R0 = _res;
                }
                ctx.N = (ctx.R1 = 8u) >> 31 != 0;
                ctx.Z = ctx.R1 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134370068u + 1;
                Funcs.MemoryAlloc(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370068u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(0, 2, 3, 1, 0);
                // The new block's address is stored at 33796788. Then the word at +112 gets 0 and
                // the word at +0 gets the mode.
                Memory.Write32(ctx.R4, ctx.R0);
                ctx.N = (ctx.R5 = 0u) >> 31 != 0;
                ctx.Z = ctx.R5 == 0u;
                Memory.Write32(ctx.R0 + 112, ctx.R5);
                Memory.Write32(ctx.R0, ctx.R6);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134370080u + 1;
                Funcs.GetGroundMapID(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370080u)) { return; } }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // Sign-extends the low 16 bits of GetGroundMapID's result before it is passed to
                // MapIdToFriendAreaId: 0xFFFF becomes 0xFFFFFFFF (-1), while 0x0012 stays 18.
                ctx.R0 <<= 16;
                ctx.C = (ctx.R0 & 1u << 15) != 0u;
                ctx.R0 = (uint)((int)ctx.R0 >> 16);
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0u;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134370088u + 1;
                Funcs.MapIdToFriendAreaId(ctx);
                if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370088u)) { return; } }
                Scheduler.Cycles += 4 + CPUTiming.ROMFetch(1, 0, 1, 5, 1);
                // The record pointer is reread from 33796788 before each store. The low byte of
                // the area id goes to record+12 and 0 from R5 goes to record+13.
                ctx.R1 = Loads.Word(ctx.R4, 1746954272);
                Memory.Write8(ctx.R1 + 12, (byte)ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4, 1746954272);
                Memory.Write8(ctx.R0 + 13, (byte)ctx.R5);
                // The mode is read back from record+0 rather than R6. Mode 2 sets menu state 0 and
                // any other mode sets state 1.
                ctx.R0 = Loads.Word(ctx.R4, 671229954);
                ctx.R0 = Loads.Word(ctx.R0, 3506819333);
                {
                    uint _lhs = ctx.R0, _res = _lhs - 2;
                    ctx.Z = _res == 0u;
                    ctx.C = _lhs >= 2u;
                    ctx.V = ((_res ^ _lhs) & (_lhs ^ 2u)) >> 31 != 0;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 1u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134370122u + 1;
                    Funcs.SetFriendListMenuState(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370122u)) { return; } }
                } else { 
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = 0u;
                    ctx.N = ctx.R0 >> 31 != 0;
                    ctx.Z = ctx.R0 == 0u;
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134370110u + 1;
                    Funcs.SetFriendListMenuState(ctx);
                    if (Recomp.IsUnwinding) { if (!Recomp.TryResumeAt(134370110u)) { return; } }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                ctx.R0 = 1u;
                ctx.N = ctx.R0 >> 31 != 0;
                ctx.Z = ctx.R0 == 0u;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // R4–R6 are popped in push order, with the sequential saving for three words, and
                // then the return address is popped into R1.
                uint _sp = ctx.R13; ctx.R4 = Memory.Read32(_sp, 1191724808); ctx.R5 = Memory.Read32(_sp + 4, 1191724808); ctx.R6 = Memory.Read32(_sp + 8, 1191724808); Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 3); ctx.R13 = _sp + 12;
            }
            {
                uint _sp = ctx.R13; ctx.R1 = Memory.Read32(_sp, 0); ctx.R13 = _sp + 4;
            }
            uint _r1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(_r1, (_r1 & 1u) != 0u);
            // The same exit rule as the other routines. Here the guarded range is the 96 bytes
            // from 134370034, which includes the resume addresses 134370046 to 134370122.
            if ((_r1 & ~1u) != _savedReturn) { if ((_r1 & ~1u) - 134370034u < 96u) { throw Recomp.JumpError(nameof(CreateFriendListMenu), 134370128u, _r1); } Recomp.IndirectJump(ctx, _r1); }
        }
    }
}
