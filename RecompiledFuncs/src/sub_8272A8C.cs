/*
 * Translated machine routines that share one RecompContext register file, the Memory bus and the
 * global Scheduler cycle count. Each statement mirrors one instruction, cost additions are mostly
 * followed by a check that calls Recomp.HandleEvents once Cycles reaches NextEvent, and multi-word
 * transfers subtract CPUTiming.SequentialSaving. Init sets two mode stacks and repeatedly calls a
 * routine found in ROM. IntrMain dispatches one pending bit to a table handler and then restores
 * state. sub_8272A8C shifts word chains inside a 72-byte record's buffer, and three short routines
 * return the stack pointer, a constant, or a swapped block. Each routine records its entry lr and
 * compares its final jump target against it.
 */
#pragma warning disable CS0219
#pragma warning disable CS0164
#pragma warning disable CS8321
using System;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs
{
    public static partial class Funcs
    {
        public static partial class Original
        {
            /// <summary>
            /// Recompilation of func_272A8C
            /// </summary>
            public static void sub_8272A8C(RecompContext ctx)
            {
                // Return address with the Thumb bit cleared; the closing bx compares its target
                // against this value to tell an ordinary return from a jump elsewhere.
                uint _linkReg = ctx.R14 & ~1u;
                // push { r4, r5, r6, r7, lr }
                Scheduler.Cycles += 17;
                // Runs pending events before any register or memory work once the entry cost
                // pushes Cycles to NextEvent.
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R13 = (uint)(ctx.R13 - 20);
                // Pushes r4–r7 and lr in ascending address order, matching the pop at the end,
                // which reads r4–r7 from offsets 0–12 and the saved lr from offset 16 into r0.
                Memory.Write32((uint)(ctx.R13 + 0), ctx.R4); Memory.Write32((uint)(ctx.R13 + 4), ctx.R5); Memory.Write32((uint)(ctx.R13 + 8), ctx.R6); Memory.Write32((uint)(ctx.R13 + 12), ctx.R7); Memory.Write32((uint)(ctx.R13 + 16), ctx.R14);
                // Subtracts the burst discount for the five-word store; the same pairing follows
                // each multi-word transfer in this file.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 5);
                // lsls r2, r1, #3
                ctx.R2 = (uint)((uint)ctx.R1 << 3);
                // adds r2, r2, r1
                ctx.R2 = (uint)((uint)ctx.R2 + (uint)ctx.R1);
                // lsls r2, r2, #3
                ctx.R2 = (uint)((uint)ctx.R2 << 3);
                // adds r4, r0, r2
                ctx.R4 = (uint)((uint)ctx.R0 + (uint)ctx.R2);
                // ldr r2, [r4, #24]
                ctx.R2 = Loads.Word((uint)((uint)ctx.R4 + 24u), 469854752u);
                // ldr r0, [r4, #32]
                ctx.R0 = Loads.Word((uint)((uint)ctx.R4 + 32u), 469840136u);
                // mov r1, r0
                ctx.R1 = (uint)((uint)ctx.R0);
                // adds r1, #8
                ctx.R1 = (uint)((uint)ctx.R1 + 8u);
                // movs r3, #0
                ctx.R3 = (uint)((uint)0);
                // movs r5, #4
                ctx.R5 = (uint)((uint)4);
                // ldrsh r0, [r4, r5]
                ctx.R0 = (uint)(Loads.SignedHalfword((uint)((uint)ctx.R4 + (uint)ctx.R5), 3661316739u));
                // cmp r3, r0
                { uint _op1 = (uint)((uint)ctx.R3), _op2 = (uint)((uint)ctx.R0), _result = (uint)((uint)_op1 - (uint)_op2); ctx.N = _result >> 31 != 0u; ctx.V = ((_op1 ^ _op2) & (_op1 ^ _result)) >> 31 != 0u; }
                // bge .L08272AFA
                if (ctx.N == ctx.V)
                {
                    // Taken when 0 >= the signed halfword at r4+4, where r4 = r0 + r1*72 (shift by
                    // 3, add r1, shift by 3 again, so r1 = 2 gives 144). The block shifting is
                    // skipped and only the closing copies run. N == V is the signed
                    // greater-or-equal test.
                    Scheduler.Cycles += 2;
                }
                else
                {
                    // On entry to the loop, r2 is the pointer loaded from r4+24, and r12 holds 0
                    // throughout and is stored as the fill word. r5 = (word at r4+32 + 8) * 4 is
                    // the byte distance between the blocks of one chain, so a word of 8 gives 64.
                    Scheduler.Cycles += 2;
                    // mov r12, r3
                    ctx.R12 = (uint)((uint)ctx.R3);
                    // lsls r5, r1, #2
                    ctx.R5 = (uint)((uint)ctx.R1 << 2);
                    // Each pass handles one chain of seven 32-byte blocks that starts at r2, with
                    // blocks spaced r5 apart. In the first block, word 3 becomes 0, words 5–7 move
                    // down to 4–6, and word 7 takes the next block's word 0. Inner blocks move all
                    // words down one and pull in the next block's word 0, and the last block takes
                    // a 0. r3 counts passes, and r2 advances by 32 per pass.
                    while (true)
                    {
                        // Cost charged once per pass before the first-block moves; the check after
                        // it lets events run between passes.
                        Scheduler.Cycles += 19;
                        if (Scheduler.Cycles >= Scheduler.NextEvent)
                        {
                            Recomp.HandleEvents(ctx);
                        }
                        // mov r0, r12
                        ctx.R0 = (uint)((uint)ctx.R12);
                        // str r0, [r2, #12]
                        Memory.Write32((uint)((uint)ctx.R2 + 12u), (uint)ctx.R0);
                        // ldr r0, [r2, #20]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 20u), 1628465552u);
                        // str r0, [r2, #16]
                        Memory.Write32((uint)((uint)ctx.R2 + 16u), (uint)ctx.R0);
                        // ldr r0, [r2, #24]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 24u), 1632659920u);
                        // str r0, [r2, #20]
                        Memory.Write32((uint)((uint)ctx.R2 + 20u), (uint)ctx.R0);
                        // ldr r0, [r2, #28]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 28u), 1636833449u);
                        // str r0, [r2, #24]
                        Memory.Write32((uint)((uint)ctx.R2 + 24u), (uint)ctx.R0);
                        // adds r1, r5, r2
                        ctx.R1 = (uint)((uint)ctx.R5 + (uint)ctx.R2);
                        // ldr r0, [r1, #0]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 0u), 471228880u);
                        // str r0, [r2, #28]
                        Memory.Write32((uint)((uint)ctx.R2 + 28u), (uint)ctx.R0);
                        // mov r6, r2
                        ctx.R6 = (uint)((uint)ctx.R2);
                        // adds r6, #32
                        ctx.R6 = (uint)((uint)ctx.R6 + 32u);
                        // adds r7, r3, #1
                        ctx.R7 = (uint)((uint)(uint)((uint)ctx.R3 + 1u));
                        // movs r3, #4
                        ctx.R3 = (uint)((uint)4);
                        // r3 starts at 4 and the exit test follows the decrement, so this runs
                        // five times (r3 becomes 3, 2, 1, 0, -1). It covers the blocks at chain
                        // start + r5 through chain start + 5*r5, with r1 walking the blocks and r2
                        // always one block ahead.
                        while (true)
                        {
                            // Per-block cost; each iteration moves eight words.
                            Scheduler.Cycles += 29;
                            if (Scheduler.Cycles >= Scheduler.NextEvent)
                            {
                                Recomp.HandleEvents(ctx);
                            }
                            // ldr r0, [r1, #4]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 4u), 1753767944u);
                            // str r0, [r1, #0]
                            Memory.Write32((uint)((uint)ctx.R1 + 0u), (uint)ctx.R0);
                            // ldr r0, [r1, #8]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 8u), 1757962312u);
                            // str r0, [r1, #4]
                            Memory.Write32((uint)((uint)ctx.R1 + 4u), (uint)ctx.R0);
                            // ldr r0, [r1, #12]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 12u), 1762156680u);
                            // str r0, [r1, #8]
                            Memory.Write32((uint)((uint)ctx.R1 + 8u), (uint)ctx.R0);
                            // ldr r0, [r1, #16]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 16u), 1766351048u);
                            // str r0, [r1, #12]
                            Memory.Write32((uint)((uint)ctx.R1 + 12u), (uint)ctx.R0);
                            // ldr r0, [r1, #20]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 20u), 1770545416u);
                            // str r0, [r1, #16]
                            Memory.Write32((uint)((uint)ctx.R1 + 16u), (uint)ctx.R0);
                            // ldr r0, [r1, #24]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 24u), 1774739784u);
                            // str r0, [r1, #20]
                            Memory.Write32((uint)((uint)ctx.R1 + 20u), (uint)ctx.R0);
                            // ldr r0, [r1, #28]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 28u), 409624968u);
                            // str r0, [r1, #24]
                            Memory.Write32((uint)((uint)ctx.R1 + 24u), (uint)ctx.R0);
                            // adds r2, r5, r1
                            ctx.R2 = (uint)((uint)ctx.R5 + (uint)ctx.R1);
                            // ldr r0, [r2, #0]
                            ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 0u), 1640504337u);
                            // str r0, [r1, #28]
                            Memory.Write32((uint)((uint)ctx.R1 + 28u), (uint)ctx.R0);
                            // mov r1, r2
                            ctx.R1 = (uint)((uint)ctx.R2);
                            // subs r3, #1
                            ctx.R3 = (uint)((uint)ctx.R3 - 1u);
                            // cmp r3, #0
                            { uint _op1 = (uint)((uint)ctx.R3), _op2 = (uint)((uint)(uint)0), _result = (uint)((uint)_op1 - (uint)_op2); ctx.N = _result >> 31 != 0u; ctx.V = ((_op1 ^ _op2) & (_op1 ^ _result)) >> 31 != 0u; }
                            // bge .L08272B0A
                            if (ctx.N != ctx.V)
                            {
                                // Leaves once r3 has gone negative. At that point r2 already
                                // points at the chain's seventh block, chain start + 6*r5, which
                                // the code after the loop finishes.
                                break;
                            }
                            // Charge for the taken backward branch.
                            Scheduler.Cycles += 2;
                        }
                        // Last block of the chain: its words move down one and word 7 takes r12,
                        // which is 0, so the chain as a whole shifts by one word with a zero fill.
                        Scheduler.Cycles += 30;
                        // ldr r0, [r2, #4]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 4u), 1611688080u);
                        // str r0, [r2, #0]
                        Memory.Write32((uint)((uint)ctx.R2 + 0u), (uint)ctx.R0);
                        // ldr r0, [r2, #8]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 8u), 1615882448u);
                        // str r0, [r2, #4]
                        Memory.Write32((uint)((uint)ctx.R2 + 4u), (uint)ctx.R0);
                        // ldr r0, [r2, #12]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 12u), 1620076816u);
                        // str r0, [r2, #8]
                        Memory.Write32((uint)((uint)ctx.R2 + 8u), (uint)ctx.R0);
                        // ldr r0, [r2, #16]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 16u), 1624271184u);
                        // str r0, [r2, #12]
                        Memory.Write32((uint)((uint)ctx.R2 + 12u), (uint)ctx.R0);
                        // ldr r0, [r2, #20]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 20u), 1628465552u);
                        // str r0, [r2, #16]
                        Memory.Write32((uint)((uint)ctx.R2 + 16u), (uint)ctx.R0);
                        // ldr r0, [r2, #24]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 24u), 1632659920u);
                        // str r0, [r2, #20]
                        Memory.Write32((uint)((uint)ctx.R2 + 20u), (uint)ctx.R0);
                        // ldr r0, [r2, #28]
                        ctx.R0 = Loads.Word((uint)((uint)ctx.R2 + 28u), 1636845153u);
                        // str r0, [r2, #24]
                        Memory.Write32((uint)((uint)ctx.R2 + 24u), (uint)ctx.R0);
                        // mov r1, r12
                        ctx.R1 = (uint)((uint)ctx.R12);
                        // str r1, [r2, #28]
                        Memory.Write32((uint)((uint)ctx.R2 + 28u), (uint)ctx.R1);
                        // mov r2, r6
                        ctx.R2 = (uint)((uint)ctx.R6);
                        // mov r3, r7
                        ctx.R3 = (uint)((uint)ctx.R7);
                        // movs r1, #4
                        ctx.R1 = (uint)((uint)4);
                        // ldrsh r0, [r4, r1]
                        ctx.R0 = (uint)(Loads.SignedHalfword((uint)((uint)ctx.R4 + (uint)ctx.R1), 3687137923u));
                        // cmp r3, r0
                        { uint _op1 = (uint)((uint)ctx.R3), _op2 = (uint)((uint)ctx.R0), _result = (uint)((uint)_op1 - (uint)_op2); ctx.N = _result >> 31 != 0u; ctx.V = ((_op1 ^ _op2) & (_op1 ^ _result)) >> 31 != 0u; }
                        // blt .L08272AC2
                        if (ctx.N == ctx.V)
                        {
                            // r3 is now the pass number from r7, and the count halfword at r4+4 is
                            // read again each pass rather than kept in a register. The loop stops
                            // once r3 >= count; count 3 gives passes with r2 at start, start+32
                            // and start+64.
                            break;
                        }
                        // Charge for the taken branch back to the next pass.
                        Scheduler.Cycles += 2;
                    }
                }
                // Runs on both paths: copies the words at r4+40, r4+28 and r4+44 into r4+48, r4+52
                // and r4+56, then stores byte 1 at r4+68. The add and movs also set C, V, N and Z
                // as the flag-setting instructions do.
                Scheduler.Cycles += 18;
                // ldr r0, [r4, #40]
                ctx.R0 = Loads.Word((uint)((uint)ctx.R4 + 40u), 1663068640u);
                // str r0, [r4, #48]
                Memory.Write32((uint)((uint)ctx.R4 + 48u), (uint)ctx.R0);
                // ldr r0, [r4, #28]
                ctx.R0 = Loads.Word((uint)((uint)ctx.R4 + 28u), 1667263200u);
                // str r0, [r4, #52]
                Memory.Write32((uint)((uint)ctx.R4 + 52u), (uint)ctx.R0);
                // ldr r0, [r4, #44]
                ctx.R0 = Loads.Word((uint)((uint)ctx.R4 + 44u), 1671437345u);
                // str r0, [r4, #56]
                Memory.Write32((uint)((uint)ctx.R4 + 56u), (uint)ctx.R0);
                // adds r1, r4, #0
                ctx.R1 = (uint)((uint)ctx.R4 + 0u);
                { uint _a = (uint)((uint)ctx.R1), _imm = (uint)68u; ctx.R1 = (uint)(_a + _imm); ctx.C = (uint)ctx.R1 < _a; ctx.V = ((_a ^ ctx.R1) & (_imm ^ ctx.R1)) >> 31 != 0u; }
                // movs r0, #1
                { uint _result = (uint)((uint)1); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                // strb r0, [r1, #0]
                Memory.Write8((uint)((uint)ctx.R1 + 0u), (byte)(uint)((uint)ctx.R0));
                // pop { r4, r5, r6, r7 }
                ctx.R4 = (uint)(Memory.Read32((uint)((uint)ctx.R13 + 0), 3154200320u)); ctx.R5 = (uint)(Memory.Read32((uint)((uint)ctx.R13 + 4), 3154200320u)); ctx.R6 = (uint)(Memory.Read32((uint)((uint)ctx.R13 + 8), 3154200320u)); ctx.R7 = (uint)(Memory.Read32((uint)((uint)ctx.R13 + 12), 3154200320u));
                // Four-word burst discount for the pop of r4–r7.
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 4);
                // Steps past the four restored registers; the saved lr is popped next into r0, not
                // into lr.
                ctx.R13 += 16;
                // pop { r0 }
                ctx.R0 = Memory.Read32((ctx.R13 += 4) - 4, 18176u);
                // bx r0
                {
                    // The target is the popped lr value; bit 0 selects Thumb or ARM timing for the
                    // jump.
                    var _targetAddr = (uint)ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    // Returning to the caller's own address skips straight to return.
                    if ((_targetAddr & ~1u) != _linkReg)
                    {
                        // A different target in the 172 bytes from 50339522 throws JumpError. The
                        // unsigned subtraction makes lower addresses wrap to large values and fail
                        // the test.
                        if ((_targetAddr & ~1u) - 50339522u < 172u) throw Recomp.JumpError("sub_8272A8C", 50339692u, _targetAddr);
                        // Any other target is dispatched through Recomp.IndirectJump before this
                        // method returns.
                        Recomp.IndirectJump(ctx, _targetAddr);
                    }
                    return;
                }
            }

            /// <summary>
            /// Startup: switches to ARM mode 0x12 and loads its stack pointer from the ROM word at
            /// 0x080000F8, then switches to mode 0x1F and loads its stack pointer from 0x080000F4.
            /// It stores 0x08000104 through the pointer at 0x080000FC and calls the routine whose
            /// address is at 0x08000100. Each stack load must follow its own mode switch, because
            /// each of these modes has its own banked r13.
            /// </summary>
            public static void Init(RecompContext ctx)
            {
                // When the called routine returns, the whole sequence repeats from the first mode
                // switch; it ends only when an unwind cannot resume at 0x080000F0.
                while (true)
                {
                    // Cost of the opening instructions before the first mode switch.
                    Scheduler.Cycles += 4 + CPUTiming.ROMFetch(11, 1, 8, 2, 2); // Startup
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R0 = (uint)((uint)18);
                    // Writes mode 0x12 into CPSR; from here, r13 refers to that mode's own stack
                    // pointer.
                    ctx.WriteCPSR((uint)ctx.R0, 9); // msr
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R13 = Loads.Word((uint)134217976u, 3777622016u);
                    ctx.R0 = (uint)((uint)31);
                    ctx.WriteCPSR((uint)ctx.R0, 9); // msr
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Loaded after the switch to mode 0x1F, so it sets that mode's stack pointer
                    // and leaves the one loaded above in place.
                    ctx.R13 = Loads.Word((uint)134217972u, 3801022496u);
                    ctx.R1 = Loads.Word((uint)134217980u, 3850436608u);
                    ctx.R0 = (uint)((uint)134217988u);
                    // Stores the address 0x08000104 through the pointer read from 0x080000FC.
                    Memory.Write32((uint)((uint)ctx.R1 + 0u), (uint)ctx.R0);
                    ctx.R1 = Loads.Word((uint)134217984u, 3778019089u);
                    // lr is 0x080000F0, the same address passed to TryResumeAt below, so a normal
                    // return and a resumed unwind continue at the same point.
                    ctx.R14 = 134217968u;
                    {
                        var _targetAddr = (uint)ctx.R1;
                        Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                        // The callee is resolved at run time through LookupFunc from the word read
                        // at 0x08000100.
                        Recomp.LookupFunc(_targetAddr)(ctx);
                    }
                    // During an unwind, this stops unless execution can resume at the return
                    // address.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134217968u)) return;
                    // Costs of the instructions after the call, up to the branch back to the
                    // start.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 0, 0, 0);
                }
            }

            /// <summary>
            /// Saves SPSR and the values it changes, then picks one bit that is set in both the low
            /// and high halves of the word at 0x04000200. It writes that bit to offset 2 and
            /// narrows the low half at offset 0 to bits 0x2080 minus that bit. It then calls a
            /// table handler in mode 0x1F, and afterwards restores mode, offsets 0 and 8, and SPSR.
            /// </summary>
            public static void IntrMain(RecompContext ctx)
            {
                uint _linkReg = ctx.R14 & ~1u;
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(24, 12); // main
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // r3 ends as 0x04000200, the base for every register access below: offset 0 read
                // as a word, offset 2 and offset 8.
                ctx.R3 = (uint)((uint)67108864);
                ctx.R3 = (uint)((uint)ctx.R3 + 512u);
                ctx.R2 = Loads.Word((uint)((uint)ctx.R3 + 0u), (uint)(Recomp.IsCopyInEWRAM ? -514916352 : -514916352));
                ctx.R1 = Loads.Halfword((uint)((uint)ctx.R3 + 8u), (uint)(Recomp.IsCopyInEWRAM ? -382910449 : -382910449));
                // SPSR is pushed with the saved word, the halfword, r3 and lr; the exit path pops
                // all five in the same order and writes them back.
                ctx.R0 = (uint)((uint)ctx.SPSR);
                ctx.R13 = (uint)(ctx.R13 - 20);
                Memory.Write32((uint)((uint)ctx.R13 + 0), ctx.R0); Memory.Write32((uint)((uint)ctx.R13 + 4), ctx.R1); Memory.Write32((uint)((uint)ctx.R13 + 8), ctx.R2); Memory.Write32((uint)((uint)ctx.R13 + 12), ctx.R3); Memory.Write32((uint)((uint)ctx.R13 + 16), ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 5);
                ctx.R0 = (uint)((uint)1);
                // Sets offset 8 to 1 while the handler runs; the value saved in r1 is written back
                // at exit.
                Memory.Write16((uint)((uint)ctx.R3 + 8u), (ushort)(uint)((uint)ctx.R0));
                // r1 holds the bits set in both halves of the word, so a low half of 0x0005 and a
                // high half of 0x0004 give 0x0004.
                ctx.R1 = (uint)((uint)ctx.R2 & (uint)((uint)ctx.R2 >> 16));
                // r12 is the byte offset into the handler table and grows by 4 for each test that
                // fails.
                ctx.R12 = (uint)((uint)0);
                { uint _result = (uint)((uint)ctx.R1 & (uint)192u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                // Tests run in a fixed order, with masks 0xC0, 0x01, 0x04, 0x20, 0x40 and then
                // 0x2000. The first nonzero result stays in r0 and fixes the table entry, so a
                // match on 0x04 after two misses leaves r12 = 8.
                if (!ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                }
                else
                {
                    // On a miss, this adds the longer fall-through cost and advances to the next
                    // table slot.
                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                    ctx.R12 = (uint)((uint)ctx.R12 + 4u);
                    { uint _result = (uint)((uint)ctx.R1 & (uint)1u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                    if (!ctx.Z)
                    {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                    }
                    else
                    {
                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                        ctx.R12 = (uint)((uint)ctx.R12 + 4u);
                        { uint _result = (uint)((uint)ctx.R1 & (uint)4u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                        if (!ctx.Z)
                        {
                            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                        }
                        else
                        {
                            Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                            ctx.R12 = (uint)((uint)ctx.R12 + 4u);
                            { uint _result = (uint)((uint)ctx.R1 & (uint)32u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                            if (!ctx.Z)
                            {
                                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                            }
                            else
                            {
                                Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                                ctx.R12 = (uint)((uint)ctx.R12 + 4u);
                                { uint _result = (uint)((uint)ctx.R1 & (uint)64u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.R0 = _result; }
                                if (!ctx.Z)
                                {
                                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                                }
                                else
                                {
                                    Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(6, 3);
                                    ctx.R12 = (uint)((uint)ctx.R12 + 4u);
                                    { uint _result = (uint)((uint)ctx.R1 & (uint)8192u); ctx.N = _result >> 31 != 0u; ctx.Z = _result == 0u; ctx.C = false; ctx.R0 = _result; }
                                    // Last test, reached with r12 = 20. If none of the tested bits
                                    // is set, r0 ends as 0 and the later writes use 0.
                                    if (!ctx.Z)
                                    {
                                        // When bit 0x2000 is set, the low byte of r0 (0, since r0
                                        // = 0x2000) is written 380 bytes below r3, at 0x04000084.
                                        Memory.Write8((uint)((uint)ctx.R3 - 380u), (byte)(uint)((uint)ctx.R0));
                                    }
                                    // With Z clear, this loop never exits and keeps charging
                                    // cycles and running events. With Z set, it leaves at once and
                                    // dispatch continues with r12 = 20.
                                    while (true)
                                    {
                                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(2, 1);
                                        if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                                        if (ctx.Z)
                                        {
                                            break;
                                        }
                                        Scheduler.Cycles += CPUTiming.CopiedToRAMFetch(4, 2);
                                    }
                                }
                            }
                        }
                    }
                }
                // Common path for every outcome: r0 (the matched bit, or 0) goes to offset 2.
                // Offset 0 gets the saved low half with that bit removed, masked to 0x2080, so a
                // saved low half of 0x2081 with r0 = 1 gives 0x2080.
                Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(30, 15);
                Memory.Write16((uint)((uint)ctx.R3 + 2u), (ushort)(uint)((uint)ctx.R0));
                ctx.R1 = (uint)((uint)8320);
                ctx.R2 = (uint)((uint)ctx.R2 & (uint)~(int)(uint)((uint)ctx.R0));
                ctx.R1 = (uint)((uint)ctx.R1 & (uint)ctx.R2);
                Memory.Write16((uint)((uint)ctx.R3 + 0u), (ushort)(uint)((uint)ctx.R1));
                // Enters mode 0x1F while keeping the T bit: the mask 0xFFFFFF20 clears the mode
                // bits and bits 6 and 7, so the handler runs with both interrupt masks off.
                ctx.R3 = (uint)((uint)ctx.CPSR);
                ctx.R3 = (uint)((uint)ctx.R3 & (uint)4294967072u);
                ctx.R3 = (uint)((uint)ctx.R3 | (uint)(uint)31u);
                ctx.WriteCPSR((uint)ctx.R3, 9); // msr
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                // The table base is read from offset 56 past 0x080001A0 in the copied code,
                // shifted by Recomp.CopyOffset; r12 then selects the entry.
                ctx.R1 = Loads.Word((uint)(134218144u + Recomp.CopyOffset + 56u), (uint)(Recomp.IsCopyInEWRAM ? -443482112 : -443482112));
                ctx.R1 = (uint)((uint)ctx.R1 + (uint)ctx.R12);
                ctx.R0 = Loads.Word((uint)((uint)ctx.R1 + 0u), (uint)(Recomp.IsCopyInEWRAM ? -493887488 : -493887488));
                // lr is pushed on the mode 0x1F stack so that lr is free for the call; it is the
                // first value popped afterwards.
                ctx.R13 = (uint)(ctx.R13 - 4);
                Memory.Write32((uint)((uint)ctx.R13 + 0), ctx.R14);
                // lr is the post-call address, which is also the point TryResumeAt is asked for
                // during an unwind.
                ctx.R14 = 134218160u + Recomp.CopyOffset; // Branch
                {
                    var _targetAddr = (uint)ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    // The handler is resolved at run time from the table word.
                    Recomp.LookupFunc(_targetAddr)(ctx);
                }
                // During an unwind, this returns unless execution can resume right after the call.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134218160u + Recomp.CopyOffset)) return;
                // The exit sequence sits in a loop, so a successful resume after the indirect jump
                // below runs it again.
                do
                {
                    Scheduler.Cycles += 2 + CPUTiming.CopiedToRAMFetch(20, 10);
                    // Pops the lr saved before the call from the mode 0x1F stack.
                    ctx.R14 = Memory.Read32((uint)((uint)ctx.R13 + 0), (uint)(Recomp.IsCopyInEWRAM ? -473747233 : -473747233));
                    ctx.R13 = (uint)ctx.R13 + 4;
                    ctx.R3 = (uint)((uint)ctx.CPSR);
                    ctx.R3 = (uint)((uint)ctx.R3 & (uint)4294967072u);
                    // Mode 0x92 is mode 0x12 with bit 7 set, and it takes effect before the pops
                    // of the five entry values.
                    ctx.R3 = (uint)((uint)ctx.R3 | (uint)(uint)146u);
                    ctx.WriteCPSR((uint)ctx.R3, 9); // msr
                    if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                    // Pops the five values pushed at entry, in order: SPSR, saved halfword, saved
                    // word, 0x04000200 and lr.
                    ctx.R0 = Memory.Read32((uint)((uint)ctx.R13 + 0), (uint)(Recomp.IsCopyInEWRAM ? -507309896 : -507309896));
                    ctx.R1 = Memory.Read32((uint)((uint)ctx.R13 + 4), (uint)(Recomp.IsCopyInEWRAM ? -507309896 : -507309896));
                    ctx.R2 = Memory.Read32((uint)((uint)ctx.R13 + 8), (uint)(Recomp.IsCopyInEWRAM ? -507309896 : -507309896));
                    ctx.R3 = Memory.Read32((uint)((uint)ctx.R13 + 12), (uint)(Recomp.IsCopyInEWRAM ? -507309896 : -507309896));
                    ctx.R14 = Memory.Read32((uint)((uint)ctx.R13 + 16), (uint)(Recomp.IsCopyInEWRAM ? -507309896 : -507309896));
                    Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 5);
                    ctx.R13 += 20;
                    // Puts back the original low half at offset 0 and the original halfword at
                    // offset 8, undoing the writes made before the handler.
                    Memory.Write16((uint)((uint)ctx.R3 + 0u), (ushort)(uint)((uint)ctx.R2));
                    Memory.Write16((uint)((uint)ctx.R3 + 8u), (ushort)(uint)((uint)ctx.R1));
                    // SPSR is restored last, after the register writes.
                    ctx.WriteSPSR((uint)ctx.R0, 9); // msr
                    var _targetAddr = (uint)ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    // A normal return to the caller ends the loop.
                    if ((_targetAddr & ~1u) == _linkReg)
                    {
                        break;
                    }
                    // Another target within the 210 bytes from 134217990 plus CopyOffset throws
                    // JumpError; other targets go to IndirectJump.
                    if ((_targetAddr & ~1u) - Recomp.CopyOffset - 134217990u < 210u) throw Recomp.JumpError("IntrMain", 134218196u, _targetAddr);
                    Recomp.IndirectJump(ctx, _targetAddr);
                } while (Recomp.IsUnwinding && Recomp.TryResumeAt(134218160u + Recomp.CopyOffset));
            }

            /// <summary>
            /// Returns the current stack pointer in r0 and changes no other register.
            /// </summary>
            public static void sub_80001DC(RecompContext ctx)
            {
                uint _linkReg = ctx.R14 & ~1u;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = (uint)ctx.R13;
                // bx lr
                {
                    var _targetAddr = (uint)ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    if ((_targetAddr & ~1u) != _linkReg)
                    {
                        // Targets in the two bytes from 0x080001DE throw JumpError.
                        if ((_targetAddr & ~1u) - 134218206u < 2u) throw Recomp.JumpError("sub_80001DC", 134218206u, _targetAddr);
                        Recomp.IndirectJump(ctx, _targetAddr);
                    }
                    return;
                }
            }

            /// <summary>
            /// Returns the constant 50348032 in r0.
            /// </summary>
            public static void sub_80001E0(RecompContext ctx)
            {
                uint _linkReg = ctx.R14 & ~1u;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 0, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R0 = (uint)((uint)50348032);
                // bx lr
                {
                    var _targetAddr = (uint)ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    if ((_targetAddr & ~1u) != _linkReg)
                    {
                        if ((_targetAddr & ~1u) - 134218210u < 6u) throw Recomp.JumpError("sub_80001E0", 134218210u, _targetAddr);
                        Recomp.IndirectJump(ctx, _targetAddr);
                    }
                    return;
                }
            }

            /// <summary>
            /// With the byte at 0x04000208 set to 0, this swaps the two 16-byte halves of the
            /// 32-byte block at 33742072+64. It also reads and clears the word at 33742072+4,
            /// returning its old value in r0, and sets the byte back to 1 at the end. The byte is
            /// offset 8 of the base IntrMain uses, the location it saves and restores.
            /// </summary>
            public static void sub_80001E8(RecompContext ctx)
            {
                uint _linkReg = ctx.R14 & ~1u;
                // Cost of the push; r4–r11 are saved because the swap holds eight words in
                // registers at once.
                Scheduler.Cycles += 4 + CPUTiming.CopiedToRAMFetch(32, 16); // push { r4, r5, r6, r7, r8, r9, r10, r11 }
                if (Scheduler.Cycles >= Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                ctx.R13 = (uint)(ctx.R13 - 32);
                Memory.Write32((uint)((uint)ctx.R13 + 0), ctx.R4); Memory.Write32((uint)((uint)ctx.R13 + 4), ctx.R5); Memory.Write32((uint)((uint)ctx.R13 + 8), ctx.R6); Memory.Write32((uint)((uint)ctx.R13 + 12), ctx.R7); Memory.Write32((uint)((uint)ctx.R13 + 16), ctx.R8); Memory.Write32((uint)((uint)ctx.R13 + 20), ctx.R9); Memory.Write32((uint)((uint)ctx.R13 + 24), ctx.R10); Memory.Write32((uint)((uint)ctx.R13 + 28), ctx.R11);
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 8);
                ctx.R12 = (uint)((uint)67108864);
                ctx.R11 = (uint)((uint)33742072);
                ctx.R10 = (uint)((uint)ctx.R11 + 64u);
                ctx.R9 = (uint)((uint)1);
                ctx.R8 = (uint)((uint)0);
                // The 0 written here and the 1 written after the updates bracket both the swap and
                // the read-and-clear.
                Memory.Write8((uint)((uint)ctx.R12 + 520u), (byte)(uint)((uint)ctx.R8));
                // Loads all eight words before any store, so the stores can overwrite them in
                // place: words 4–7 go to offsets 0–12, and words 0–3 go to offsets 16–28.
                ctx.R0 = Memory.Read32((uint)((uint)ctx.R10 + 0u), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R1 = Memory.Read32((uint)((uint)ctx.R10 + 4), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R2 = Memory.Read32((uint)((uint)ctx.R10 + 8), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R3 = Memory.Read32((uint)((uint)ctx.R10 + 12), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R4 = Memory.Read32((uint)((uint)ctx.R10 + 16), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R5 = Memory.Read32((uint)((uint)ctx.R10 + 20), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R6 = Memory.Read32((uint)((uint)ctx.R10 + 24), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                ctx.R7 = Memory.Read32((uint)((uint)ctx.R10 + 28), (uint)(Recomp.IsCopyInEWRAM ? -391512049 : -391512049));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R10, 8);
                Memory.Write32((uint)((uint)ctx.R10 + 0u), (uint)((uint)ctx.R4));
                Memory.Write32((uint)((uint)ctx.R10 + 4u), (uint)((uint)ctx.R5));
                Memory.Write32((uint)((uint)ctx.R10 + 8u), (uint)((uint)ctx.R6));
                Memory.Write32((uint)((uint)ctx.R10 + 12u), (uint)((uint)ctx.R7));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R10, 4);
                ctx.R10 = (uint)ctx.R10 + 16;
                Memory.Write32((uint)((uint)ctx.R10 + 0u), (uint)((uint)ctx.R0));
                Memory.Write32((uint)((uint)ctx.R10 + 4u), (uint)((uint)ctx.R1));
                Memory.Write32((uint)((uint)ctx.R10 + 8u), (uint)((uint)ctx.R2));
                Memory.Write32((uint)((uint)ctx.R10 + 12u), (uint)((uint)ctx.R3));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R10, 4);
                // r10 ends 32 bytes past the block and is not used again.
                ctx.R10 = (uint)ctx.R10 + 16;
                // The old value is returned in r0, and r8 (0) replaces it in memory.
                ctx.R0 = Loads.Word((uint)((uint)ctx.R11 + 4u), (uint)(Recomp.IsCopyInEWRAM ? -439578104 : -439578104));
                Memory.Write32((uint)((uint)ctx.R11 + 4u), (uint)((uint)ctx.R8));
                Memory.Write8((uint)((uint)ctx.R12 + 520u), (byte)(uint)((uint)ctx.R9));
                // Restores r4–r11 from the stack, undoing the push.
                ctx.R4 = Memory.Read32((uint)((uint)ctx.R13 + 0), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R5 = Memory.Read32((uint)((uint)ctx.R13 + 4), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R6 = Memory.Read32((uint)((uint)ctx.R13 + 8), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R7 = Memory.Read32((uint)((uint)ctx.R13 + 12), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R8 = Memory.Read32((uint)((uint)ctx.R13 + 16), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R9 = Memory.Read32((uint)((uint)ctx.R13 + 20), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R10 = Memory.Read32((uint)((uint)ctx.R13 + 24), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                ctx.R11 = Memory.Read32((uint)((uint)ctx.R13 + 28), (uint)(Recomp.IsCopyInEWRAM ? 33742072 : 33742072));
                Scheduler.Cycles -= CPUTiming.SequentialSaving((uint)ctx.R13, 8);
                ctx.R13 += 32;
                // bx lr
                {
                    var _targetAddr = (uint)ctx.R14;
                    Scheduler.Cycles += CPUTiming.JumpCycles(_targetAddr, (_targetAddr & 1u) != 0u);
                    if ((_targetAddr & ~1u) != _linkReg)
                    {
                        // Targets in the 62 bytes from 0x080001EA plus CopyOffset throw JumpError.
                        if ((_targetAddr & ~1u) - Recomp.CopyOffset - 134218218u < 62u) throw Recomp.JumpError("sub_80001E8", 134218272u, _targetAddr);
                        Recomp.IndirectJump(ctx, _targetAddr);
                    }
                    return;
                }
            }
        }
    }
}
