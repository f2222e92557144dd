/*
 * Two routines run Thumb machine code as C# operations on the ctx register set and emulated
 * memory, charging the cycle cost of each step to Scheduler. CreateRescuePasswordMenu keeps a
 * 532-byte block whose pointer sits in the word at 0x0203B370, allocating it only when that word
 * is zero. It fills part of the block from a ROM table and picks a setup path from its argument.
 * CleanRescuePasswordMenu undoes this: when the pointer is set, it calls the teardown routines,
 * frees the block and zeroes the pointer word. The two are meant to be paired, so that the next
 * create allocates a fresh block.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes its argument in R0 and keeps it in R6 for the whole body. R4–R10 are saved on the
        /// emulated stack and restored before the indirect return, so callers see them unchanged.
        /// After every bl, if the callee leaves Recomp unwinding and TryResumeAt rejects the
        /// address just past that call, the routine returns at once with the stack still pushed.
        /// </summary>
        public static void CreateRescuePasswordMenu(RecompContext ctx) {
            // Entry R14 with the Thumb bit cleared; at exit the popped return address is compared
            // with it to tell a plain return from a jump somewhere else.
            var saved_ret_addr = ctx.R14 & 0xFFFFFFFEu;
            // Cycles are charged before any work, and pending scheduler events are serviced as
            // soon as the budget reaches NextEvent; the loops below repeat this check on each
            // pass.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 3, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
            }
            // push {r4-r7, r14}
            {
                // Stores R4–R7 and R14 as five words below SP, lowest register at the lowest
                // address, then moves SP down by 20. The pops at the end read them back in the
                // same layout.
                uint _psrc = ctx.R13;
                uint _paddr = _psrc - 20u;
                Memory.Write32(_paddr, ctx.R4);
                Memory.Write32(_paddr + 4, ctx.R5);
                Memory.Write32(_paddr + 8, ctx.R6);
                Memory.Write32(_paddr + 12, ctx.R7);
                Memory.Write32(_paddr + 16, ctx.R14);
                // Five consecutive word writes cost less than five separate ones, so the saving is
                // refunded from the cycle count.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_paddr, 5);
                ctx.R13 = _psrc - 20u;
            }
            /* mov r7, r10 */ ctx.R7 = ctx.R10;
            /* mov r6, r9 */ ctx.R6 = ctx.R9;
            /* mov r5, r8 */ ctx.R5 = ctx.R8;
            // push {r5-r7}
            {
                // R8–R10 were first copied into R5–R7, because this push form can store only low
                // registers; the end of the routine reverses this through R3–R5.
                uint _psrc = ctx.R13;
                uint _paddr = _psrc - 12u;
                Memory.Write32(_paddr, ctx.R5);
                Memory.Write32(_paddr + 4, ctx.R6);
                Memory.Write32(_paddr + 8, ctx.R7);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_paddr, 3);
                ctx.R13 = _psrc - 12u;
            }
            /* mov r6, r0 */ ctx.R6 = ctx.R0;
            /* ldr r5, =0x0203B370 */ ctx.R5 = 0x203B370u;
            /* ldr r0, [r5] */ ctx.R0 = Loads.Word(ctx.R5, 3507147018u);
            // A nonzero pointer means the block from an earlier call is still live, so allocation
            // and zeroing are skipped and its contents are reused.
            ctx.Z = ctx.R0 == 0;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // First-time path: R4 = 133 << 2 = 532, the size passed to MemoryAlloc together
                // with 8 in R1.
                Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
                /* mov r4, #133 */ ctx.R4 = 133u;
                /* lsl r4, r4, #2 */ ctx.R4 = ctx.R4 << 2;
                {
                    // Adding zero only copies R4 into R0; the C and V flags it sets are not read
                    // before they are overwritten.
                    uint _src0 = ctx.R4;
                    uint _src1 = 0u;
                    uint _res = _src0 + _src1;
                    ctx.C = _res < _src0;
                    ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                    ctx.R0 = _res;
                }
                /* mov r1, #8 */ {
                    uint _res = 8u;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.R1 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* bl MemoryAlloc */ ctx.R14 = 134449441u; Funcs.MemoryAlloc(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449440u)) return;
                // The pointer returned in R0 is saved to 0x0203B370 before MemoryFill8 runs, so
                // the slot is set even if later steps unwind.
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
                /* str r0, [r5] */ Memory.Write32(ctx.R5, ctx.R0);
                /* mov r1, #0 */ ctx.R1 = 0u;
                {
                    // MemoryFill8 receives the new pointer in R0, 0 in R1 and R2 = 532, the full
                    // allocation size.
                    uint _src0 = ctx.R4;
                    uint _src1 = 0u;
                    uint _res = _src0 + _src1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _res < _src0;
                    ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                    ctx.R2 = _res;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* bl MemoryFill8 */ ctx.R14 = 134449451u; Funcs.MemoryFill8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449450u)) return;
            }
            // R8 = argument − 27 picks the later table entry. R12 holds the pointer slot address,
            // R9 = 0xa4 << 1 = 328 is the destination offset in the block, and R10 = 0x080E71E4 is
            // the ROM source. R3 is the running offset and R2 = 3 the loop counter.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(11, 1, 1, 0, 1);
            /* mov r0, #27 */ ctx.R0 = 27u;
            /* neg r0, r0 */ ctx.R0 = 0u - ctx.R0;
            ctx.R0 = ctx.R0 + ctx.R6;
            /* mov r8, r0 */ ctx.R8 = ctx.R0;
            /* mov r12, r5 */ ctx.R12 = ctx.R5;
            /* mov r1, #0xa4 */ ctx.R1 = 0xa4;
            /* lsl r1, r1, #1 */ ctx.R1 = ctx.R1 << 1;
            /* mov r9, r1 */ ctx.R9 = ctx.R1;
            /* ldr r4, =0x080E71E4 */ ctx.R4 = 0x80E71E4u;
            /* mov r10, r4 */ ctx.R10 = ctx.R4;
            /* mov r3, #0 */ ctx.R3 = 0u;
            /* mov r2, #3 */ ctx.R2 = 3u;
            // The loop runs four times, not three: R2 goes 3→2→1→0→−1, and it exits only when the
            // counter turns negative. With R3 at 0, 24, 48 and 72, it copies 96 bytes from
            // 0x080E71E4 into block offsets 328–423, which stays inside the 532 bytes.
            while (true)
            {
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
                }
                /* mov r5, r12 */ ctx.R5 = ctx.R12;
                /* ldr r1, [r5] */ ctx.R1 = Loads.Word(ctx.R5, 1145652297u);
                // The block pointer is reloaded through R12 on every pass, and the destination is
                // block + R3 + 328.
                ctx.R1 = ctx.R1 + ctx.R3;
                ctx.R1 = ctx.R1 + ctx.R9;
                /* mov r0, r10 */ ctx.R0 = ctx.R10;
                {
                    // Each pass starts its source at R10, which is never advanced, so all four
                    // passes copy the same 24 bytes at 0x080E71E4 and only the destination moves.
                    uint psrc = ctx.R0;
                    uint paddr = psrc;
                    ctx.R4 = Memory.Read32(paddr, 3367028912u);
                    ctx.R5 = Memory.Read32(paddr + 4u, 3367028912u);
                    ctx.R7 = Memory.Read32(paddr + 8u, 3367028912u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(paddr, 3);
                    ctx.R0 = psrc + 12u;
                }
                {
                    // Writes the 12 bytes just loaded to the destination and leaves R1 12 bytes
                    // further on, ready for the second half of the 24-byte record.
                    uint pdst = ctx.R1;
                    uint paddr = pdst;
                    Memory.Write32(paddr, ctx.R4);
                    Memory.Write32(paddr + 4u, ctx.R5);
                    Memory.Write32(paddr + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(paddr, 3);
                    ctx.R1 = pdst + 12u;
                }
                {
                    uint psrc = ctx.R0;
                    uint paddr = psrc;
                    ctx.R4 = Memory.Read32(paddr, 857223960u);
                    ctx.R5 = Memory.Read32(paddr + 4u, 857223960u);
                    ctx.R7 = Memory.Read32(paddr + 8u, 857223960u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(paddr, 3);
                    ctx.R0 = psrc + 12u;
                }
                {
                    uint pdst = ctx.R1;
                    uint paddr = pdst;
                    Memory.Write32(paddr, ctx.R4);
                    Memory.Write32(paddr + 4u, ctx.R5);
                    Memory.Write32(paddr + 8u, ctx.R7);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(paddr, 3);
                    ctx.R1 = pdst + 12u;
                }
                // Moves the destination offset on by one 24-byte record and counts down the
                // remaining passes.
                ctx.R3 = ctx.R3 + 24u;
                ctx.R2 = ctx.R2 - 1u;
                {
                    // Compares the counter with zero; N != V below means signed R2 < 0. With a
                    // zero right operand V is always clear, so this is a sign test.
                    uint _src0 = ctx.R2;
                    uint _src1 = 0u;
                    uint _res = _src0 - _src1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _src0 >= _src1;
                    ctx.V = ((int)((_src0 ^ _src1) & (_src0 ^ _res)) < 0);
                }
                if (ctx.N != ctx.V)
                {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            // Charged once after the loop, for the branch that falls out of it.
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ResetUnusedInputStruct */ ctx.R14 = 134449505u; Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449504u)) return;
            // ShowWindows receives block + 328, the start of the records just copied, with 1 in
            // both R1 and R2.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(7, 1, 1, 1, 1);
            /* ldr r4, =0x0203B370 */ ctx.R4 = 0x203B370u;
            /* ldr r0, [r4] */ ctx.R0 = Loads.Word(ctx.R4, 8323199u);
            /* mov r7, #0xa4 */ ctx.R7 = 0xa4;
            /* lsl r7, r7, #1 */ ctx.R7 = ctx.R7 << 1;
            {
                uint _src0 = ctx.R0;
                uint _src1 = ctx.R7;
                uint _res = _src0 + _src1;
                ctx.C = _res < _src0;
                ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                ctx.R0 = _res;
            }
            /* mov r1, #1 */ ctx.R1 = 1u;
            /* mov r2, #1 */ {
                uint _res = 1u;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.R2 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ShowWindows */ ctx.R14 = 134449523u; Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449522u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            /* ldr r2, =0x0203B368 */ ctx.R2 = 0x203B368u;
            /* ldrb r0, [r2] */ ctx.R0 = Memory.Read8(ctx.R2, 3506819333u);
            // When the byte at 0x0203B368 is nonzero, the buffer clear below always runs.
            ctx.Z = ctx.R0 == 0;
            bool skip_clear = false;
            if (!ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 1, 1, 1, 1);
                /* ldr r0, =0x0203B36C */ ctx.R0 = 0x203B36Cu;
                /* ldr r1, [r0] */ ctx.R1 = Loads.Word(ctx.R0, 470096901u);
                /* mov r7, r4 */ ctx.R7 = ctx.R4;
                /* mov r5, r0 */ ctx.R5 = ctx.R0;
                // When that byte is zero, the word at 0x0203B36C is compared with the argument; if
                // they are equal, the clear is skipped. R7 and R5 are set on this path as well
                // because the code after the clear reads them.
                ctx.Z = ctx.R1 - ctx.R6 == 0u;
                if (ctx.Z)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    skip_clear = true;
                }
            }
            // Clear path: R3 keeps 0x0203B368 so that byte can be zeroed afterwards, and R0 starts
            // at 0x0202EC50 + 53, the last byte to clear.
            if (!skip_clear)
            {
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 1, 1, 1);
                /* mov r7, r4 */ ctx.R7 = ctx.R4;
                /* mov r3, r2 */ ctx.R3 = ctx.R2;
                /* ldr r5, =0x0203B36C */ ctx.R5 = 0x203B36Cu;
                /* ldr r1, =0x0202EC50 */ ctx.R1 = 0x202EC50u;
                /* mov r2, #0 */ ctx.R2 = 0u;
                /* mov r0, r1 */ ctx.R0 = ctx.R1;
                /* add r0, #53 */ ctx.R0 = ctx.R0 + 53u;
                // Writes zero downward from offset 53 to offset 0 and stops once R0 falls below
                // 0x0202EC50, so 54 bytes are cleared; the signed compare suits these addresses,
                // which are far from the sign boundary.
                while (true)
                {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                    }
                    /* strb r2, [r0] */ Memory.Write8(ctx.R0, (byte)ctx.R2);
                    /* sub r0, #1 */ ctx.R0 = ctx.R0 - 1u;
                    {
                        uint _r0 = ctx.R0;
                        uint _r1 = ctx.R1;
                        uint _res = _r0 - _r1;
                        ctx.N = (int)_res < 0;
                        ctx.V = ((int)((_r0 ^ _r1) & (_r0 ^ _res)) < 0);
                    }
                    if (ctx.N != ctx.V)
                    {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // Zeroing the flag byte means a later call with the same argument can take the
                // skip path.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* mov r0, #0 */ ctx.R0 = 0u;
                /* strb r0, [r3] */ Memory.Write8(ctx.R3, (byte)ctx.R0);
            }
            // Stores the argument both at offset 0 of the block and at 0x0203B36C; the second copy
            // is what the next call compares against.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 2, 1);
            /* ldr r0, [r7] */ ctx.R0 = Loads.Word(ctx.R7, 1613652014u);
            /* str r6, [r0] */ Memory.Write32(ctx.R0, ctx.R6);
            /* str r6, [r5] */ Memory.Write32(ctx.R5, ctx.R6);
            /* mov r0, r8 */ ctx.R0 = ctx.R8;
            /* cmp r0, #7 */ {
                // The unsigned compare with 7 sends any argument below 27 (which wraps to a huge
                // value) or above 34 past the table dispatch.
                uint _src0 = ctx.R0;
                uint _src1 = 7u;
                uint _res = _src0 - _src1;
                ctx.Z = _res == 0u;
                ctx.C = _src0 >= _src1;
            }
            if (ctx.C && !ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Indexes the word table at 0x080389D0: for example, an argument of 29 gives R8 =
                // 2, reading the entry at 0x080389D8. The loaded word is then matched as a code
                // address.
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 2, 0, 2);
                /* lsl r0, r0, #2 */ ctx.R0 = ctx.R0 << 2;
                /* ldr r1, =0x080389D0 */ ctx.R1 = 0x80389D0u;
                {
                    uint _src0 = ctx.R0;
                    uint _src1 = ctx.R1;
                    uint _res = _src0 + _src1;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.C = _res < _src0;
                    ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                    ctx.R0 = _res;
                }
                /* ldr r0, [r0] */ ctx.R0 = Loads.Word(ctx.R0, 0u);
                uint _target = ctx.R0;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Only four target addresses are handled, and the Thumb bit is masked off before
                // the match; any other table word throws SwitchError.
                switch (_target & 0xFFFFFFFEu) {
                    // Calls sub_8035D74, then passes its R0 result with R1 = 0 to sub_8031D70.
                    case 0x080389F0u:
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl sub_8035D74 */ ctx.R14 = 134449653u; Funcs.sub_8035D74(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449652u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* mov r1, #0 */ {
                            uint _res = 0u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R1 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl sub_8031D70 */ ctx.R14 = 134449659u; Funcs.sub_8031D70(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449658u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Calls NamingScreen_Init with R0 = 4 and R1 = 0x0202EC50, the start of the
                    // 54-byte area the clear path zeroes.
                    case 0x080389FCu:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        /* ldr r1, =0x0202EC50 */ ctx.R1 = 0x202EC50u;
                        /* mov r0, #4 */ {
                            uint _res = 4u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl NamingScreen_Init */ ctx.R14 = 134449669u; Funcs.NamingScreen_Init(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449668u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Calls GetMailatIndex(31), keeps the returned address in R4, and hands it to
                    // MemoryFill8 with 0 and 48.
                    case 0x08038A0Cu:
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        /* mov r0, #31 */ {
                            uint _res = 31u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl GetMailatIndex */ ctx.R14 = 134449683u; Funcs.GetMailatIndex(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449682u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                        {
                            uint _src0 = ctx.R0;
                            uint _src1 = 0u;
                            uint _res = _src0 + _src1;
                            ctx.C = _res < _src0;
                            ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                            ctx.R4 = _res;
                        }
                        /* mov r1, #0 */ ctx.R1 = 0u;
                        /* mov r2, #48 */ {
                            uint _res = 48u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R2 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl MemoryFill8 */ ctx.R14 = 134449693u; Funcs.MemoryFill8(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449692u)) return;
                        // Then writes byte 2 at the returned address and byte 0 at 34 bytes past
                        // it, and finally calls sub_8031D70 with R0 = 31 and R1 = 0.
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                        /* mov r1, #0 */ ctx.R1 = 0u;
                        /* mov r0, #2 */ ctx.R0 = 2u;
                        /* strb r0, [r4] */ Memory.Write8(ctx.R4, (byte)ctx.R0);
                        /* add r4, #34 */ {
                            uint _src0 = ctx.R4;
                            uint _src1 = 34u;
                            uint _res = _src0 + _src1;
                            ctx.C = _res < _src0;
                            ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                            ctx.R4 = _res;
                        }
                        /* strb r1, [r4] */ Memory.Write8(ctx.R4, (byte)ctx.R1);
                        /* mov r0, #31 */ {
                            uint _res = 31u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl sub_8031D70 */ ctx.R14 = 134449709u; Funcs.sub_8031D70(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449708u)) return;
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        break;
                    // Same call as the 0x080389FC case, with only its trailing fetch charges left
                    // out.
                    case 0x08038A2Eu:
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                        /* ldr r1, =0x0202EC50 */ ctx.R1 = 0x202EC50u;
                        /* mov r0, #4 */ {
                            uint _res = 4u;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0u;
                            ctx.R0 = _res;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        /* bl NamingScreen_Init */ ctx.R14 = 134449719u; Funcs.NamingScreen_Init(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449718u)) return;
                        break;
                    // An unlisted target aborts the run instead of jumping to an address with no
                    // handler.
                    default: throw Recomp.SwitchError("CreateRescuePasswordMenu", 134449588u, _target);
                }
            }
            // Every path, whether or not it went through the table, passes the argument to
            // ConvertMenutoRescuePasswordState.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            /* add r0, r6, #0 */ {
                uint _src0 = ctx.R6;
                uint _src1 = 0u;
                uint _res = _src0 + _src1;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.C = _res < _src0;
                ctx.V = ((int)((_src0 ^ _res) & (_src1 ^ _res)) < 0);
                ctx.R0 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ConvertMenutoRescuePasswordState */ ctx.R14 = 134449725u; Funcs.ConvertMenutoRescuePasswordState(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449724u)) return;
            // The pointer is reloaded from 0x0203B370 rather than kept in a register, and the
            // returned value is stored at offset 4 of the block.
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            /* ldr r1, =0x0203B370 */ ctx.R1 = 0x203B370u;
            /* ldr r1, [r1] */ ctx.R1 = Loads.Word(ctx.R1, 4026593280u);
            /* str r0, [r1, #4] */ Memory.Write32(ctx.R1 + 4u, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl sub_8039174 */ ctx.R14 = 134449735u; Funcs.sub_8039174(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449734u)) return;
            // Pops the three words pushed from R8–R10 into R3–R5 and copies them back to the high
            // registers, matching the order of the second push.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 0, 2, 1, 2);
            /* pop {r3-r5} */ {
                uint _psrc = ctx.R13;
                uint _paddr = _psrc;
                ctx.R3 = Memory.Read32(_paddr, 1184974497u);
                ctx.R4 = Memory.Read32(_paddr + 4, 1184974497u);
                ctx.R5 = Memory.Read32(_paddr + 8, 1184974497u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_paddr, 3);
                ctx.R13 = _psrc + 12u;
            }
            /* mov r8, r3 */ ctx.R8 = ctx.R3;
            /* mov r9, r4 */ ctx.R9 = ctx.R4;
            /* mov r10, r5 */ ctx.R10 = ctx.R5;
            // pop {r4-r7}
            {
                // Restores R4–R7 from the first push; R14's slot, the last word of that push, is
                // still on the stack.
                uint _psrc = ctx.R13;
                uint _paddr = _psrc;
                ctx.R4 = Memory.Read32(_paddr, 1191200512u);
                ctx.R5 = Memory.Read32(_paddr + 4, 1191200512u);
                ctx.R6 = Memory.Read32(_paddr + 8, 1191200512u);
                ctx.R7 = Memory.Read32(_paddr + 12, 1191200512u);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_paddr, 4);
                ctx.R13 = _psrc + 16u;
            }
            // pop {r0}
            {
                // The saved R14 is popped into R0 to serve as the jump target, so R0 no longer
                // holds the value returned by ConvertMenutoRescuePasswordState.
                uint _psrc = ctx.R13;
                ctx.R0 = Memory.Read32(_psrc, 3964726352u);
                ctx.R13 = _psrc + 4u;
            }
            uint _jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump, (_jump & 1u) != 0u);
            // The usual case: the target matches the entry return address, so the C# call simply
            // returns to its caller.
            if ((_jump & 0xFFFFFFFEu) == saved_ret_addr) return;
            // A target inside 0x08038902–0x08038A5B, the span holding this routine's own
            // call-return addresses such as 0x08038920, cannot be entered from here, so JumpError
            // is thrown; any other target goes to IndirectJump.
            if ((_jump & 0xFFFFFFFEu) - 0x08038902u < 346u) throw Recomp.JumpError("CreateRescuePasswordMenu", 134449746u, _jump);
            Recomp.IndirectJump(ctx, _jump);
            return;
        }
        /// <summary>
        /// Saves R4 and R14, calls ResetUnusedInputStruct and then ShowWindows with R0 = 0, R1 = 1
        /// and R2 = 1. Teardown happens only when the pointer word at 0x0203B370 is nonzero, so
        /// calling this again with no live block does only the first two calls.
        /// </summary>
        public static void CleanRescuePasswordMenu(RecompContext ctx) {
            // Kept for the same exit check as in CreateRescuePasswordMenu.
            var saved_ret_addr = ctx.R14 & 0xFFFFFFFEu;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
            Recomp.HandleEvents(ctx);
            }
            // push {r4, r14}
            {
                uint _psrc = ctx.R13;
                uint _paddr = _psrc - 8u;
                Memory.Write32(_paddr, ctx.R4);
                Memory.Write32(_paddr + 4, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(_paddr, 2);
                ctx.R13 = _psrc - 8u;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ResetUnusedInputStruct */ ctx.R14 = 134449763u; Funcs.ResetUnusedInputStruct(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449762u)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
            /* mov r0, #0 */ ctx.R0 = 0u;
            /* mov r1, #1 */ ctx.R1 = 1u;
            /* mov r2, #1 */ {
                uint _res = 1u;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.R2 = _res;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            /* bl ShowWindows */ ctx.R14 = 134449773u; Funcs.ShowWindows(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449772u)) return;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            /* ldr r4, =0x0203B370 */ ctx.R4 = 0x203B370u;
            /* ldr r0, [r4] */ ctx.R0 = Loads.Word(ctx.R4, 3490238472u);
            {
                uint _r0 = ctx.R0;
                uint _r1 = 0u;
                uint _res = _r0 - _r1;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0u;
                ctx.C = _r0 >= _r1;
                ctx.V = ((int)((_r0 ^ _r1) & (_r0 ^ _res)) < 0);
            }
            // A zero pointer means no block is live, so teardown is skipped.
            if (ctx.Z)
            {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else
            {
                // Calls NamingScreen_Free and then sub_8031E10, both with no explicit arguments
                // set here, before the block is released.
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* bl NamingScreen_Free */ ctx.R14 = 134449785u; Funcs.NamingScreen_Free(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449784u)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* bl sub_8031E10 */ ctx.R14 = 134449789u; Funcs.sub_8031E10(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449788u)) return;
                // The pointer is reloaded from 0x0203B370 because the calls above may have changed
                // R0; it is then passed to MemoryFree.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 2, 0, 1);
                /* ldr r0, [r4] */ ctx.R0 = Loads.Word(ctx.R4, 4239785141u);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* bl MemoryFree */ ctx.R14 = 134449795u; Funcs.MemoryFree(ctx); if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134449794u)) return;
                // Zeroing the slot makes the next CreateRescuePasswordMenu allocate again, and
                // makes a repeat clean skip the free.
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                /* mov r0, #0 */ {
                    uint _res = 0u;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0u;
                    ctx.R0 = _res;
                }
                /* str r0, [r4] */ Memory.Write32(ctx.R4, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            // pop {r4}
            {
                uint _psrc = ctx.R13;
                ctx.R4 = Memory.Read32(_psrc, 1191200512u);
                ctx.R13 = _psrc + 4u;
            }
            // pop {r0}
            {
                uint _psrc = ctx.R13;
                ctx.R0 = Memory.Read32(_psrc, 3010507632u);
                ctx.R13 = _psrc + 4u;
            }
            // As in CreateRescuePasswordMenu, the saved R14 comes back through R0. A target inside
            // 0x08038A5E–0x08038A8F, the range holding this routine's call-return addresses,
            // throws JumpError; anything else that is not the entry return address goes to
            // IndirectJump.
            uint _jump = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(_jump, (_jump & 1u) != 0u);
            if ((_jump & 0xFFFFFFFEu) == saved_ret_addr) return;
            if ((_jump & 0xFFFFFFFEu) - 0x08038A5Eu < 50u) throw Recomp.JumpError("CleanRescuePasswordMenu", 134449802u, _jump);
            Recomp.IndirectJump(ctx, _jump);
            return;
        }
    }
}
