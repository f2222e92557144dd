/*
 * Emulates three Thumb routines against a shared RecompContext register file, emulated memory and
 * the global Scheduler cycle counter, charging cycles for each step and servicing pending events
 * whenever the counter reaches Scheduler.NextEvent. Each routine pushes its saved registers and
 * R14 onto the emulated stack, runs its body, pops them back and ends with a pop-to-R1 return that
 * is checked against the entry link register. sub_8095E38 tests bytes of a record at R0 against
 * the byte arguments and returns 1 or 0. The other two collect qualifying indices into a stack
 * buffer, then pick one through RandInt or return 0 when none qualify.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        // 0x8095E38 (Thumb)
        public static void sub_8095E38(RecompContext ctx) {
            // The entry link register with bit 0 cleared; the exit sequence compares the popped
            // return address against it to tell a plain return from a jump elsewhere.
            uint lr = ctx.R14 & ~1u;
            // Entry cost is added before the event check, so an event that falls due during the
            // first fetches is handled before any state changes.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            // The same check appears at every loop head below, so a long scan cannot run past a
            // due event without servicing it.
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            // Stack pointer before the push; the pushed block and the new SP are both computed
            // from this snapshot.
            uint _psp0 = ctx.R13;
            {
                // push {r4, lr}: R4 goes to the lower address and R14 to the word above it, so the
                // exit pops R4 first and then the return address.
                uint _ap0 = _psp0 - 8u;
                Memory.Write32(_ap0, ctx.R4);
                Memory.Write32(_ap0 + 4u, ctx.R14);
                // Credits back the cycles that SequentialSaving computes for the two-word burst
                // starting at _ap0, after the fetch cost was charged in full above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ap0, 2);
            }
            // SP moves only after both stores, leaving it at the lowest pushed word, as the Thumb
            // push does.
            ctx.R13 = _psp0 - 8u;
            // mov r4, r0
            ctx.R4 = ctx.R0;
            // lsl r1, #24
            ctx.R1 = ctx.R1 << 24;
            // lsr r1, #24
            ctx.R1 = ctx.R1 >> 24;
            // lsl r3, #24
            ctx.R3 = ctx.R3 << 24;
            // lsr r3, #24
            ctx.R3 = ctx.R3 >> 24;
            // ldrb r0, [r4]
            ctx.R0 = Memory.Read8(ctx.R4, 3490828305u);
            // cmp r0, #0
            {
                // With a zero operand, C always comes out true and V false; only Z is read, by the
                // beq just below.
                uint _w = ctx.R0;
                uint _y = 0u;
                uint _z = _w - _y;
                ctx.Z = _z == 0u;
                ctx.C = _w >= _y;
                ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
            }
            // Set by either matching path after it loads 1 into R0; when it stays false, the
            // shared tail loads 0, so every path returns exactly 0 or 1.
            bool _found = false;
            // beq
            if (ctx.Z) {
                // Byte 0 of the record being zero sends control straight to the return-0 tail with
                // no further reads.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // R1 and R3 were cut to their low bytes at entry, so the byte compares below see
                // values 0 to 255; R2 is never masked and is compared at full width.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [r4, #1]
                ctx.R0 = Memory.Read8(ctx.R4 + 1u, 3506884870u);
                // Cleared only when byte 1 is 2 and R3 is 1; in that case byte 4 against R1 is the
                // only test. Example: byte1=2, R3=1, byte4=7, R1=7 returns 1, but byte4=8 returns
                // 0 even if byte 5 equals R2.
                bool _checkSecond = true;
                // cmp r0, #2
                {
                    // Only Z is produced here because the following branch reads nothing else.
                    uint _z = ctx.R0 - 2u;
                    ctx.Z = _z == 0u;
                }
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Byte 1 equals 2, so R3 decides which test applies.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r3, #1
                    {
                        uint _z = ctx.R3 - 1u;
                        ctx.Z = _z == 0u;
                    }
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // R3 is 1, so the general test on bytes 4 and 5 is skipped whatever the
                        // result here.
                        _checkSecond = false;
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // ldrb r0, [r4, #4]
                        ctx.R0 = Memory.Read8(ctx.R4 + 4u, 3507081481u);
                        // cmp r0, r1
                        {
                            uint _w = ctx.R0;
                            uint _y = ctx.R1;
                            uint _z = _w - _y;
                            ctx.Z = _z == 0u;
                            ctx.C = _w >= _y;
                            ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                        }
                        // A mismatch on byte 4 falls to the return-0 tail, because _checkSecond is
                        // already false.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // mov r0, #1
                            ctx.R0 = 1u;
                            {
                                // mov with an immediate sets N and Z in Thumb, so the flags follow
                                // the value 1.
                                uint _w = ctx.R0;
                                ctx.N = (int)(_w) < 0;
                                ctx.Z = _w == 0u;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Marks the result so the shared tail does not overwrite R0 with 0.
                            _found = true;
                        }
                    }
                }
                // General test, taken whenever byte 1 is not 2 or R3 is not 1: byte 4 must equal
                // R1 and byte 5 must equal R2 for the result 1.
                if (_checkSecond) {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    // ldrb r0, [r4, #4]
                    ctx.R0 = Memory.Read8(ctx.R4 + 4u, 3506753796u);
                    // cmp r0, r1
                    {
                        uint _w = ctx.R0;
                        uint _y = ctx.R1;
                        uint _z = _w - _y;
                        ctx.Z = _z == 0u;
                        ctx.C = _w >= _y;
                        ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                    }
                    // Byte 4 differing from R1 ends the test with result 0 without reading byte 5.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // ldrb r0, [r4, #5]
                        ctx.R0 = Memory.Read8(ctx.R4 + 5u, 3506557185u);
                        // cmp r0, r2
                        {
                            uint _w = ctx.R0;
                            uint _y = ctx.R2;
                            uint _z = _w - _y;
                            ctx.Z = _z == 0u;
                            ctx.C = _w >= _y;
                            ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                        }
                        // Byte 5 is compared against the unmasked R2, so any R2 above 255 can
                        // never match a loaded byte.
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                            // mov r0, #1
                            ctx.R0 = 1u;
                            {
                                uint _w = ctx.R0;
                                ctx.N = (int)(_w) < 0;
                                ctx.Z = _w == 0u;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            _found = true;
                        }
                    }
                }
            }
            // Reached from byte 0 being zero or from any failed compare.
            if (!_found) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0u;
                {
                    uint _w = ctx.R0;
                    ctx.N = (int)(_w) < 0;
                    ctx.Z = _w == 0u;
                }
            }
            // Epilogue cost for pop {r4} followed by pop {r1}; bx r1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4 from the lowest pushed word, undoing the entry mov r4, r0.
                uint _ap0 = ctx.R13;
                ctx.R4 = Memory.Read32(_ap0, 1191724808u);
                ctx.R13 = _ap0 + 4u;
            }
            {
                // The saved link register is popped into R1, so R1 holds the return address on
                // exit and no longer holds the masked argument.
                uint _ap0 = ctx.R13;
                ctx.R1 = Memory.Read32(_ap0, 0u);
                ctx.R13 = _ap0 + 4u;
                uint _tgt = ctx.R1;
                // Branch cost depends on the target and on whether bit 0 selects Thumb state.
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0u);
                // Equal to the entry LR means an ordinary return, and the C# method simply ends.
                if ((_tgt & ~1u) != lr) {
                    // The window spans 0x08095E3A to 0x08095E75, that is 0x08095E3A plus 60 bytes;
                    // a target below the start wraps to a huge unsigned value and falls outside.
                    // Targets inside the routine's own body raise JumpError instead of being
                    // dispatched.
                    if ((_tgt & ~1u) - 0x08095E3Au < 60u) { throw Recomp.JumpError("sub_8095E38", 0x08095E74u, _tgt); }
                    // Any other target is handed to the runtime for dispatch.
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }
        // 0x8095E78 (Thumb)
        public static void sub_8095E78(RecompContext ctx) {
            // Kept for the return check at the end, as in the routine above.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 2, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _psp0 = ctx.R13;
            {
                // push {r4-r7, lr} writes 20 bytes, R4 at the lowest address and R14 at the
                // highest.
                uint _ap0 = _psp0 - 20u;
                Memory.Write32(_ap0, ctx.R4);
                Memory.Write32(_ap0 + 4u, ctx.R5);
                Memory.Write32(_ap0 + 8u, ctx.R6);
                Memory.Write32(_ap0 + 12u, ctx.R7);
                Memory.Write32(_ap0 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ap0, 5);
            }
            ctx.R13 = _psp0 - 20u;
            // mov r7, r8
            ctx.R7 = ctx.R8;
            {
                // R8 is copied into R7 and pushed below the other saved words, since Thumb push
                // cannot name R8; the exit pops it through R3.
                uint _ap0 = ctx.R13;
                Memory.Write32(_ap0 - 4u, ctx.R7);
                // After this push and the 0x3C subtraction below, SP points at a 60-byte byte
                // buffer; R6 counts the entries written and R5 is the index under test.
                ctx.R13 = _ap0 - 4u;
            }
            // sub sp, #0x3C
            ctx.R13 = ctx.R13 - 0x3Cu;
            // mov r6, #0
            ctx.R6 = 0u;
            // mov r5, #1
            ctx.R5 = 1u;
            // Runs with R5 from 1 to 57: the exit test leaves once the next index exceeds 0x39, so
            // at most 57 bytes reach the 60-byte buffer.
            while (true) {
                // Cycle charge and event check repeat once per index.
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 1, 2, 1, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // ldr r0, =0x203B468
                ctx.R0 = 0x0203B468u;
                // ldr r0, [r0]
                ctx.R0 = Loads.Word(ctx.R0, 2013296640u);
                // add r0, r5
                ctx.R0 = ctx.R0 + ctx.R5;
                // ldrb r0, [r0]
                ctx.R0 = Memory.Read8(ctx.R0, 1183336072u);
                // add r1, r5, #1
                ctx.R1 = ctx.R5 + 1u;
                // R8 carries the next index through the body, including the
                // GetFriendAreaUnlockCondition call, and becomes R5 at the loop tail.
                ctx.R8 = ctx.R1;
                // cmp r0, #0
                {
                    // The operand works out to zero; only Z is consumed, and C keeps its previous
                    // value.
                    uint _w = ctx.R0;
                    uint _y = 0u - 0u;
                    uint _z = _w - _y;
                    ctx.Z = _z == 0u;
                    ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                }
                // A nonzero byte at table word plus R5 skips straight to the loop tail, so that
                // index is never listed.
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // The index is cut to a byte and passed in R0 as the call's argument.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsl r0, r5, #24
                    ctx.R0 = ctx.R5 << 24;
                    // lsr r0, #24
                    {
                        uint _z = ctx.R0 >> 24;
                        ctx.N = (int)(_z) < 0;
                        ctx.Z = _z == 0u;
                        // C receives bit 23 of the shifted value, the last bit shifted out by lsr
                        // #24.
                        ctx.C = (ctx.R0 & 0x800000u) != 0u;
                        ctx.R0 = _z;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl GetFriendAreaUnlockCondition
                    ctx.R14 = 134831772u | 1u;
                    Funcs.GetFriendAreaUnlockCondition(ctx);
                    // When the runtime is unwinding and cannot resume at this address, the method
                    // returns at once and the rest of the scan is abandoned.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831772u))
                        return;
                    // Only the low byte of the call's result is compared.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsl r0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // lsr r0, #24
                    ctx.R0 = ctx.R0 >> 24;
                    // cmp r0, #2
                    {
                        uint _z = ctx.R0 - 2u;
                        ctx.Z = _z == 0u;
                    }
                    // Any result other than 2 leaves the index out of the list.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // R4 becomes a found flag, R1 the pointer loaded from 0x0203B490, and R3
                        // the countdown for the first scan.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
                        // mov r4, #0
                        ctx.R4 = 0u;
                        // ldr r0, =0x203B490
                        ctx.R0 = 0x0203B490u;
                        // ldr r1, [r0]
                        ctx.R1 = Loads.Word(ctx.R0, 2013820936u);
                        // mov r3, #3
                        ctx.R3 = 3u;
                        // Visits 4 records 20 bytes apart: R3 runs 3, 2, 1, 0 and the loop leaves
                        // when it drops to -1. A record with byte 0 nonzero and byte 17 equal to 9
                        // sets R4.
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // ldrb r0, [r1]
                            ctx.R0 = Memory.Read8(ctx.R1, 3489910787u);
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0u;
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                // ldrb r0, [r1, #17]
                                ctx.R0 = Memory.Read8(ctx.R1 + 17u, 3506491648u);
                                // cmp r0, #9
                                {
                                    uint _z = ctx.R0 - 9u;
                                    ctx.Z = _z == 0u;
                                }
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // mov r4, #1
                                    ctx.R4 = 1u;
                                }
                            }
                            // Advance to the next 20-byte record and count down.
                            Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                            // add r1, #0x14
                            ctx.R1 = ctx.R1 + 0x14u;
                            // sub r3, #1
                            ctx.R3 = ctx.R3 - 1u;
                            {
                                // Comparing against zero leaves V false, so N alone ends the loop
                                // once R3 goes negative.
                                uint _w = ctx.R3;
                                uint _y = 0u;
                                uint _z = _w - _y;
                                ctx.N = (int)(_z) < 0;
                                ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                            }
                            // bge
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // Second scan over 8 records (R3 from 7 down to 0) from the same base
                        // pointer; R2 starts at base plus 0xF0 and R1 at the base.
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                        // ldr r0, =0x203B490
                        ctx.R0 = 0x0203B490u;
                        // ldr r0, [r0]
                        ctx.R0 = Loads.Word(ctx.R0, 854602480u);
                        // mov r2, r0
                        ctx.R2 = ctx.R0;
                        // add r2, #0xF0
                        ctx.R2 = ctx.R2 + 0xF0u;
                        // mov r1, r0
                        ctx.R1 = ctx.R0;
                        // mov r3, #7
                        ctx.R3 = 7u;
                        while (true) {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                                Recomp.HandleEvents(ctx);
                            // ldrb r0, [r2]
                            ctx.R0 = Memory.Read8(ctx.R2, 3490041861u);
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0u;
                            // Byte 0 of the record at R2 gates the check; 0xF0 is 240 bytes, which
                            // is 12 records of 20, so this scan covers records 12 to 19.
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            else {
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                                // R7 is scratch here and is restored at exit; 257 is 0xF0 plus 17,
                                // so base plus 20k plus 257 is byte 17 of the same record R2
                                // points to.
                                ctx.R7 = 257u;
                                // add r0, r1, r7
                                ctx.R0 = ctx.R1 + ctx.R7;
                                // ldrb r0, [r0]
                                ctx.R0 = Memory.Read8(ctx.R0, 3506491648u);
                                // cmp r0, #9
                                {
                                    uint _z = ctx.R0 - 9u;
                                    ctx.Z = _z == 0u;
                                }
                                if (!ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                }
                                else {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                                    // mov r4, #1
                                    ctx.R4 = 1u;
                                }
                            }
                            // Both pointers step together so they stay on the same record.
                            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                            // add r2, #0x14
                            ctx.R2 = ctx.R2 + 0x14u;
                            // add r1, #0x14
                            ctx.R1 = ctx.R1 + 0x14u;
                            // sub r3, #1
                            ctx.R3 = ctx.R3 - 1u;
                            {
                                uint _w = ctx.R3;
                                uint _y = 0u;
                                uint _z = _w - _y;
                                ctx.N = (int)(_z) < 0;
                                ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                            }
                            // bge
                            if (ctx.N != ctx.V)
                                break;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        // The index is listed only when neither scan found a matching record.
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r4, #0
                        ctx.Z = ctx.R4 == 0u;
                        if (!ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Stores the low byte of R5 at SP plus R6, then grows the count.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            // mov r1, sp
                            ctx.R1 = ctx.R13;
                            // add r0, r1, r6
                            ctx.R0 = ctx.R1 + ctx.R6;
                            // strb r5, [r0]
                            Memory.Write8(ctx.R0, (byte)ctx.R5);
                            // add r6, #1
                            ctx.R6 = ctx.R6 + 1u;
                        }
                    }
                }
                // The next index comes back from R8 and is tested against 57.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r5, r8
                ctx.R5 = ctx.R8;
                // cmp r5, #0x39
                {
                    uint _w = ctx.R5;
                    uint _y = 57u;
                    uint _z = _w - _y;
                    ctx.N = (int)(_z) < 0;
                    ctx.Z = _z == 0u;
                    ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                }
                // ble
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // After the loop R6 holds how many indices were listed.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r6, #0
            {
                uint _w = ctx.R6;
                uint _y = 0u - 0u;
                uint _z = _w - _y;
                ctx.Z = _z == 0u;
                ctx.C = _w >= _y;
                ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
            }
            // With at least one entry, the count goes to RandInt in R0, and its result is used as
            // an offset into the buffer.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, r6, #0
                ctx.R0 = ctx.R6 + 0u;
                {
                    uint _w = ctx.R0;
                    ctx.N = (int)(_w) < 0;
                    ctx.Z = _w == 0u;
                    ctx.C = _w < ctx.R6;
                    ctx.V = ((ctx.R6 ^ _w) & (0u ^ _w)) >> 31 != 0u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl RandInt
                ctx.R14 = 134831894u | 1u;
                // Same unwind handling as the call inside the loop.
                Funcs.RandInt(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831894u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 0, 0, 1);
                // ldrb r0, [sp, r0]
                ctx.R0 = ctx.R0 + ctx.R13;
                // The byte at SP plus RandInt's result, one of the listed indices, becomes the
                // return value.
                ctx.R0 = Memory.Read8(ctx.R0, 3154689032u);
            }
            else {
                // An empty list returns 0, which no listed entry can hold because indices start at
                // 1.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0u;
                {
                    uint _w = ctx.R0;
                    ctx.N = (int)(_w) < 0;
                    ctx.Z = _w == 0u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Epilogue: drop the 60-byte buffer, pop the saved R8 through R3, pop R4-R7, then pop
            // the return address.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // add sp, #0x3C
            ctx.R13 = ctx.R13 + 0x3Cu;
            {
                uint _ap0 = ctx.R13;
                // This is the word pushed from R8 at entry, so R8 regains its caller's value.
                ctx.R3 = Memory.Read32(_ap0, 3169893616u);
                ctx.R13 = _ap0 + 4u;
            }
            // mov r8, r3
            ctx.R8 = ctx.R3;
            {
                // Restored in the same order they were stored at entry.
                uint _ap0 = ctx.R13;
                ctx.R4 = Memory.Read32(_ap0, 1191724808u);
                ctx.R5 = Memory.Read32(_ap0 + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(_ap0 + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(_ap0 + 12u, 1191724808u);
                // Credits back the burst cost of the four sequential reads.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ap0, 4);
                ctx.R13 = _ap0 + 16u;
            }
            {
                // R1 ends up holding the return address, as in the first routine.
                uint _ap0 = ctx.R13;
                ctx.R1 = Memory.Read32(_ap0, 0u);
                ctx.R13 = _ap0 + 4u;
                uint _tgt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0u);
                if ((_tgt & ~1u) != lr) {
                    // The window is 0x08095E7A to 0x08095F25, that is 172 bytes from the start;
                    // jumps into the routine's own body raise JumpError.
                    if ((_tgt & ~1u) - 0x08095E7Au < 172u) { throw Recomp.JumpError("sub_8095E78", 0x08095F24u, _tgt); }
                    // Targets outside that window go to the runtime dispatcher.
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }
        // 0x8095F28 (Thumb)
        public static void sub_8095F28(RecompContext ctx) {
            // Held for the return check at the end.
            uint lr = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent)
                Recomp.HandleEvents(ctx);
            uint _psp0 = ctx.R13;
            {
                // Same five-word push as sub_8095E78: R4 at the lowest address, R14 at the
                // highest.
                uint _ap0 = _psp0 - 20u;
                Memory.Write32(_ap0, ctx.R4);
                Memory.Write32(_ap0 + 4u, ctx.R5);
                Memory.Write32(_ap0 + 8u, ctx.R6);
                Memory.Write32(_ap0 + 12u, ctx.R7);
                Memory.Write32(_ap0 + 16u, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ap0, 5);
            }
            // After the 0xF0 subtraction below, SP points at a 240-byte buffer of listed indices;
            // R7 holds the low byte of the argument, R6 the count and R5 the index.
            ctx.R13 = _psp0 - 20u;
            // sub sp, #0xF0
            ctx.R13 = ctx.R13 - 0xF0u;
            // lsl r0, #24
            ctx.R0 = ctx.R0 << 24;
            // lsr r7, r0, #24
            ctx.R7 = ctx.R0 >> 24;
            // mov r6, #0
            ctx.R6 = 0u;
            // mov r5, #1
            ctx.R5 = 1u;
            // Runs with R5 from 1 to 239: the exit test leaves once R5 exceeds 0xEF, so at most
            // 239 bytes reach the 240-byte buffer.
            while (true) {
                // Cycle charge and event check repeat once per index.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent)
                    Recomp.HandleEvents(ctx);
                // lsl r4, r5, #24
                ctx.R4 = ctx.R5 << 24;
                // cmp r7, #0x63
                {
                    // When the argument byte is 99 (0x63), the xxx_bit_lut_lookup_8091E50 test is
                    // skipped and every index goes straight to the item checks.
                    uint _z = ctx.R7 - 99u;
                    ctx.Z = _z == 0u;
                }
                bool _skip = false;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Otherwise xxx_bit_lut_lookup_8091E50 receives the argument byte in R0 and
                    // the index byte in R1.
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsr r1, r4, #24
                    ctx.R1 = ctx.R4 >> 24;
                    // add r0, r7, #0
                    ctx.R0 = ctx.R7 + 0u;
                    {
                        uint _w = ctx.R0;
                        ctx.N = (int)(_w) < 0;
                        ctx.Z = _w == 0u;
                        ctx.C = _w < 0u;
                        ctx.V = ((ctx.R7 ^ _w) & (0u ^ _w)) >> 31 != 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl xxx_bit_lut_lookup_8091E50
                    ctx.R14 = 134831938u | 1u;
                    Funcs.xxx_bit_lut_lookup_8091E50(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831938u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsl r0, #24
                    ctx.R0 = ctx.R0 << 24;
                    // Shifting left 24 keeps only bits 0-7, so a result of 0x100 counts as zero
                    // and excludes the index.
                    ctx.Z = ctx.R0 == 0u;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        _skip = true;
                    }
                }
                // Reached when the argument is 99 or the lookup byte is nonzero; R4 becomes the
                // plain index byte and is reused for both calls below.
                if (!_skip) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                    // lsr r4, #24
                    ctx.R4 = ctx.R4 >> 24;
                    // add r0, r4, #0
                    ctx.R0 = ctx.R4 + 0u;
                    {
                        uint _w = ctx.R0;
                        ctx.N = (int)(_w) < 0;
                        ctx.Z = _w == 0u;
                        ctx.C = _w < 0u;
                        ctx.V = ((ctx.R4 ^ _w) & (0u ^ _w)) >> 31 != 0u;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // bl IsThrownItem
                    ctx.R14 = 134831952u | 1u;
                    Funcs.IsThrownItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831952u))
                        return;
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // lsl r0, #24
                    ctx.R0 = ctx.R0 << 24;
                    ctx.Z = ctx.R0 == 0u;
                    // A nonzero IsThrownItem byte excludes the index.
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        // R4 survives the previous call and is passed again in R0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // add r0, r4, #0
                        ctx.R0 = ctx.R4 + 0u;
                        {
                            uint _w = ctx.R0;
                            ctx.N = (int)(_w) < 0;
                            ctx.Z = _w == 0u;
                            ctx.C = _w < 0u;
                            ctx.V = ((ctx.R4 ^ _w) & (0u ^ _w)) >> 31 != 0u;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        // bl IsNotMoneyOrUsedTMItem
                        ctx.R14 = 134831964u | 1u;
                        Funcs.IsNotMoneyOrUsedTMItem(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831964u))
                            return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // lsl r0, #24
                        ctx.R0 = ctx.R0 << 24;
                        // A zero IsNotMoneyOrUsedTMItem byte excludes the index; nonzero appends
                        // it.
                        ctx.Z = ctx.R0 == 0u;
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            // Appends the low byte of R5 at SP plus R6 and grows the count.
                            Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                            // mov r1, sp
                            ctx.R1 = ctx.R13;
                            // add r0, r1, r6
                            ctx.R0 = ctx.R1 + ctx.R6;
                            // strb r5, [r0]
                            Memory.Write8(ctx.R0, (byte)ctx.R5);
                            // add r6, #1
                            ctx.R6 = ctx.R6 + 1u;
                        }
                    }
                }
                // Every path, including the excluded ones, joins here to advance the index.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r5, #1
                ctx.R5 = ctx.R5 + 1u;
                // cmp r5, #0xEF
                {
                    uint _w = ctx.R5;
                    uint _y = 239u;
                    uint _z = _w - _y;
                    ctx.N = (int)(_z) < 0;
                    ctx.Z = _z == 0u;
                    ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
                }
                // ble
                if (!ctx.Z && ctx.N == ctx.V)
                    break;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // From here the pick works as in sub_8095E78: RandInt on the count when it is nonzero,
            // 0 otherwise.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r6, #0
            {
                uint _w = ctx.R6;
                uint _y = 0u - 0u;
                uint _z = _w - _y;
                ctx.Z = _z == 0u;
                ctx.C = _w >= _y;
                ctx.V = ((_w ^ _y) & (_w ^ _z)) >> 31 != 0u;
            }
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // add r0, r6, #0
                ctx.R0 = ctx.R6 + 0u;
                {
                    uint _w = ctx.R0;
                    ctx.N = (int)(_w) < 0;
                    ctx.Z = _w == 0u;
                    ctx.C = _w < ctx.R6;
                    ctx.V = ((ctx.R6 ^ _w) & (0u ^ _w)) >> 31 != 0u;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // bl RandInt
                ctx.R14 = 134831994u | 1u;
                Funcs.RandInt(ctx);
                // Same unwind handling as the calls inside the loop.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134831994u))
                    return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // ldrb r0, [sp, r0]
                ctx.R0 = ctx.R0 + ctx.R13;
                // The byte at SP plus RandInt's result, one of the listed indices, is returned in
                // R0.
                ctx.R0 = Memory.Read8(ctx.R0, 536879104u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // The empty path is charged a taken-branch fetch and then the move, before
                // returning 0.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                // mov r0, #0
                ctx.R0 = 0u;
                {
                    uint _w = ctx.R0;
                    ctx.N = (int)(_w) < 0;
                    ctx.Z = _w == 0u;
                }
            }
            // Epilogue: free the 240-byte buffer, pop R4-R7, then pop the return address into R1.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // add sp, #0xF0
            ctx.R13 = ctx.R13 + 0xF0u;
            {
                // Restored in the order stored at entry, so the caller's R4-R7 come back
                // unchanged.
                uint _ap0 = ctx.R13;
                ctx.R4 = Memory.Read32(_ap0, 1191724808u);
                ctx.R5 = Memory.Read32(_ap0 + 4u, 1191724808u);
                ctx.R6 = Memory.Read32(_ap0 + 8u, 1191724808u);
                ctx.R7 = Memory.Read32(_ap0 + 12u, 1191724808u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_ap0, 4);
                ctx.R13 = _ap0 + 16u;
            }
            {
                // R1 is overwritten with the return address.
                uint _ap0 = ctx.R13;
                ctx.R1 = Memory.Read32(_ap0, 0u);
                ctx.R13 = _ap0 + 4u;
                uint _tgt = ctx.R1;
                Scheduler.Cycles += CPUTiming.JumpCycles(_tgt, (_tgt & 1u) != 0u);
                if ((_tgt & ~1u) != lr) {
                    // The window is 0x08095F2A to 0x08095F89, 96 bytes from the start; a target
                    // inside the routine raises JumpError, and any other target that is not the
                    // entry LR goes to IndirectJump.
                    if ((_tgt & ~1u) - 0x08095F2Au < 96u) { throw Recomp.JumpError("sub_8095F28", 0x08095F88u, _tgt); }
                    Recomp.IndirectJump(ctx, _tgt);
                }
            }
        }
    }
}
