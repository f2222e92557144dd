/*
 * Emulates three Thumb routines over a RecompContext register file, emulated memory and the shared
 * Scheduler.Cycles counter; each routine saves registers on the emulated stack at entry and
 * restores them before returning. sub_8008818 zeroes a rectangle of 32-byte blocks in the buffer
 * of one 72-byte record chosen by index, and widens that record's lowest and highest
 * written-address fields as it goes. xxx_call_update_bg_vram clears a byte flag and calls
 * CopyBgTilemaps0And1 when the flag is set, then runs xxx_update_bg_vram on a fixed address and
 * returns its result as a byte. xxx_update_bg_vram walks four 72-byte records, copies data with
 * CpuCopy for records that have a pending amount, and reports whether any record was handled.
 */
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs {
    public static partial class Funcs {
        public static partial class Original {
            /// <summary>
            /// Takes r0 = record table, r1 = record index, r2 = column offset, r3 = row offset, and
            /// width and height as the fifth and sixth arguments on the caller's stack. Offsets and
            /// sizes advance in steps of 8, and each step is one 32-byte block.
            /// </summary>
            public static void sub_8008818(RecompContext ctx) {
                // Holds the entry return address with bit 0 cleared. The exit code compares the
                // popped return target against it to tell a plain return from a jump elsewhere.
                uint savedLr = ctx.R14 & ~1u;
                // push {r4,r5,r6,r7,lr}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 3, 1, 1);
                // Once the accumulated cycle count reaches the next scheduled event, pending
                // events are handled before the body runs. The same check sits at each loop head,
                // so events can still fire during long loops.
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint frame = sp - 20;
                // Frame layout from low to high address is r4, r5, r6, r7, then the return
                // address, which matches the pop order at the end.
                Memory.Write32(frame + 0, ctx.R4);
                Memory.Write32(frame + 4, ctx.R5);
                Memory.Write32(frame + 8, ctx.R6);
                Memory.Write32(frame + 12, ctx.R7);
                Memory.Write32(frame + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = sp - 20;
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                uint top = ctx.R13;
                // r8 is saved through r7 because a Thumb push cannot name high registers; it is
                // restored by the pop into r3 near the end.
                Memory.Write32(top - 4, ctx.R7);
                // With six words pushed, the loads at sp+0x18 and sp+0x1c below reach the caller's
                // fifth and sixth arguments: width into r7 and height into r12. r4 then becomes r0
                // + r1*72, built as ((r1*8 + r1)*8); for example, r1 = 2 gives r0 + 144.
                ctx.R13 = top - 4;
                // mov r5, r3
                ctx.R5 = ctx.R3;
                // ldr r7, [sp, #0x18]
                ctx.R7 = Loads.Word(ctx.R13 + 24, 1184646812u);
                // ldr r3, [sp, #0x1c]
                ctx.R3 = Loads.Word(ctx.R13 + 28, 13304011u);
                // mov r12, r3
                ctx.R12 = ctx.R3;
                // lsl r3, r1, #3
                ctx.R3 = ctx.R1 << 3;
                // add r3, r3, r1
                ctx.R3 = ctx.R3 + ctx.R1;
                // lsl r3, r3, #3
                ctx.R3 = ctx.R3 << 3;
                // add r4, r0, r3
                ctx.R4 = ctx.R0 + ctx.R3;
                // cmp r2, #0
                {
                    // Only N and V are computed because bge reads just those; N == V means r2 >= 0
                    // as a signed value.
                    uint lhs = ctx.R2;
                    uint rhs = 0u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // bge
                if (ctx.N == ctx.V) {
                    // A non-negative column offset needs no bias before the shift.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // add r2, #7
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    // The bias of 7 makes the arithmetic shift round toward zero like a signed
                    // division by 8. For example, r2 = -9 becomes -2 here and then -1 after the
                    // shift, where a bare shift would give -2.
                    ctx.R2 = ctx.R2 + 7;
                }
                // asr r2, r2, #3
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                // r2 / 8 is the column in blocks and is kept in r8 for the whole routine; for
                // example, r2 = 17 gives 2.
                ctx.R2 = (uint)((int)ctx.R2 >> 3);
                // mov r8, r2
                ctx.R8 = ctx.R2;
                // sub r3, r5, #0
                ctx.R3 = ctx.R5;
                {
                    // Applies the same rounding to the row offset that arrived in r3. r3 ends as
                    // the starting row in blocks and is advanced once per row.
                    uint lhs = ctx.R3;
                    uint rhs = 0u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // bge
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // add r3, #7
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R3 + 7;
                }
                // asr r3, r3, #3
                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                ctx.R3 = (uint)((int)ctx.R3 >> 3);
                // mov r2, #0
                ctx.R2 = 0u;
                // cmp r2, r12
                {
                    // Compares 0 with the height in r12; a height of zero or below skips the fill.
                    uint lhs = ctx.R2;
                    uint rhs = ctx.R12;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // bge
                if (ctx.N == ctx.V) {
                    // With a non-positive height nothing is written, and the bounds at record
                    // offsets 0x3c and 0x40 are left as they were.
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // Makes one pass per row of blocks. r2 counts the height already covered in
                    // steps of 8, so a height of 20 runs rows at 0, 8 and 16.
                    while (true) {
                        // lsl r0, r3, #5
                        Scheduler.Cycles += 2 + CPUTiming.ROMFetch(8, 0, 2, 1, 2);
                        if (Scheduler.Cycles >= Scheduler.NextEvent) {
                            Recomp.HandleEvents(ctx);
                        }
                        // The signed halfword at record offset 4 is the row stride in blocks.
                        ctx.R1 = 4u;
                        ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 1145062464u);
                        // mul r0, r3
                        Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
                        {
                            // The block index is row * stride + column, shifted left by 5 to a
                            // byte offset and added to the buffer pointer at record offset 0x18.
                            // For example, stride 30, row 1 and column 2 give (30 + 2) * 32 =
                            // 1024. r3 is incremented after this for the next row.
                            uint product = ctx.R3 * ctx.R0;
                            ctx.R0 = product;
                        }
                        // add r0, r8
                        ctx.R0 = ctx.R0 + ctx.R8;
                        // lsl r0, r0, #5
                        ctx.R0 = ctx.R0 << 5;
                        // ldr r1, [r4, #0x18]
                        ctx.R1 = Loads.Word(ctx.R4 + 24, 620766464u);
                        // add r1, r1, r0
                        ctx.R1 = ctx.R1 + ctx.R0;
                        // mov r5, #0
                        ctx.R5 = 0u;
                        // add r3, #1
                        ctx.R3 = ctx.R3 + 1;
                        // mov r6, r2
                        ctx.R6 = ctx.R2;
                        // add r6, #8
                        ctx.R6 = ctx.R6 + 8;
                        // cmp r5, r7
                        {
                            // r5 walks the width from 0 in steps of 8. r6 was set to r2 + 8
                            // because the inner loop reuses r2 as the zero value it stores.
                            uint lhs = ctx.R5;
                            uint rhs = ctx.R7;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0;
                            ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        // bge
                        if (ctx.N == ctx.V) {
                            // With a width of zero or below the row writes nothing, but the row
                            // counter still advances.
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // mov r2, #0
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // From here r2 is the zero written to memory, which is why the row
                            // counter was parked in r6.
                            ctx.R2 = 0u;
                            // Makes one pass per 32-byte block in the current row.
                            while (true) {
                                // ldr r0, [r4, #0x3c]
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                    Recomp.HandleEvents(ctx);
                                }
                                // The record word at 0x3c holds the lowest block start written. It
                                // is lowered to r1 only when its unsigned value exceeds r1.
                                ctx.R0 = Loads.Word(ctx.R4 + 60, 3640711424u);
                                // cmp r0, r1
                                // bls
                                {
                                    uint lhs = ctx.R0;
                                    uint rhs = ctx.R1;
                                    uint result = lhs - rhs;
                                    ctx.Z = result == 0;
                                    ctx.C = lhs >= rhs;
                                }
                                // The bls branch is taken when that value is <= r1 unsigned, which
                                // leaves the lower bound as it is.
                                if (!ctx.C || ctx.Z) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // str r1, [r4, #0x3c]
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R4 + 60, ctx.R1);
                                }
                                // stmia r1!, {r2}
                                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 8, 0);
                                {
                                    // Seven post-incrementing stores and one plain store clear the
                                    // eight words of the block, leaving r1 on its last word at
                                    // start + 28.
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // stmia r1!, {r2}
                                {
                                    uint addr = ctx.R1;
                                    Memory.Write32(addr, ctx.R2);
                                    ctx.R1 = addr + 4;
                                }
                                // str r2, [r1]
                                Memory.Write32(ctx.R1, ctx.R2);
                                // ldr r0, [r4, #0x40]
                                ctx.R0 = Loads.Word(ctx.R4 + 64, 3523269120u);
                                // cmp r0, r1
                                // bhs
                                {
                                    // The record word at 0x40 holds the address of the highest
                                    // last word written, and it is raised to r1 only when it is
                                    // below r1 unsigned. For example, a block starting at 0x1000
                                    // offers 0x101C here.
                                    uint lhs = ctx.R0;
                                    uint rhs = ctx.R1;
                                    ctx.C = lhs >= rhs;
                                }
                                if (ctx.C) {
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                } else {
                                    // str r1, [r4, #0x40]
                                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
                                    Memory.Write32(ctx.R4 + 64, ctx.R1);
                                }
                                // add r1, #4
                                Scheduler.Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                                // Steps r1 from the block's last word to the next block's start,
                                // 32 bytes after the previous start.
                                ctx.R1 = ctx.R1 + 4;
                                // add r5, #8
                                ctx.R5 = ctx.R5 + 8;
                                // cmp r5, r7
                                {
                                    // The loop runs while r5 < r7 signed; a width of 20 gives
                                    // blocks at 0, 8 and 16, three in all.
                                    uint lhs = ctx.R5;
                                    uint rhs = ctx.R7;
                                    uint result = lhs - rhs;
                                    ctx.N = (int)result < 0; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                }
                                // blt
                                if (ctx.N == ctx.V) {
                                    // N == V means r5 >= r7, so the row is done. Otherwise the
                                    // cost of the taken back branch is added and the loop repeats.
                                    break;
                                }
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                        }
                        // mov r2, r6
                        Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                        // Brings back the row counter, already advanced by 8, for the height test.
                        ctx.R2 = ctx.R6;
                        // cmp r2, r12
                        {
                            uint lhs = ctx.R2;
                            uint rhs = ctx.R12;
                            uint result = lhs - rhs;
                            ctx.N = (int)result < 0; ctx.Z = result == 0;
                            ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        }
                        // blt
                        if (ctx.N == ctx.V) {
                            // Exits once r2 >= r12; for a height of 20 the loop stops when r2
                            // reaches 24.
                            break;
                        }
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                }
                // pop {r3}
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(0, 0, 2, 1, 2);
                {
                    // Pops the saved r8 through r3, which undoes the push made at entry.
                    uint addr = ctx.R13;
                    ctx.R3 = Memory.Read32(addr, 3169893616u);
                    ctx.R13 = addr + 4;
                }
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4,r5,r6,r7}
                {
                    // Restores r4 to r7 from the frame pushed at entry; only the return address
                    // word is left above them.
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr, 1191200512u);
                    ctx.R5 = Memory.Read32(addr + 4, 1191200512u);
                    ctx.R6 = Memory.Read32(addr + 8, 1191200512u);
                    ctx.R7 = Memory.Read32(addr + 12, 1191200512u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = addr + 16;
                }
                // pop {r0}
                {
                    // The return address is popped into r0, so this routine leaves no result in
                    // r0.
                    uint addr = ctx.R13;
                    ctx.R0 = Memory.Read32(addr, 3036722432u);
                    ctx.R13 = addr + 4;
                }
                {
                    // A target equal to the entry return address is an ordinary return and simply
                    // falls out of the method.
                    uint target = ctx.R0;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                    if ((target & ~1u) != savedLr) {
                        // Other targets inside a fixed 130-byte window raise JumpError with this
                        // routine's name. The unsigned subtraction lets one comparison cover both
                        // ends, because targets below the window's start wrap to large values.
                        if ((target & ~1u) - 134252570u < 130u) {
                            throw Recomp.JumpError("sub_8008818", 134252698u, target);
                        }
                        // Any other target is handed to Recomp.IndirectJump.
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }

            /// <summary>
            /// Takes no arguments and returns in r0 the low byte of xxx_update_bg_vram's result.
            /// Only lr is saved, since just r0 to r2 are used here.
            /// </summary>
            public static void xxx_call_update_bg_vram(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                // push {lr}
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                {
                    // Pushes the return address, which is popped into r1 at the end for the exit
                    // check.
                    uint addr = ctx.R13 - 4;
                    Memory.Write32(addr, ctx.R14);
                    ctx.R13 = addr;
                }
                // mov r1, #0
                ctx.R1 = 0u;
                // ldr r2, [pc, #0x20]
                ctx.R2 = 33715365u;
                // ldrb r0, [r2]
                ctx.R0 = Memory.Read8(ctx.R2, 3489845250u);
                // cmp r0, #0
                {
                    // r0 holds the byte read from the fixed address in r2. A zero byte skips both
                    // the reset and the tilemap copy, and only Z is read from these flags.
                    uint lhs = ctx.R0;
                    uint rhs = 0u;
                    uint result = lhs - rhs;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.C = lhs >= rhs; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                }
                // beq
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    // strb r1, [r2]
                    Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
                    // Clears the byte before calling CopyBgTilemaps0And1, so later calls skip the
                    // copy until the byte is set nonzero again.
                    Memory.Write8(ctx.R2, (byte)ctx.R1);
                    // bl CopyBgTilemaps0And1
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    // R14 receives the resume address with bit 0 set, which marks a Thumb-state
                    // return. TryResumeAt is given the same address with that bit clear.
                    ctx.R14 = 134252719u;
                    Funcs.CopyBgTilemaps0And1(ctx);
                    // If the callee left the context unwinding and this return point cannot take
                    // over, the method returns at once so the unwind continues upward.
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252718u)) {
                        return;
                    }
                }
                // ldr r0, [pc, #0x10]
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
                // r0 is the fixed address passed as the only argument to xxx_update_bg_vram.
                ctx.R0 = 33715056u;
                // bl xxx_update_bg_vram
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134252725u;
                Funcs.xxx_update_bg_vram(ctx);
                // Uses the same unwinding check as after the first call, for this call's return
                // point.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252724u)) {
                    return;
                }
                // lsl r0, #0x18
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                // The shift pair keeps only the low 8 bits of the result; for example, 0x101
                // becomes 0x01. Since xxx_update_bg_vram leaves 0 or 1 in r0, the value passes
                // through unchanged.
                ctx.R0 = ctx.R0 << 24;
                // lsr r1, r0, #0x18
                ctx.R1 = ctx.R0 >> 24;
                // add r0, r1, #0
                {
                    // Copies the byte back into r0 as the return value.
                    uint lhs = ctx.R1;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // pop {r1}
                {
                    // The saved return address is popped into r1, which leaves r0 free to carry
                    // the result.
                    uint addr = ctx.R13;
                    ctx.R1 = Memory.Read32(addr, 0u);
                    ctx.R13 = addr + 4;
                }
                {
                    // Uses the same exit check as sub_8008818, with a 42-byte window for
                    // JumpError.
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                    if ((target & ~1u) != savedLr) {
                        if ((target & ~1u) - 134252702u < 42u) {
                            throw Recomp.JumpError("xxx_call_update_bg_vram", 134252732u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }

            /// <summary>
            /// Takes r0 = base of four 72-byte records. Returns 1 in r0 if any record had a nonzero
            /// halfword at offset 4 and a nonzero word at offset 0x38, and 0 otherwise.
            /// </summary>
            public static void xxx_update_bg_vram(RecompContext ctx) {
                uint savedLr = ctx.R14 & ~1u;
                // push {r4,r5,r6,r7,lr}
                Scheduler.Cycles += LibRecomp.CPUTiming.ROMFetch(4, 2, 2, 0, 0);
                if (Scheduler.Cycles >= Scheduler.NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint sp = ctx.R13;
                uint frame = sp - 20;
                Memory.Write32(frame + 0, ctx.R4);
                Memory.Write32(frame + 4, ctx.R5);
                Memory.Write32(frame + 8, ctx.R6);
                Memory.Write32(frame + 12, ctx.R7);
                Memory.Write32(frame + 16, ctx.R14);
                Scheduler.Cycles -= CPUTiming.SequentialSaving(frame, 5);
                ctx.R13 = sp - 20;
                // mov r7, r8
                ctx.R7 = ctx.R8;
                // push {r7}
                uint top = ctx.R13;
                Memory.Write32(top - 4, ctx.R7);
                ctx.R13 = top - 4;
                // mov r8, r0
                ctx.R8 = ctx.R0;
                // mov r2, #0
                ctx.R2 = 0u;
                // mov r1, #0
                ctx.R1 = 0u;
                // mov r7, #0xd0
                ctx.R7 = 208u;
                // lsl r7, #4
                ctx.R7 = ctx.R7 << 4;
                // r8 keeps the base, r2 is the result flag starting at 0, r1 is the record index,
                // and r7 = 0xd0 << 4 = 3328 is the fixed copy length used below. The loop runs for
                // r1 = 0 to 3.
                while (true) {
                    // lsl r0, r1, #3
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(8, 0, 1, 0, 1);
                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                        Recomp.HandleEvents(ctx);
                    }
                    // r4 = base + r1 * 72, built as ((r1*8 + r1)*8); for example, r1 = 3 gives
                    // base + 216, the last record.
                    ctx.R0 = ctx.R1 << 3;
                    // add r0, r0, r1
                    ctx.R0 = ctx.R0 + ctx.R1;
                    // lsl r0, r0, #3
                    ctx.R0 = ctx.R0 << 3;
                    // mov r3, r8
                    ctx.R3 = ctx.R8;
                    // add r4, r3, r0
                    ctx.R4 = ctx.R3 + ctx.R0;
                    // mov r5, #4
                    ctx.R5 = 4u;
                    // ldrsh r0, [r4, r5]
                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 671098880u);
                    // add r6, r1, #1
                    ctx.R6 = ctx.R1 + 1;
                    // cmp r0, #0
                    ctx.Z = ctx.R0 == 0;
                    // beq
                    if (ctx.Z) {
                        // A zero halfword at offset 4 skips this record entirely and leaves r2
                        // unchanged.
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        // ldr r5, [r4, #0x38]
                        Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                        // r5 is the pending amount at offset 0x38, and zero skips the record. r6
                        // already holds the next index, because r1 is reused as an argument below.
                        ctx.R5 = Loads.Word(ctx.R4 + 56, 3494105155u);
                        // cmp r5, #0
                        ctx.Z = ctx.R5 == 0;
                        // beq
                        if (ctx.Z) {
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        } else {
                            // add r0, r4, #0
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                            // The byte at offset 0x45 picks the branch: zero takes the copy by
                            // amount r5, and nonzero takes the fixed-length copy followed by the
                            // block loop.
                            ctx.R0 = ctx.R4;
                            // add r0, #0x45
                            ctx.R0 = ctx.R0 + 69;
                            // ldrb r0, [r0]
                            ctx.R0 = Memory.Read8(ctx.R0, 3492270119u);
                            // cmp r0, #0
                            ctx.Z = ctx.R0 == 0;
                            // beq
                            if (ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // ldr r0, [r4, #0x30]
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                // CpuCopy is called with r0 = word at 0x30, r1 = word at 0x34 and
                                // r2 = r5.
                                ctx.R0 = Loads.Word(ctx.R4 + 48, 472521770u);
                                // ldr r1, [r4, #0x34]
                                ctx.R1 = Loads.Word(ctx.R4 + 52, 4026855428u);
                                // add r2, r5, #0
                                {
                                    uint lhs = ctx.R5;
                                    uint rhs = 0u;
                                    uint result = lhs + rhs;
                                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                                    ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R2 = result;
                                }
                                // bl CpuCopy
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134252887u;
                                Funcs.CpuCopy(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252886u)) {
                                    return;
                                }
                                // lsr r1, r5, #2
                                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 2, 3, 2, 1);
                                // Afterwards offset 0x34 advances by r5 rounded down to a multiple
                                // of 4 (r5 = 10 adds 8), while offset 0x30 advances by the full
                                // r5. r0 becomes the word at 0x38 minus r5 and is stored back
                                // there below.
                                ctx.R1 = ctx.R5 >> 2;
                                // lsl r1, r1, #2
                                ctx.R1 = ctx.R1 << 2;
                                // ldr r0, [r4, #0x34]
                                ctx.R0 = Loads.Word(ctx.R4 + 52, 1667261280u);
                                // add r0, r0, r1
                                ctx.R0 = ctx.R0 + ctx.R1;
                                // str r0, [r4, #0x34]
                                Memory.Write32(ctx.R4 + 52, ctx.R0);
                                // ldr r0, [r4, #0x30]
                                ctx.R0 = Loads.Word(ctx.R4 + 48, 1663066912u);
                                // add r0, r0, r5
                                ctx.R0 = ctx.R0 + ctx.R5;
                                // str r0, [r4, #0x30]
                                Memory.Write32(ctx.R4 + 48, ctx.R0);
                                // ldr r0, [r4, #0x38]
                                ctx.R0 = Loads.Word(ctx.R4 + 56, 1671455648u);
                                // sub r0, r0, r5
                                ctx.R0 = ctx.R0 - ctx.R5;
                            } else {
                                // ldr r0, [r4, #0x28]
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                                // In the fixed-length case, CpuCopy is called with r0 = word at
                                // 0x28, r1 = word at 0x18 and r2 = 3328 taken from r7.
                                ctx.R0 = Loads.Word(ctx.R4 + 40, 473570362u);
                                // ldr r1, [r4, #0x18]
                                ctx.R1 = Loads.Word(ctx.R4 + 24, 4026855428u);
                                // add r2, r7, #0
                                {
                                    uint lhs = ctx.R7;
                                    uint rhs = 0u;
                                    uint result = lhs + rhs;
                                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                                    ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                                    ctx.R2 = result;
                                }
                                // bl CpuCopy
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                ctx.R14 = 134252807u;
                                Funcs.CpuCopy(ctx);
                                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134252806u)) {
                                    return;
                                }
                                // ldr r0, [r4, #0x18]
                                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                                // Sets up the block loop just past the 3328 bytes: r2 = word at
                                // 0x18 + 3328 is read from, r1 = word at 0x28 + 3328 is written
                                // to, and r3 counts passes.
                                ctx.R0 = Loads.Word(ctx.R4 + 24, 1788897952u);
                                // add r2, r0, r7
                                ctx.R2 = ctx.R0 + ctx.R7;
                                // ldr r0, [r4, #0x28]
                                ctx.R0 = Loads.Word(ctx.R4 + 40, 587211520u);
                                // add r1, r0, r7
                                ctx.R1 = ctx.R0 + ctx.R7;
                                // mov r3, #0
                                ctx.R3 = 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                // Makes one pass per unit of the signed halfword at offset 4,
                                // which is reloaded every pass; a count of zero or below runs no
                                // passes.
                                while (true) {
                                    // mov r5, #4
                                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
                                    ctx.R5 = 4u;
                                    // ldrsh r0, [r4, r5]
                                    ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R5, 3689470952u);
                                    // cmp r3, r0
                                    {
                                        uint lhs = ctx.R3;
                                        uint rhs = ctx.R0;
                                        uint result = lhs - rhs;
                                        ctx.N = (int)result < 0; ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                                    }
                                    // blt
                                    if (ctx.N == ctx.V) {
                                        // N == V means r3 >= count, which ends the loop.
                                        break;
                                    }
                                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                                    // ldr r0, [r2]
                                    Scheduler.Cycles += 7 + CPUTiming.ROMFetch(4, 3, 2, 13, 1);
                                    if (Scheduler.Cycles >= Scheduler.NextEvent) {
                                        Recomp.HandleEvents(ctx);
                                    }
                                    // Each pass copies five words from r2 to r1, then writes two
                                    // fixed literal words and 0xFFFFFFFF, eight words in all.
                                    ctx.R0 = Memory.Read32(ctx.R2, 3389114881u);
                                    // add r2, #4
                                    ctx.R2 = ctx.R2 + 4;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [r2]
                                    ctx.R0 = Memory.Read32(ctx.R2, 3389114881u);
                                    // add r2, #4
                                    ctx.R2 = ctx.R2 + 4;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [r2]
                                    ctx.R0 = Memory.Read32(ctx.R2, 3389114881u);
                                    // add r2, #4
                                    ctx.R2 = ctx.R2 + 4;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [r2]
                                    ctx.R0 = Memory.Read32(ctx.R2, 3389114881u);
                                    // add r2, #4
                                    ctx.R2 = ctx.R2 + 4;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [r2]
                                    ctx.R0 = Memory.Read32(ctx.R2, 1208436743u);
                                    // add r2, #4
                                    ctx.R2 = ctx.R2 + 4;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [pc, #0x10]
                                    ctx.R0 = 3722304989u;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // ldr r0, [pc, #0x10]
                                    ctx.R0 = 4008636142u;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    ctx.R1 = ctx.R1 + 4;
                                    // mov r0, #1
                                    ctx.R0 = 1u;
                                    // neg r0, r0
                                    ctx.R0 = 0u - ctx.R0;
                                    // stmia r1!, {r0}
                                    Memory.Write32(ctx.R1, ctx.R0);
                                    // r2 moved 20 bytes during the copies and gains 12 more below,
                                    // so both pointers advance 32 bytes per pass; r3 counts the
                                    // pass.
                                    ctx.R1 = ctx.R1 + 4;
                                    // add r2, #0xc
                                    ctx.R2 = ctx.R2 + 12;
                                    // add r3, #1
                                    ctx.R3 = ctx.R3 + 1;
                                }
                                // mov r0, #0
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                                // The fixed-length path always leaves zero to be stored at offset
                                // 0x38.
                                ctx.R0 = 0u;
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            }
                            // str r0, [r4, #0x38]
                            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 1, 1, 0);
                            // Stores the new amount at offset 0x38 and reads it back for the test.
                            Memory.Write32(ctx.R4 + 56, ctx.R0);
                            // ldr r1, [r4, #0x38]
                            ctx.R1 = Loads.Word(ctx.R4 + 56, 3506622722u);
                            // cmp r1, #0
                            ctx.Z = ctx.R1 == 0;
                            // bne
                            if (!ctx.Z) {
                                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            } else {
                                // add r0, r4, #0
                                Scheduler.Cycles += CPUTiming.ROMFetch(2, 1, 0, 0, 0);
                                // When the amount is now zero, the byte at offset 0x44 is cleared
                                // using r1, which holds that zero.
                                ctx.R0 = ctx.R4;
                                ctx.R0 = ctx.R0 + 68;
                                // strb r1, [r0]
                                Memory.Write8(ctx.R0, (byte)ctx.R1);
                            }
                            // mov r2, #1
                            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                            // Marks that at least one record was handled; this flag becomes the
                            // return value.
                            ctx.R2 = 1u;
                        }
                    }
                    // add r1, r6, #0
                    Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // r6 carried the next index across the calls, and the loop repeats while that
                    // index is at most 3.
                    ctx.R1 = ctx.R6;
                    // cmp r1, #3
                    {
                        uint lhs = ctx.R1;
                        uint rhs = 3u;
                        uint result = lhs - rhs;
                        ctx.N = (int)result < 0; ctx.Z = result == 0;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    }
                    // ble
                    if (!ctx.Z && ctx.N == ctx.V) {
                        // ble is taken for r1 <= 3 (Z set or N != V). The break covers the
                        // remaining case, r1 = 4, after all four records.
                        break;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                // add r0, r2, #0
                Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
                {
                    // Returns the 0-or-1 flag in r0.
                    uint lhs = ctx.R2;
                    uint rhs = 0u;
                    uint result = lhs + rhs;
                    ctx.N = (int)result < 0; ctx.Z = result == 0;
                    ctx.C = result < lhs; ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                }
                // pop {r3}
                {
                    // Restores r8 and then r4 to r7 from the entry frame, in reverse order of the
                    // pushes.
                    uint addr = ctx.R13;
                    ctx.R3 = Memory.Read32(addr, 3169893616u);
                    ctx.R13 = addr + 4;
                }
                // mov r8, r3
                ctx.R8 = ctx.R3;
                // pop {r4,r5,r6,r7}
                {
                    uint addr = ctx.R13;
                    ctx.R4 = Memory.Read32(addr, 1191724808u);
                    ctx.R5 = Memory.Read32(addr + 4, 1191724808u);
                    ctx.R6 = Memory.Read32(addr + 8, 1191724808u);
                    ctx.R7 = Memory.Read32(addr + 12, 1191724808u);
                    Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
                    ctx.R13 = addr + 16;
                }
                // pop {r1}
                {
                    // The return address goes to r1, which keeps r0 as the result.
                    uint addr = ctx.R13;
                    ctx.R1 = Memory.Read32(addr, 3036722432u);
                    ctx.R13 = addr + 4;
                }
                {
                    // Uses the same exit check as the other two routines, with a 194-byte window
                    // for JumpError.
                    uint target = ctx.R1;
                    Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1u) != 0u);
                    if ((target & ~1u) != savedLr) {
                        if ((target & ~1u) - 134252746u < 194u) {
                            throw Recomp.JumpError("xxx_update_bg_vram", 134252938u, target);
                        }
                        Recomp.IndirectJump(ctx, target);
                    }
                }
            }
        }
    }
}
