/*
 * Three routines run Thumb instruction sequences against a shared RecompContext of registers and
 * flags. They read and write emulated memory and add the cost of each step to Scheduler.Cycles,
 * calling Recomp.HandleEvents whenever that count reaches Scheduler.NextEvent. sub_805744C checks
 * fields of a record at R1 and a byte table reached through the word at R0+0x70, and returns 0 or
 * 1 in R0, sometimes after calling MoveIgnoresTaunted. SortTargets rewrites a 65-word list at R0
 * in place so that words equal to R1 follow all other words. MoveRequiresCharging handles one
 * value through GetApparentWeather before returning the low byte of DoesMoveCharge. Each routine
 * saves registers and the link value on the emulated stack and exits through the same
 * return-address check.
 */
using System.Runtime.CompilerServices;
using LibRecomp;
using AGBModern;
using RecompiledFuncs;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Returns 1 or 0 in R0. It returns 1 if the halfword at R1+2 is 355, or if byte R1[0] has
        /// bit 0x20 clear, byte R1[1] has bit 0 clear and the low byte of R2 is 0. Otherwise the
        /// state byte at (word at R0+0x70)+188 decides: 6 leads to a bit test on a flag byte, 5 may
        /// stop on a zero from MoveIgnoresTaunted, and any other value returns 1.
        /// </summary>
        public static void sub_805744C(RecompContext ctx) {
            // The link value with bit 0 cleared is what the exit compares the popped address
            // against to decide whether a plain C# return is correct.
            uint return_address = ctx.R14 & ~1U;
            // The entry charge is added before the event check, so a scheduled event can run
            // before any register or memory changes.
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(4, 2, 2, 2, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp = ctx.R13;
            _sp = _sp - 16;
            // Pushes R4, R5, R6 and the link value as four consecutive words at SP-16, lowest
            // register at the lowest address, so the exit can pop them in that order.
            Memory.Write32(_sp, ctx.R4);
            Memory.Write32(_sp + 4, ctx.R5);
            Memory.Write32(_sp + 8, ctx.R6);
            Memory.Write32(_sp + 12, ctx.R14);
            // The block write counted as four separate accesses, so the amount SequentialSaving
            // reports for the consecutive four words is taken back off the cycle count.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            ctx.R13 = _sp;
            // R4 keeps the record pointer for the whole routine, because R1 is reused as a scratch
            // register.
            ctx.R4 = ctx.R1;
            // Shifting left then right by 24 keeps only the low byte of R2; for example 0x1234
            // becomes 0x34. The later zero test depends on this.
            ctx.R2 = ctx.R2 << 24;
            ctx.R2 = ctx.R2 >> 24;
            // ldr r6, [r0, #0x70]
            ctx.R6 = Loads.Word(ctx.R0 + 112, 0x48134813);
            // ldrh r1, [r4, #0x2]
            ctx.R1 = Loads.Halfword(ctx.R4 + 2, 0x42814281);
            // mov r0, #0x163
            ctx.R0 = 355;
            // Compares the halfword from R4+2 with 355 (0x163). Equality goes directly to L2,
            // which returns 1.
            uint _lhs = ctx.R1;
            uint _rhs = ctx.R0;
            uint _res = _lhs - _rhs;
            ctx.Z = _res == 0;
            ctx.C = _lhs >= _rhs;
            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // ldrb r1, [r4, #0x0]
                ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
                // mov r0, #0x20
                ctx.R0 = 32;
                // Masks bit 0x20 of the first record byte. A set bit falls through to L1 and
                // returns 0.
                ctx.R0 = ctx.R0 & ctx.R1;
                _lhs = ctx.R0;
                _rhs = 0;
                _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // ldrb r1, [r4, #0x1]
                    ctx.R1 = Memory.Read8(ctx.R4 + 1, 0x40084008);
                    // mov r0, #0x1
                    ctx.R0 = 1;
                    // Bit 0 of the record byte at offset 1 is tested the same way. A set bit also
                    // returns 0.
                    ctx.R0 = ctx.R0 & ctx.R1;
                    _lhs = ctx.R0;
                    _rhs = 0;
                    _res = _lhs - _rhs;
                    ctx.Z = _res == 0;
                    ctx.C = _lhs >= _rhs;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    if (ctx.Z == false) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        // cmp r2, #0x0
                        _lhs = ctx.R2;
                        _rhs = 0;
                        _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        // A zero low byte in R2 returns 1 without reading the table.
                        if (ctx.Z == true) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                        ctx.R0 = ctx.R6;
                        // R0 becomes the address of the state byte at offset 188 of the table from
                        // R0+0x70. R5 keeps that address so the byte can be read again after the
                        // call below.
                        ctx.R0 = ctx.R0 + 188;
                        // ldrb r1, [r0, #0x0]
                        ctx.R1 = Memory.Read8(ctx.R0, 0x29052905);
                        ctx.R5 = ctx.R0;
                        // Only Z is updated because only an equality test against 5 follows. The
                        // other flags keep their earlier values.
                        _res = ctx.R1 - 5;
                        ctx.Z = _res == 0;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // add r0, r4, #0x0
                            _lhs = ctx.R4;
                            _rhs = 0;
                            _res = _lhs + _rhs;
                            ctx.N = (int)_res < 0;
                            ctx.Z = _res == 0;
                            ctx.C = _res < _lhs;
                            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
                            ctx.R0 = _res;
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            // Bit 0 of the stored link value is set, while the resume address
                            // passed to TryResumeAt below is the same address with bit 0 clear.
                            ctx.R14 = 0x08057489;
                            Funcs.MoveIgnoresTaunted(ctx);
                            // When the callee is unwinding and execution cannot resume at this
                            // call's return point, this routine stops at once and leaves registers
                            // and the stack as the callee left them.
                            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x08057488)) {
                                return;
                            }
                            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                            // lsl r0, r0, #0x18
                            ctx.R0 = ctx.R0 << 24;
                            // Only the low byte of the result is tested. For example, 0x100 shifts
                            // to 0 and counts as false, so the routine returns 0.
                            _lhs = ctx.R0;
                            _rhs = 0;
                            _res = _lhs - _rhs;
                            ctx.Z = _res == 0;
                            ctx.C = _lhs >= _rhs;
                            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                            if (ctx.Z == true) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                goto L1;
                            }
                        }
                        // Reached when the state byte is not 5, or when it is 5 and
                        // MoveIgnoresTaunted returned a nonzero low byte. The byte is read again
                        // through R5 rather than taken from R1.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // ldrb r0, [r5, #0x0]
                        ctx.R0 = Memory.Read8(ctx.R5, 0xD112D112);
                        // cmp r0, #0x6
                        _lhs = ctx.R0;
                        // Any state other than 6 returns 1.
                        _rhs = 6;
                        _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                        // ldrh r1, [r4, #0x2]
                        ctx.R1 = Loads.Halfword(ctx.R4 + 2, 0x00400040);
                        // mov r0, #0xb0
                        ctx.R0 = 176;
                        // 176 shifted left by 1 is 352, which is compared with the halfword at
                        // R4+2.
                        ctx.R0 = ctx.R0 << 1;
                        _res = ctx.R1 - ctx.R0;
                        ctx.Z = _res == 0;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        }
                        else {
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // mov r1, #0x9c
                            ctx.R1 = 156;
                            // 156 shifted left by 1 is 312. For a halfword of 352 the flag byte is
                            // taken from the table at offset 312 instead of from the record.
                            ctx.R1 = ctx.R1 << 1;
                            ctx.R0 = ctx.R6 + ctx.R1;
                            // ldrb r1, [r0, #0x0]
                            ctx.R1 = Memory.Read8(ctx.R0, 0x01630163);
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L0;
                        }
                        // For any other halfword the flag byte is the record's first byte.
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 0, 1);
                        // ldrb r1, [r4, #0x0]
                        ctx.R1 = Memory.Read8(ctx.R4, 0x40084008);
L0:
                        Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        // mov r0, #0x10
                        ctx.R0 = 16;
                        // Bit 0x10 of whichever flag byte was chosen decides the result: set
                        // returns 1, clear falls through to L1 and returns 0.
                        ctx.R0 = ctx.R0 & ctx.R1;
                        _lhs = ctx.R0;
                        _rhs = 0;
                        _res = _lhs - _rhs;
                        ctx.Z = _res == 0;
                        ctx.C = _lhs >= _rhs;
                        ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                        if (ctx.Z == false) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L2;
                        }
                    }
                }
// Returns 0. N and Z are set as the flag-setting move would set them, so a caller that tests flags
// sees zero.
L1:
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // mov r0, #0x0
                ctx.N = false;
                ctx.Z = true;
                ctx.R0 = 0;
                // b l3
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
// Returns 1 with Z and N cleared.
L2:
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            // mov r0, #0x1
            ctx.N = false;
            ctx.Z = false;
            ctx.R0 = 1;
// Restores R4 to R6 from the stack and credits SequentialSaving for the three-word pop, as on
// entry.
L3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_0 = ctx.R13;
            uint _tmp = _sp_0;
            ctx.R4 = Memory.Read32(_tmp, 0x47084708);
            ctx.R5 = Memory.Read32(_tmp + 4, 0x47084708);
            ctx.R6 = Memory.Read32(_tmp + 8, 0x47084708);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp, 3);
            ctx.R13 = _sp_0 + 12;
            uint _sp_1 = ctx.R13;
            uint _tmp_0 = _sp_1;
            // The saved link value is popped into R1, so R1 holds the return address on exit
            // rather than a preserved value.
            ctx.R1 = Memory.Read32(_tmp_0, 0x00000000);
            ctx.R13 = _sp_1 + 4;
            uint addr_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_1, (addr_1 & 1U) != 0);
            // A matching address returns normally. An address inside this routine's own code range
            // throws a JumpError. Any other address is dispatched through Recomp.IndirectJump.
            if ((addr_1 & ~1U) == return_address) return;
            else if ((addr_1 & ~1U) - (0x0805744E) < 0x74U) {
                throw Recomp.JumpError("sub_805744C", 0x080574C0, addr_1);
            }
            else Recomp.IndirectJump(ctx, addr_1);
        }
        /// <summary>
        /// Stable partition of the word list at R0 (indices 0 to 64) against the value in R1. Words
        /// are copied to a stack buffer in two passes: first the nonzero words not equal to R1,
        /// then the words equal to R1. Each pass stops at the first zero word or past index 64. The
        /// buffer is then zero-filled and copied back over the list. For example, [A, X, B, X, 0]
        /// with R1 = X becomes [A, B, X, X, 0, 0, ...].
        /// </summary>
        public static void SortTargets(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 2, 0, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp = ctx.R13;
            _sp = _sp - 16;
            Memory.Write32(_sp, ctx.R4);
            Memory.Write32(_sp + 4, ctx.R5);
            Memory.Write32(_sp + 8, ctx.R6);
            Memory.Write32(_sp + 12, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 4);
            ctx.R13 = _sp;
            // The 260-byte frame holds 65 words as the scratch buffer at SP, matching the 65 words
            // written back at the end.
            ctx.R13 -= 260;
            // R4 is the list base and R5 is the value being moved back. R3 counts words written to
            // the buffer and R2 is the read index.
            ctx.R4 = ctx.R0;
            ctx.R5 = ctx.R1;
            // mov r3, #0x0
            ctx.R3 = 0;
            // mov r2, #0x0
            ctx.R2 = 0;
            // ldr r0, [r4, #0x0]
            ctx.R0 = Loads.Word(ctx.R4, 0xD015D015);
            // A zero first word skips the first pass. The second pass then also stops at once, so
            // the list becomes all zeros.
            ctx.Z = ctx.R0 == 0;
            uint _lhs;
            uint _rhs;
            uint _res;
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, r5
                ctx.Z = ctx.R0 - ctx.R5 == 0;
                if (ctx.Z == true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
// Appends list[R2] to buffer[R3]. R6 is set to SP here only to form the buffer address.
L0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                // lsl r0, r3, #0x2
                ctx.R0 = ctx.R3 << 2;
                ctx.R6 = ctx.R13;
                // add r1, r6, r0
                ctx.R1 = ctx.R6 + ctx.R0;
                // lsl r0, r2, #0x2
                ctx.R0 = ctx.R2 << 2;
                // add r0, r0, r4
                ctx.R0 = ctx.R0 + ctx.R4;
                // ldr r0, [r0, #0x0]
                ctx.R0 = Loads.Word(ctx.R0, 0x33013301);
                // str r0, [r1, #0x0]
                Memory.Write32(ctx.R1, ctx.R0);
                // add r3, r3, #0x1
                ctx.R3 = ctx.R3 + 1;
// Advances the read index. The branch leaves once the new index is greater than 64 (signed), so
// index 64 is still read.
L1:
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    // add r2, r2, #0x1
                    ctx.R2 = ctx.R2 + 1;
                    _lhs = ctx.R2;
                    _rhs = 64;
                    _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    // lsl r0, r2, #0x2
                    ctx.R0 = ctx.R2 << 2;
                    // add r0, r0, r4
                    ctx.R0 = ctx.R0 + ctx.R4;
                    // ldr r0, [r0, #0x0]
                    ctx.R0 = Loads.Word(ctx.R0, 0xD003D003);
                    ctx.Z = ctx.R0 == 0;
                    if (ctx.Z == true) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L2;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // cmp r0, r5
                    ctx.Z = ctx.R0 - ctx.R5 == 0;
                    // A nonzero word different from R5 is copied. A word equal to R5 is skipped in
                    // this pass by looping again.
                    if (ctx.Z == false) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r3, #0x3f
                _lhs = ctx.R3;
                _rhs = 63;
                _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                // Copies only while R3 is at most 63, so the buffer never receives more than 64
                // words from either pass. Otherwise copying ends and control moves to the second
                // pass.
                if (ctx.Z == true || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
// The second pass restarts at index 0 but keeps R3, so matching words are placed after the ones
// already copied.
L2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // mov r2, #0x0
            ctx.R2 = 0;
            // ldr r0, [r4, #0x0]
            ctx.R0 = Loads.Word(ctx.R4, 0x00980098);
            // b l5
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L5;
// Same copy step as L0, used for words equal to R5.
L3:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // lsl r0, r3, #0x2
            ctx.R0 = ctx.R3 << 2;
            ctx.R6 = ctx.R13;
            // add r1, r6, r0
            ctx.R1 = ctx.R6 + ctx.R0;
            // lsl r0, r2, #0x2
            ctx.R0 = ctx.R2 << 2;
            // add r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 0x33013301);
            // str r0, [r1, #0x0]
            Memory.Write32(ctx.R1, ctx.R0);
            // add r3, r3, #0x1
            ctx.R3 = ctx.R3 + 1;
// Same index advance and greater-than-64 exit as the first pass. It leads to the zero fill at L6.
L4:
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            // add r2, r2, #0x1
            ctx.R2 = ctx.R2 + 1;
            _lhs = ctx.R2;
            _rhs = 64;
            _res = _lhs - _rhs;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0;
            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
            if (ctx.Z == false && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 0, 0, 1);
            // lsl r0, r2, #0x2
            ctx.R0 = ctx.R2 << 2;
            // add r0, r0, r4
            ctx.R0 = ctx.R0 + ctx.R4;
            // ldr r0, [r0, #0x0]
            ctx.R0 = Loads.Word(ctx.R0, 0xD003D003);
// A zero word ends the pass. A word other than R5 is skipped. A match is copied only while R3 is
// at most 63.
L5:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.Z = ctx.R0 == 0;
            if (ctx.Z == true) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r0, r5
                ctx.Z = ctx.R0 - ctx.R5 == 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                // cmp r3, #0x3f
                _lhs = ctx.R3;
                _rhs = 63;
                _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                if (ctx.Z == true || ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
            }
// Zero-fills buffer[R3] through buffer[64]. Because R3 never exceeds 64, this runs at least once,
// so index 64 of the list always ends as zero.
L6:
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // cmp r3, #0x40
            _lhs = ctx.R3;
            _rhs = 64;
            _res = _lhs - _rhs;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0;
            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
            if (ctx.Z == false && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // mov r1, #0x0
                ctx.R1 = 0;
                // lsl r0, r3, #0x2
                ctx.R0 = ctx.R3 << 2;
                // add r0, r0, r13
                ctx.R0 = ctx.R0 + ctx.R13;
                // Writes one zero, advances the pointer by 4, and stops once R3 passes 64. For
                // example, R3 = 3 writes 62 zeros.
                while (true) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 1, 0, 0);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                    uint _tmp_0 = ctx.R0;
                    Memory.Write32(_tmp_0, ctx.R1);
                    ctx.R0 = _tmp_0 + 4;
                    // add r3, r3, #0x1
                    ctx.R3 = ctx.R3 + 1;
                    _lhs = ctx.R3;
                    _rhs = 64;
                    _res = _lhs - _rhs;
                    ctx.N = (int)_res < 0;
                    ctx.Z = _res == 0;
                    ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                    if (ctx.Z == false && ctx.N == ctx.V) {
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
            }
            // The copy back starts at the buffer base and the list base with a counter of 64.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // mov r3, r13
            ctx.R3 = ctx.R13;
            // add r1, r4, #0x0
            ctx.R1 = ctx.R4;
            // mov r2, #0x40
            ctx.R2 = 64;
            // Each iteration copies one word and decrements R2. The loop leaves when R2 becomes
            // negative, so it runs for R2 = 64 down to 0, which is 65 words.
            while (true) {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
                uint _sp_0 = ctx.R3;
                uint _tmp_1 = _sp_0;
                ctx.R0 = Memory.Read32(_tmp_1, 0x3A013A01);
                ctx.R3 = _sp_0 + 4;
                uint _tmp_2 = ctx.R1;
                Memory.Write32(_tmp_2, ctx.R0);
                ctx.R1 = _tmp_2 + 4;
                // sub r2, r2, #0x1
                ctx.R2 = ctx.R2 - 1;
                _lhs = ctx.R2;
                _rhs = 0;
                _res = _lhs - _rhs;
                ctx.N = (int)_res < 0;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                // After subtracting zero, N differs from V only when R2 is negative, i.e. after
                // the copy made with R2 = 0.
                if (ctx.N != ctx.V) {
                    break;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Drops the scratch frame first so that SP points at the saved R4 to R6 and link
            // value.
            ctx.R13 += 260;
            uint _sp_1 = ctx.R13;
            uint _tmp_3 = _sp_1;
            ctx.R4 = Memory.Read32(_tmp_3, 0x47004700);
            ctx.R5 = Memory.Read32(_tmp_3 + 4, 0x47004700);
            ctx.R6 = Memory.Read32(_tmp_3 + 8, 0x47004700);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_tmp_3, 3);
            ctx.R13 = _sp_1 + 12;
            uint _sp_2 = ctx.R13;
            uint _tmp_4 = _sp_2;
            // The return address is popped into R0, so R0 holds it on exit.
            ctx.R0 = Memory.Read32(_tmp_4, 0x00000000);
            ctx.R13 = _sp_2 + 4;
            uint addr_2 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_2, (addr_2 & 1U) != 0);
            // Same exit check as in sub_805744C, using this routine's own code range and name for
            // the JumpError.
            if ((addr_2 & ~1U) == return_address) return;
            else if ((addr_2 & ~1U) - (0x080574C6) < 0x94U) {
                throw Recomp.JumpError("SortTargets", 0x08057558, addr_2);
            }
            else Recomp.IndirectJump(ctx, addr_2);
        }
        /// <summary>
        /// R1's low 16 bits are kept in R4. When that value is 151 and GetApparentWeather returns 1
        /// in its low byte, the result is 0. In every other case the value is passed to
        /// DoesMoveCharge and the low byte of its result is returned in R0.
        /// </summary>
        public static void MoveRequiresCharging(RecompContext ctx) {
            uint return_address = ctx.R14 & ~1U;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 1, 1, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) { Recomp.HandleEvents(ctx); }
            uint _sp = ctx.R13;
            _sp = _sp - 8;
            Memory.Write32(_sp, ctx.R4);
            Memory.Write32(_sp + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(_sp, 2);
            ctx.R13 = _sp;
            ctx.R1 = ctx.R1 << 16;
            // Shifting left and then right by 16 keeps the low halfword; for example 0x10097
            // becomes 0x97, which is 151 and takes the weather branch.
            ctx.R4 = ctx.R1 >> 16;
            uint _lhs = ctx.R4;
            uint _rhs = 151;
            uint _res = _lhs - _rhs;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0;
            ctx.C = _lhs >= _rhs;
            ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
            if (ctx.Z == false) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // GetApparentWeather receives R0 as this routine got it. R1 still holds the value
                // shifted left by 16.
                ctx.R14 = 0x0805756B;
                Funcs.GetApparentWeather(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805756A)) {
                    return;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                // lsl r0, r0, #0x18
                ctx.R0 = ctx.R0 << 24;
                // lsr r0, r0, #0x18
                ctx.R0 = ctx.R0 >> 24;
                // Only the low byte of the result is compared with 1. Any other value falls
                // through to the DoesMoveCharge path.
                _lhs = ctx.R0;
                _rhs = 1;
                _res = _lhs - _rhs;
                ctx.Z = _res == 0;
                ctx.C = _lhs >= _rhs;
                ctx.V = (int)((_lhs ^ _rhs) & (_lhs ^ _res)) < 0;
                if (ctx.Z == false) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    // Returns 0 with flags set as for a zero result, skipping DoesMoveCharge.
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // mov r0, #0x0
                    ctx.N = false;
                    ctx.Z = true;
                    ctx.R0 = 0;
                    // b l0
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
            }
            // The kept halfword becomes DoesMoveCharge's only argument in R0. The add of zero sets
            // N and Z from it and clears C and V.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // add r0, r4, #0x0
            _lhs = ctx.R4;
            _rhs = 0;
            _res = _lhs + _rhs;
            ctx.N = (int)_res < 0;
            ctx.Z = _res == 0;
            ctx.C = _res < _lhs;
            ctx.V = (int)((_lhs ^ _res) & (_rhs ^ _res)) < 0;
            ctx.R0 = _res;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x0805757D;
            Funcs.DoesMoveCharge(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x0805757C)) {
                return;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            // lsl r0, r0, #0x18
            ctx.R0 = ctx.R0 << 24;
            // Truncates the result to its low byte. C receives bit 23 of the shifted value, which
            // is the last bit shifted out by the right shift by 24.
            uint _tmp = ctx.R0 >> 24;
            ctx.N = (int)_tmp < 0;
            ctx.Z = _tmp == 0;
            ctx.C = (ctx.R0 & 0x00800000U) != 0;
            ctx.R0 = _tmp;
// Pops R4 and then the return address into R1, so R1 holds the return address on exit.
L0:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            uint _sp_0 = ctx.R13;
            uint _tmp_0 = _sp_0;
            ctx.R4 = Memory.Read32(_tmp_0, 0x47084708);
            ctx.R13 = _sp_0 + 4;
            uint _sp_1 = ctx.R13;
            uint _tmp_1 = _sp_1;
            ctx.R1 = Memory.Read32(_tmp_1, 0x00000000);
            ctx.R13 = _sp_1 + 4;
            uint addr_1 = ctx.R1;
            Scheduler.Cycles += CPUTiming.JumpCycles(addr_1, (addr_1 & 1U) != 0);
            // Same three-way exit as the other routines, with this routine's code range and name
            // for the JumpError.
            if ((addr_1 & ~1U) == return_address) return;
            else if ((addr_1 & ~1U) - (0x0805755E) < 0x28U) {
                throw Recomp.JumpError("MoveRequiresCharging", 0x08057584, addr_1);
            }
            else Recomp.IndirectJump(ctx, addr_1);
        }
    }
}
