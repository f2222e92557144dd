/*
 * Runs one party-menu handler step on the register context (R0–R14 and the N/Z/C/V flags),
 * charging Cycles for each block. It saves R4–R6 and R14, reserves 20 bytes of locals, clears the
 * word at SP+12 and calls sub_801A6E8. It passes the structure pointer stored at 0x203b2b8, plus
 * 0xcc, to sub_8012FD8; when that result's low byte is zero, sub_8013114 writes a value to SP+12.
 * That value then chooses the path: 11 runs an item sequence ending in SetPartyListMenuState, 4
 * calls sub_8099690 and sets state 0x15, 1 sets state 0x13, and any other value goes straight to
 * the epilogue.
 */
using System;
using System.Runtime.CompilerServices;
using LibRecomp;
using static AGBModern.Scheduler;
using static AGBModern.Memory;
using static LibRecomp.Loads;

namespace RecompiledFuncs {
    public static unsafe partial class Funcs {
        public static partial class Original {
            public static void PartyListMenu_HandleMenu2(RecompContext ctx) {
                // R14 with the Thumb bit cleared; the epilogue compares the popped return address
                // with it to decide between a plain return and Recomp.IndirectJump.
                uint ra = ctx.R14 & 0xFFFF_FFFE;
                Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
                // Pending scheduler events are serviced once the cycle counter reaches NextEvent,
                // before any register or memory work.
                if (Cycles >= NextEvent) {
                    Recomp.HandleEvents(ctx);
                }
                uint r13 = ctx.R13;
                // Push of R4, R5, R6 and R14 in ascending order at SP-16..SP-4; SequentialSaving
                // refunds the cheaper sequential accesses of the four-word store.
                uint r0 = r13 - 16;
                Write32(r0, ctx.R4);
                Write32(r0 + 4, ctx.R5);
                Write32(r0 + 8, ctx.R6);
                Write32(r0 + 12, ctx.R14);
                Cycles -= CPUTiming.SequentialSaving(r0, 4);
                ctx.R13 = r13 - 16;
                // 20 bytes of locals under the saved registers: a word at SP+0, bytes at SP+4 and
                // SP+8, the dispatch word at SP+12 and a buffer starting at SP+16.
                ctx.R13 = ctx.R13 - 20;
                r0 = 0x0;
                ctx.N = (int)r0 < 0;
                ctx.Z = r0 == 0;
                ctx.R0 = r0;
                // Presetting SP+12 to 0 matters when sub_8013114 is skipped: the dispatch then
                // reads 0, which matches none of 1, 4 or 11, so control goes straight to the
                // epilogue.
                Write32(ctx.R13 + 12, ctx.R0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // Each call sets R14 to the return point with bit 0 set. If unwinding is active
                // and TryResumeAt rejects this point, the method returns at once and skips the
                // register restore.
                ctx.R14 = 0x8026c21;
                Funcs.sub_801A6E8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c20)) {
                    return;
                }
                Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
                ctx.R4 = 0x203b2b8;
                ctx.R0 = Word(ctx.R4, 0xf7ecf7ec);
                uint lhs = ctx.R0;
                uint rhs = 0xcc;
                uint result = lhs + rhs;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.C = result < lhs;
                ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026c2b;
                Funcs.sub_8012FD8(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c2a)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                // Shifting left by 24 keeps only the low byte for the zero test. For example, a
                // result of 0x100 becomes 0 and takes the branch that calls sub_8013114.
                ctx.R0 = ctx.R0 << 24;
                result = ctx.R0;
                ctx.Z = result == 0;
                if (!ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                    ctx.R0 = Word(ctx.R4, 0xa903a903);
                    lhs = ctx.R0;
                    rhs = 0xcc;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    // R1 points at the SP+12 local, so sub_8013114 gets its output slot as the
                    // second argument.
                    ctx.R1 = ctx.R13 + 12;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026c3b;
                    Funcs.sub_8013114(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c3a)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R1 = Word(ctx.R13 + 12, 0xd001d001);
                    // The value from SP+12 is compared with 1. Any other value, for example 4, is
                    // also stored at offset 116 of the structure; a 1 is not stored there.
                    result = ctx.R1 - 1;
                    ctx.Z = result == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                        ctx.R0 = Word(ctx.R4, 0x98039803);
                        Write32(ctx.R0 + 116, ctx.R1);
                    }
                }
                Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // The dispatch value is reloaded from SP+12 because the calls above may have
                // overwritten R0.
                ctx.R0 = Word(ctx.R13 + 12, 0xd044d044);
                lhs = ctx.R0;
                rhs = 4;
                result = lhs - rhs;
                ctx.Z = result == 0;
                ctx.C = lhs >= rhs;
                ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                if (ctx.Z) {
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                } else {
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 4;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Signed greater-than: values above 4 go on to the compare with 11. Values
                    // below 4, including negative ones as int, are tested for 1.
                    if (!ctx.Z && ctx.N == ctx.V) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                        lhs = ctx.R0;
                        rhs = 1;
                        result = lhs - rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = lhs >= rhs;
                        ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                        // A value of exactly 1 goes to L_0 (state 0x13). Values 0, 2, 3 and
                        // negatives go straight to L_1.
                        if (ctx.Z) {
                            Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                            goto L_0;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_1;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    lhs = ctx.R0;
                    rhs = 11;
                    result = lhs - rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = lhs >= rhs;
                    ctx.V = (int)((lhs ^ rhs) & (lhs ^ result)) < 0;
                    // Of the values above 4, only 11 runs the item sequence below; the rest, for
                    // example 5 or 12, return without further calls.
                    if (!ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L_1;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(2, 1, 2, 0, 1);
                    // R6 holds the menu state passed at the end of this sequence. It is 0xf unless
                    // the held-item step below changes it to 0x10.
                    ctx.R6 = 0xf;
                    ctx.N = (int)ctx.R6 < 0;
                    ctx.Z = ctx.R6 == 0;
                    ctx.R0 = 0x14d;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026c65;
                    Funcs.PlaySound(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c64)) {
                        return;
                    }
                    Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
                    // R5 keeps 0x203b2b8 through the rest of the sequence. Each use rereads the
                    // structure pointer stored there, because the calls in between may change the
                    // structure.
                    ctx.R5 = 0x203b2b8;
                    ctx.R0 = Word(ctx.R5, 0xf06af06a);
                    // ShiftItemsDownFrom takes the word at offset 12 of the structure.
                    ctx.R0 = Word(ctx.R0 + 12, 0xfac5fac5);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026c6f;
                    Funcs.ShiftItemsDownFrom(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c6e)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026c73;
                    Funcs.FillInventoryGaps(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c72)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                    ctx.R1 = Word(ctx.R5, 0x28002800);
                    // A nonzero byte at offset 20 of the structure causes a call to
                    // AddHeldItemToInventory with the address of that byte, and switches the final
                    // state to 0x10.
                    ctx.R0 = Read8(ctx.R1 + 20, 0xd004d004);
                    result = ctx.R0;
                    ctx.Z = result == 0;
                    if (ctx.Z) {
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    } else {
                        Cycles += CPUTiming.ROMFetch(4, 0, 0, 0, 0);
                        ctx.R0 = ctx.R1;
                        lhs = ctx.R0;
                        rhs = 0x14;
                        result = lhs + rhs;
                        ctx.N = (int)result < 0;
                        ctx.Z = result == 0;
                        ctx.C = result < lhs;
                        ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                        ctx.R0 = result;
                        Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        ctx.R14 = 0x8026c83;
                        Funcs.AddHeldItemToInventory(ctx);
                        if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c82)) {
                            return;
                        }
                        Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                        ctx.R6 = 0x10;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                    // R4 becomes the SP+16 buffer. BulkItemToItem receives it in R0 and
                    // structure+16 in R1.
                    ctx.R4 = ctx.R13 + 16;
                    ctx.R1 = Word(ctx.R5, 0x1c201c20);
                    ctx.R1 = ctx.R1 + 16;
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026c91;
                    Funcs.BulkItemToItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026c90)) {
                        return;
                    }
                    Cycles += 1 + CPUTiming.ROMFetch(6, 4, 3, 2, 0);
                    ctx.R1 = 0x0;
                    // Locals for sub_8090E14 are set up: word 0 at SP, byte 0 at SP+4, byte 1 at
                    // SP+8 and byte 1 at the start of the SP+16 buffer. The call gets
                    // R0=0x202dea8, R1=SP+16 and R2=SP.
                    Write32(ctx.R13, ctx.R1);
                    ctx.R0 = ctx.R13;
                    Write8(ctx.R0 + 4, (byte)ctx.R1);
                    ctx.R1 = ctx.R13;
                    ctx.R0 = 0x1;
                    Write8(ctx.R1 + 8, (byte)ctx.R0);
                    Write8(ctx.R4, (byte)ctx.R0);
                    ctx.R0 = 0x202dea8;
                    lhs = ctx.R4;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    ctx.R2 = ctx.R13;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026cab;
                    Funcs.sub_8090E14(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026caa)) {
                        return;
                    }
                    Cycles += 2 + CPUTiming.ROMFetch(2, 0, 2, 0, 2);
                    ctx.R1 = Word(ctx.R5, 0x5e885e88);
                    ctx.R2 = 0xa;
                    // The signed halfword at offset 10 of the structure goes in R0, with
                    // structure+16 in R1, as the arguments to GivePokemonItem.
                    ctx.R0 = SignedHalfword(ctx.R1 + ctx.R2, 0xf066f066);
                    lhs = ctx.R1;
                    rhs = 0x10;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R1 = result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026cb7;
                    Funcs.GivePokemonItem(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cb6)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026cbb;
                    Funcs.sub_801A928(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cba)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026cbf;
                    Funcs.nullsub_104(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cbe)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                    // R0 takes R6, so the state set here is 0xf, or 0x10 when the held-item branch
                    // ran.
                    lhs = ctx.R6;
                    rhs = 0;
                    result = lhs + rhs;
                    ctx.N = (int)result < 0;
                    ctx.Z = result == 0;
                    ctx.C = result < lhs;
                    ctx.V = (int)((lhs ^ result) & (rhs ^ result)) < 0;
                    ctx.R0 = result;
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R14 = 0x8026cc5;
                    Funcs.SetPartyListMenuState(ctx);
                    if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cc4)) {
                        return;
                    }
                    Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L_1;
                }
                // Reached only when the dispatch value is 4: sub_8099690 is called with R0=0 and
                // then the state is set to 0x15.
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x0;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026cdb;
                Funcs.sub_8099690(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026cda)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x15;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026ce1;
                Funcs.SetPartyListMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026ce0)) {
                    return;
                }
                Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L_1;
            // Target for a dispatch value of 1: the menu state is set to 0x13.
            L_0:;
                Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
                result = 0x13;
                ctx.N = (int)result < 0;
                ctx.Z = result == 0;
                ctx.R0 = result;
                Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x8026ce9;
                Funcs.SetPartyListMenuState(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x8026ce8)) {
                    return;
                }
            // Shared epilogue: the 20 bytes of locals are freed, R4–R6 are restored and the saved
            // R14 is popped into R0. On return, R0 holds that address, not a result from an
            // earlier call.
            L_1:;
                Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
                ctx.R13 = ctx.R13 + 20;
                uint sp = ctx.R13;
                ctx.R4 = Read32(sp, 0x47004700);
                ctx.R5 = Read32(sp + 4, 0x47004700);
                ctx.R6 = Read32(sp + 8, 0x47004700);
                Cycles -= CPUTiming.SequentialSaving(sp, 3);
                ctx.R13 = sp + 12;
                sp = ctx.R13;
                ctx.R0 = Read32(sp, 0xb500b500);
                ctx.R13 = sp + 4;
                uint target = ctx.R0;
                Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
                // A popped address other than the caller's return point is sent to
                // Recomp.IndirectJump. If it falls inside this method's own range
                // 0x8026c16..0x8026cef, JumpError is thrown instead.
                if ((target & 0xFFFF_FFFE) != ra) {
                    if ((target & 0xFFFF_FFFE) - 0x8026c16 < 0xda) {
                        throw Recomp.JumpError(nameof(PartyListMenu_HandleMenu2), 0x8026cee, target);
                    }
                    Recomp.IndirectJump(ctx, target);
                }
            }
        }
    }
}
