/*
 * Five routines that work on one shared register context and a cycle counter. sub_80A6460 opens a
 * fixed file and walks thirteen 64-byte records in its data, passing each to sub_809971C with a
 * first argument that steps by 16 from 256, then closes the file. sub_80A64A4 runs sub_80A6460
 * first. It then handles two 4-byte entries that start 264 bytes into the block pointed to by the
 * word at 50338684. sub_80A658C frees that same block and zeroes the word, so it has to run after
 * any use by sub_80A64A4. The last two are leaf helpers: one reads a halfword field and one masks
 * the top halfword of R0. Each routine adds to Cycles as it runs, services events once Cycles
 * reaches NextEvent, and after every call checks IsUnwinding before it goes on.
 */
using System;
using LibRecomp;
using static LibRecomp.Flags;
using static LibRecomp.Recomp;
using static LibRecomp.Loads;
using static LibRecomp.CPUTiming;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using marshal_addr_t = System.UInt32;
#pragma warning disable CS8625

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80A6460(RecompContext ctx) {
            // Address: 0x80a6460
            marshal_addr_t return_address = ctx.R14 & ~1u;

            // Prologue
            Cycles += 2 + ROMFetch(2, 3, 2, 2, 0);
            // Pending scheduler events run as soon as the prologue's cost reaches NextEvent,
            // before any stack memory is written.
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            {
                // Pushes R4–R7 and R14 as a 20-byte block below R13, with the lowest register at
                // the lowest address. The epilogue reads them back in the same order, so the two
                // layouts must stay in step. SequentialSaving takes back cycles for the five
                // back-to-back writes.
                marshal_addr_t addr = ctx.R13;
                addr -= 20;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                Cycles -= SequentialSaving(addr, 5);
            }
            // R13 is lowered only after the stores, which use a local copy of the address.
            ctx.R13 -= 20;

            ctx.R0 = 135362540;
            ctx.R1 = 139526144;
            // R14 is set to the address just past the call with bit 0 set, as the callee's return
            // link. The opened file comes back in R0.
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134898795; OpenFileAndGetFileDataPtr(ctx);
            // If an unwind is in progress and cannot resume at this call site, the routine returns
            // at once, with R13 still lowered and the saved registers left on the stack.
            if (IsUnwinding && !TryResumeAt(134898794)) {
                return;
            }
            Cycles += 1 + ROMFetch(3, 0, 1, 0, 1);
            // The file result is kept in R7 so it can be handed to CloseFile after the loop.
            ctx.R7 = ctx.R0;
            // 0x80 << 1 gives 256, the first value passed in R0 to sub_809971C.
            ctx.R5 = (uint)0x80;
            ctx.R5 <<= 1;
            // R4 takes the word at offset 4 of the opened file's structure and serves as the
            // moving record pointer.
            ctx.R4 = Word(ctx.R7 + 4, 472390696);
            // The counter is checked only after each decrement and exits once it turns negative,
            // so 12 gives 13 passes (12 down to -1). That means 13 calls with R5 = 256, 272, …,
            // 448 and R4 advancing a total of 832 bytes.
            ctx.R6 = (uint)12;
            do {
                // Each pass is charged its fetch cost and may service events before the call.
                Cycles += ROMFetch(5, 0, 0, 0, 0);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R0 = ctx.R5;
                {
                    // Copies R4 into R1 through an add of zero, which also updates C and V.
                    var tmp = ctx.R4;
                    var tmp2 = (uint)0;
                    ctx.R1 = tmp + tmp2;
                    ctx.C = ctx.R1 < tmp;
                    ctx.V = Signed((tmp ^ ctx.R1) & (tmp2 ^ ctx.R1)) < 0;
                }
                {
                    // R2 = 16, with N and Z updated from it.
                    var tmp = (uint)16;
                    ctx.N = Signed(tmp) < 0; ctx.Z = tmp == 0;
                    ctx.R2 = tmp;
                }
                // sub_809971C receives R0 = current R5, R1 = current record address, R2 = 16.
                Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134898815; sub_809971C(ctx);
                if (IsUnwinding && !TryResumeAt(134898814)) {
                    return;
                }
                Cycles += ROMFetch(8, 0, 0, 0, 0);
                // Adds 16, then keeps only the low 16 bits by shifting up and back down. For
                // example, 256 becomes 272.
                ctx.R0 = ctx.R5;
                ctx.R0 += 16;
                ctx.R0 <<= 16;
                ctx.R5 = (ushort)(ctx.R0 >> 16);
                // Moves to the next 64-byte record.
                ctx.R4 += 64;
                ctx.R6--;
                {
                    // Compares R6 with 0. N differs from V only when R6 is signed-negative, which
                    // first happens when it goes from 0 to 0xFFFFFFFF after the thirteenth call.
                    var tmp = ctx.R6;
                    var tmp2 = (uint)0;
                    var tmp3 = tmp - tmp2;
                    ctx.N = Signed(tmp3) < 0;
                    ctx.V = Signed((tmp ^ tmp2) & (tmp ^ tmp3)) < 0;
                }
                if (ctx.N != ctx.V) {
                    break;
                }
                // The taken backward branch costs an extra fetch.
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            {
                // Passes the saved file result back to CloseFile in R0.
                var tmp = ctx.R7;
                var tmp2 = (uint)0;
                ctx.R0 = tmp + tmp2;
                ctx.N = Signed(ctx.R0) < 0; ctx.Z = ctx.R0 == 0;
                ctx.C = ctx.R0 < tmp;
                ctx.V = Signed((tmp ^ ctx.R0) & (tmp2 ^ ctx.R0)) < 0;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0); ctx.R14 = 134898837; CloseFile(ctx);
            if (IsUnwinding && !TryResumeAt(134898836)) {
                return;
            }

            // Epilogue
            Cycles += 2 + ROMFetch(0, 0, 1, 1, 1);
            {
                // Restores R4–R7 from the four lowest words of the frame and moves R13 up 16
                // bytes.
                marshal_addr_t addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512);
                ctx.R5 = Read32(addr + 4, 1191200512);
                ctx.R6 = Read32(addr + 8, 1191200512);
                ctx.R7 = Read32(addr + 12, 1191200512);
                Cycles -= SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                // The saved link word is popped into R0 and used as the jump target.
                marshal_addr_t addr = ctx.R13;
                ctx.R0 = Read32(addr, 0);
                ctx.R13 = addr + 4;
            }
            {
                // A target equal to return_address (ignoring bit 0) ends the method normally. A
                // target inside the 66 bytes from 134898786 throws JumpError, and any other target
                // goes to IndirectJump. Because the subtraction is unsigned, addresses below the
                // start wrap to huge values and fail the < 66 test.
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) - 134898786 < 66) {
                        throw JumpError("sub_80A6460", 134898840, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
            ;
        }
        /// <summary>
        /// Keeps R4–R7 and R14 in a 20-byte block, then R8–R10 (copied through R5–R7) in a second
        /// 12-byte block below it. The exit pops the second block first. R7 walks a table of two
        /// 4-byte entries: a control halfword at +0 and a signed count at +2. Bits of the control
        /// halfword pick a data source and the flags that are passed on.
        /// </summary>
        public static void sub_80A64A4(RecompContext ctx) {
            marshal_addr_t return_address = ctx.R14 & ~1u;
            Cycles += 2 + ROMFetch(7, 3, 2, 2, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            {
                marshal_addr_t addr = ctx.R13;
                addr -= 20;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R5);
                Write32(addr + 8, ctx.R6);
                Write32(addr + 12, ctx.R7);
                Write32(addr + 16, ctx.R14);
                Cycles -= SequentialSaving(addr, 5);
            }
            ctx.R13 -= 20;
            // R8–R10 are held in R5–R7 for the push. R5–R7 were already saved by the first block,
            // so they can be overwritten here.
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            ctx.R5 = ctx.R8;
            {
                marshal_addr_t addr = ctx.R13;
                addr -= 12;
                Write32(addr, ctx.R5);
                Write32(addr + 4, ctx.R6);
                Write32(addr + 8, ctx.R7);
                Cycles -= SequentialSaving(addr, 3);
            }
            ctx.R13 -= 12;
            // R0 = word stored at 50338684, and R7 = R0 + 264 (132 << 1), the first table entry.
            ctx.R0 = 50338684;
            ctx.R0 = Word(ctx.R0, 4784201);
            ctx.R1 = (uint)132;
            ctx.R1 <<= 1;
            {
                var tmp = ctx.R0;
                var tmp2 = ctx.R1;
                var tmp3 = tmp + tmp2;
                ctx.N = Signed(tmp3) < 0; ctx.Z = tmp3 == 0;
                ctx.C = tmp3 < tmp;
                ctx.V = Signed((tmp ^ tmp3) & (tmp2 ^ tmp3)) < 0;
                ctx.R7 = tmp3;
            }
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // sub_80A6460 saves and restores R4–R7 itself, so R7 still points at the table after
            // this call.
            ctx.R14 = 134898877; sub_80A6460(ctx);
            if (IsUnwinding && !TryResumeAt(134898876)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            // R8 is the entry index and starts at 0.
            ctx.R0 = (uint)0;
            ctx.R8 = ctx.R0;
            do {
                Cycles += 1 + ROMFetch(2, 0, 1, 0, 1);
                if (Cycles >= NextEvent) {
                    HandleEvents(ctx);
                }
                ctx.R1 = (uint)2;
                // Reads the signed halfword at entry +2. Z or N != V means it is zero or negative,
                // and the entry is skipped. For example, 0xFFFF reads as -1 and is skipped.
                ctx.R0 = SignedHalfword(ctx.R7 + ctx.R1, 3712998735);
                {
                    var tmp = ctx.R0;
                    var tmp2 = (uint)0;
                    var tmp3 = tmp - tmp2;
                    ctx.N = Signed(tmp3) < 0; ctx.Z = tmp3 == 0;
                    ctx.V = Signed((tmp ^ tmp2) & (tmp ^ tmp3)) < 0;
                }
                if (ctx.Z || ctx.N != ctx.V) {
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + ROMFetch(18, 0, 1, 0, 1);
                    // R5 = unsigned control halfword at entry +0.
                    ctx.R5 = Halfword(ctx.R7, 807219229);
                    // R10 = (index + 29) & 0xFFFF, giving 29 for entry 0 and 30 for entry 1. It is
                    // later passed to sub_80997F4.
                    ctx.R0 = ctx.R8;
                    ctx.R0 += 29;
                    ctx.R0 <<= 16;
                    ctx.R0 >>= 16;
                    ctx.R10 = ctx.R0;
                    // R9 = ((index << 20) + (232 << 17)) >> 16, which is index * 16 + 464. That
                    // gives 464 for entry 0 and 480 for entry 1, passed later to sub_809971C.
                    ctx.R1 = ctx.R8;
                    ctx.R0 = ctx.R1 << 20;
                    ctx.R1 = (uint)232;
                    ctx.R1 <<= 17;
                    ctx.R0 += ctx.R1;
                    ctx.R0 >>= 16;
                    ctx.R9 = ctx.R0;
                    // 128 << 2 = 512, so this tests bit 9 of the control halfword.
                    ctx.R0 = (uint)128;
                    ctx.R0 <<= 2;
                    ctx.R1 = ctx.R0;
                    ctx.R0 = ctx.R5;
                    ctx.R0 &= ctx.R1;
                    var arg4 = ctx.R0;
                    var arg5 = (uint)0;
                    var arg6 = arg4 - arg5;
                    ctx.N = Signed(arg6) < 0;
                    ctx.Z = arg6 == 0;
                    ctx.C = arg4 >= arg5;
                    ctx.V = Signed((arg4 ^ arg5) & (arg4 ^ arg6)) < 0;
                    // When bit 9 is clear, the low byte of R5 indexes a table of 4-byte words at
                    // 135362804, and the word found there goes to OpenFileAndGetFileDataPtr as R0.
                    // For example, low byte 3 reads the word at 135362816. R2 then becomes the
                    // word at offset 4 of the result.
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        Cycles += 3 + ROMFetch(5, 2, 3, 1, 2);
                        ctx.R0 = (uint)0xFF;
                        ctx.R0 &= ctx.R5;
                        ctx.R0 <<= 2;
                        ctx.R1 = 135362804;
                        {
                            var tmp = ctx.R0;
                            var tmp2 = ctx.R1;
                            var tmp3 = tmp + tmp2;
                            ctx.N = Signed(tmp3) < 0; ctx.Z = tmp3 == 0;
                            ctx.C = tmp3 < tmp;
                            ctx.V = Signed((tmp ^ tmp3) & (tmp2 ^ tmp3)) < 0;
                            ctx.R0 = tmp3;
                        }
                        ctx.R0 = Word(ctx.R0, 4150589284);
                        ctx.R1 = 166068224;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134898983; OpenFileAndGetFileDataPtr(ctx);
                        if (IsUnwinding && !TryResumeAt(134898982)) {
                            return;
                        }
                        Cycles += 1 + ROMFetch(1, 0, 0, 0, 1);
                        ctx.R6 = ctx.R0;
                        ctx.R2 = Word(ctx.R6 + 4, 21561673);
                    } else {
                        // When bit 9 is set, the same file as in sub_80A6460 is opened (same R0
                        // and R1). R2 = data pointer + low byte * 64, which selects one 64-byte
                        // record; low byte 2 gives offset 128.
                        Cycles += 2 + ROMFetch(2, 2, 2, 1, 1);
                        ctx.R0 = 135362540;
                        ctx.R1 = 139526144;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134898937; OpenFileAndGetFileDataPtr(ctx);
                        if (IsUnwinding && !TryResumeAt(134898936)) {
                            return;
                        }
                        Cycles += 1 + ROMFetch(5, 0, 1, 0, 1);
                        ctx.R6 = ctx.R0;
                        ctx.R0 = (uint)0xFF;
                        ctx.R0 &= ctx.R5;
                        ctx.R0 <<= 6;
                        ctx.R1 = Word(ctx.R6 + 4, 3759267857);
                        ctx.R2 = ctx.R1 + ctx.R0;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    }
                    // Bit 12 (128 << 5 = 4096) is isolated and negated, and its top bit is taken.
                    // A nonzero 16-bit value turns into a negative 32-bit one, so R4 becomes 1 if
                    // the bit is set and 0 if not.
                    Cycles += ROMFetch(15, 0, 0, 0, 0);
                    ctx.R1 = 128;
                    ctx.R1 <<= 5;
                    ctx.R0 = ctx.R1;
                    ctx.R1 = ctx.R5;
                    ctx.R1 &= ctx.R0;
                    ctx.R1 <<= 16;
                    ctx.R1 >>= 16;
                    ctx.R1 = (uint)0 - ctx.R1;
                    ctx.R4 = ctx.R1 >> 31;
                    ctx.R1 = (uint)128;
                    ctx.R1 <<= 6;
                    ctx.R0 = ctx.R1;
                    // Bit 13 (128 << 6 = 8192) adds 2 to R4, so R4 ends in 0..3. R5 is overwritten
                    // here and not read again in this entry.
                    ctx.R5 &= ctx.R0;
                    ctx.Z = ctx.R5 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(2, 0, 0, 0, 0);
                        ctx.R0 = 2;
                        ctx.R4 |= ctx.R0;
                    }
                    Cycles += ROMFetch(5, 0, 0, 0, 0);
                    // sub_809971C gets R0 = R9, R1 = chosen data address, R2 = 16.
                    ctx.R0 = ctx.R9;
                    var arg9 = ctx.R2;
                    var arg10 = (uint)0;
                    var arg11 = arg9 + arg10;
                    ctx.C = arg11 < arg9;
                    ctx.V = Signed((arg9 ^ arg11) & (arg10 ^ arg11)) < 0;
                    ctx.R1 = arg11;
                    var arg12 = (uint)16;
                    ctx.N = Signed(arg12) < 0;
                    ctx.Z = arg12 == 0;
                    ctx.R2 = arg12;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134899031; sub_809971C(ctx);
                    if (IsUnwinding && !TryResumeAt(134899030)) {
                        return;
                    }
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    // sub_80997F4 gets R0 = R10 and R1 = the 0..3 flag value.
                    ctx.R0 = ctx.R10;
                    var arg13 = ctx.R4;
                    var arg14 = (uint)0;
                    var arg15 = arg13 + arg14;
                    ctx.N = Signed(arg15) < 0; ctx.Z = arg15 == 0;
                    ctx.C = arg15 < arg13;
                    ctx.V = Signed((arg13 ^ arg15) & (arg14 ^ arg15)) < 0;
                    ctx.R1 = arg15;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 134899039; sub_80997F4(ctx);
                    if (IsUnwinding && !TryResumeAt(134899038)) {
                        return;
                    }
                    Cycles += ROMFetch(2, 0, 0, 0, 0);
                    // Both branches left their opened file in R6. It is closed only when nonzero.
                    ctx.Z = ctx.R6 == 0;
                    if (ctx.Z) {
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += ROMFetch(3, 0, 0, 0, 0);
                        var arg16 = ctx.R6;
                        var arg17 = (uint)0;
                        var arg18 = arg16 + arg17;
                        ctx.N = Signed(arg18) < 0;
                        ctx.Z = arg18 == 0;
                        ctx.C = arg18 < arg16;
                        ctx.V = Signed((arg16 ^ arg18) & (arg17 ^ arg18)) < 0;
                        ctx.R0 = arg18;
                        Cycles += ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 134899049; CloseFile(ctx);
                        if (IsUnwinding && !TryResumeAt(134899048)) {
                            return;
                        }
                    }
                }
                Cycles += ROMFetch(6, 0, 0, 0, 0);
                // Advances the index and moves R7 to the next 4-byte entry.
                ctx.R0 = (uint)1;
                ctx.R8 += ctx.R0;
                ctx.R7 += 4;
                ctx.R1 = ctx.R8;
                {
                    // Compares the index with 1. The loop exits on !Z && N == V, meaning index >
                    // 1, so it visits entries 0 and 1 only.
                    var tmp = ctx.R1;
                    var tmp2 = (uint)1;
                    var tmp3 = tmp - tmp2;
                    ctx.N = Signed(tmp3) < 0; ctx.Z = tmp3 == 0;
                    ctx.C = tmp >= tmp2;
                    ctx.V = Signed((tmp ^ tmp2) & (tmp ^ tmp3)) < 0;
                }
                if (!ctx.Z && ctx.N == ctx.V) {
                    break;
                }
                Cycles += ROMFetch(1, 1, 0, 0, 0);
            } while (true);
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            {
                // The lower block (old R8–R10) is popped first into R3–R5 and moved back. Only
                // then can R4–R7 be popped from the block above it.
                marshal_addr_t addr = ctx.R13;
                ctx.R3 = Read32(addr, 1184974497);
                ctx.R4 = Read32(addr + 4, 1184974497);
                ctx.R5 = Read32(addr + 8, 1184974497);
                Cycles -= SequentialSaving(addr, 3);
                ctx.R13 = addr + 12;
            }
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            {
                marshal_addr_t addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512);
                ctx.R5 = Read32(addr + 4, 1191200512);
                ctx.R6 = Read32(addr + 8, 1191200512);
                ctx.R7 = Read32(addr + 12, 1191200512);
                Cycles -= SequentialSaving(addr, 4);
                ctx.R13 = addr + 16;
            }
            {
                marshal_addr_t addr = ctx.R13;
                ctx.R0 = Read32(addr, 0);
                ctx.R13 = addr + 4;
            }
            {
                // Same return check as in sub_80A6460, here with a 230-byte range from 134898854.
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) - 134898854 < 230) {
                        throw JumpError("sub_80A64A4", 134899072, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
            ;
        }
        /// <summary>
        /// Saves only R4 and R14 (8 bytes). R4 is the one register it keeps a value in after a
        /// call.
        /// </summary>
        public static void sub_80A658C(RecompContext ctx) {
            marshal_addr_t return_address = ctx.R14 & ~1u;
            Cycles += ROMFetch(0, 1, 2, 0, 0);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            {
                marshal_addr_t addr = ctx.R13;
                addr -= 8;
                Write32(addr, ctx.R4);
                Write32(addr + 4, ctx.R14);
                Cycles -= SequentialSaving(addr, 2);
            }
            ctx.R13 -= 8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // Runs a fixed chain of calls one after another. Only ResetSprites and nullsub_10 get
            // an explicit R0 (0). After each call it checks for an unwind and returns if it cannot
            // resume there.
            ctx.R14 = 134899091; sub_800DB7C(ctx);
            if (IsUnwinding && !TryResumeAt(134899090)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var arg0 = (uint)0;
            ctx.N = Signed(arg0) < 0;
            ctx.Z = arg0 == 0;
            ctx.R0 = arg0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899097; ResetSprites(ctx);
            if (IsUnwinding && !TryResumeAt(134899096)) {
                return;
            }
            Cycles += ROMFetch(3, 0, 0, 0, 0);
            var arg1 = (uint)0;
            ctx.N = Signed(arg1) < 0;
            ctx.Z = arg1 == 0;
            ctx.R0 = arg1;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899103; nullsub_10(ctx);
            if (IsUnwinding && !TryResumeAt(134899102)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899107; sub_8005180(ctx);
            if (IsUnwinding && !TryResumeAt(134899106)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899111; nullsub_12(ctx);
            if (IsUnwinding && !TryResumeAt(134899110)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899115; CopySpritesToOam(ctx);
            if (IsUnwinding && !TryResumeAt(134899114)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899119; nullsub_13(ctx);
            if (IsUnwinding && !TryResumeAt(134899118)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899123; sub_8005304(ctx);
            if (IsUnwinding && !TryResumeAt(134899122)) {
                return;
            }
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899127; nullsub_14(ctx);
            if (IsUnwinding && !TryResumeAt(134899126)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
            // R0 = word stored at 33797300, passed to CloseFile.
            ctx.R0 = 33797300;
            ctx.R0 = Word(ctx.R0, 4197186091);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899135; CloseFile(ctx);
            if (IsUnwinding && !TryResumeAt(134899134)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 1, 2, 1, 1);
            // R4 holds the address of the pointer word that sub_80A64A4 reads its table from. The
            // pointer itself goes to MemoryFree.
            ctx.R4 = 50338684;
            ctx.R0 = Word(ctx.R4, 4279500563);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134899143; MemoryFree(ctx);
            if (IsUnwinding && !TryResumeAt(134899142)) {
                return;
            }
            Cycles += 2 + ROMFetch(1, 1, 1, 2, 0);
            {
                // After the free, the store through R4 writes 0 into the pointer word. Then R4 and
                // the return link are popped.
                var arg2 = (uint)0;
                ctx.N = Signed(arg2) < 0;
                ctx.Z = arg2 == 0;
                ctx.R0 = arg2;
                Write32(ctx.R4, ctx.R0);
                marshal_addr_t addr = ctx.R13;
                ctx.R4 = Read32(addr, 1191200512);
                ctx.R13 = addr + 4;
                addr = ctx.R13;
                ctx.R0 = Read32(addr, 3031741620);
                ctx.R13 = addr + 4;
            }
            {
                // Return check with a 74-byte range from 134899086.
                var target = ctx.R0;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) - 134899086 < 74) {
                        throw JumpError("sub_80A658C", 134899150, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
            ;
        }
        /// <summary>
        /// Leaf routine with no stack frame. It returns the halfword at R0 + 0x50 (80) in R0; for
        /// example, R0 = 0x02000000 reads the halfword at 0x02000050.
        /// </summary>
        public static void sub_80A65D8(RecompContext ctx) {
            marshal_addr_t return_address = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            {
                var tmp = ctx.R0;
                var tmp2 = (uint)0x50;
                var tmp3 = tmp + tmp2;
                ctx.N = Signed(tmp3) < 0; ctx.Z = tmp3 == 0;
                ctx.C = tmp3 < tmp;
                ctx.V = Signed((tmp ^ tmp3) & (tmp2 ^ tmp3)) < 0;
                ctx.R0 = tmp3;
            }
            ctx.R0 = Halfword(ctx.R0, 0);
            {
                // Returns through R14 directly. Only a target inside its own 4-byte range throws.
                var target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) - 134899162 < 4) {
                        throw JumpError("sub_80A65D8", 134899164, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
            ;
        }
        /// <summary>
        /// Leaf routine that returns R0 &gt;&gt; 16 masked with 13183 (0x337F). For example,
        /// 0xFFFF0000 gives 0xFFFF &amp; 0x337F = 0x337F.
        /// </summary>
        public static void sub_80A65E0(RecompContext ctx) {
            marshal_addr_t return_address = ctx.R14 & ~1u;
            Cycles += 1 + ROMFetch(4, 1, 1, 0, 1);
            if (Cycles >= NextEvent) {
                HandleEvents(ctx);
            }
            ctx.R0 = ctx.R0 >> 16;
            ctx.R2 = 13183;
            // R1 takes the mask through an add of zero, which also updates C and V.
            var arg0 = ctx.R2;
            var arg1 = (uint)0;
            var arg2 = arg0 + arg1;
            ctx.C = arg2 < arg0;
            ctx.V = Signed((arg0 ^ arg2) & (arg1 ^ arg2)) < 0;
            ctx.R1 = arg2;
            // The AND leaves its result in R0 and updates N and Z.
            var arg3 = ctx.R0 & ctx.R1;
            ctx.N = Signed(arg3) < 0;
            ctx.Z = arg3 == 0;
            ctx.R0 = arg3;
            {
                // Returns through R14. A target inside its own 14-byte range throws JumpError.
                var target = ctx.R14;
                Cycles += JumpCycles(target, (target & 1) != 0);
                if ((target & ~1u) != return_address) {
                    if ((target & ~1u) - 134899170 < 14) {
                        throw JumpError("sub_80A65E0", 134899176, target);
                    }
                    IndirectJump(ctx, target);
                    return;
                }
            }
            ;
        }
    }
}
