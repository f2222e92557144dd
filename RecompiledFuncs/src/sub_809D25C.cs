/*
 * Advances a state block at 0x020399E8 in four stages on each call. It works on the guest
 * registers and flags held in ctx and charges every instruction fetch to Scheduler.Cycles. The
 * word at offset 0 picks one of three callees, and a callee result whose low halfword is 0xFFFF
 * clears that word. The word at offset 8 moves the pair at 20/24 toward the pair at 28/32 by a
 * delta, by counted steps or by a direct copy, and the word at offset 36 refreshes the offsets at
 * 52/56 on a countdown kept at 48. When sub_80A579C reports success, the moved pair plus offsets
 * is bounded by the two pairs it filled, then scaled and stored at 60/64 with a flag byte at 68.
 */
using System;
using System.Numerics;
using System.Runtime.Intrinsics.X86;
using System.Runtime.CompilerServices;
using AGBModern;
using LibRecomp;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Takes all input from ctx and fixed memory, keeps R4, R5 and R6 for its caller, and
        /// leaves by the link value saved at entry.
        /// </summary>
        public static void sub_809D25C(RecompContext ctx) {
            // The caller's return address with bit 0 cleared, kept so the epilogue can tell a
            // plain return from a jump to anywhere else.
            var HResult = ctx.R14 & ~1U;
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 2, 2, 1, 1);
            // Pending events are serviced before the body runs, once the cycle counter has reached
            // the next scheduled event.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
                // R4, R5, R6 and R14 are stored upward from 16 bytes below the stack pointer, R4
                // lowest; the epilogue reads them back in the same order, and the saved R14
                // becomes the return target.
                uint ofs = ctx.R13;
                var addr = ofs - 16;
                Memory.Write32(addr, ctx.R4);
                Memory.Write32(addr + 4, ctx.R5);
                Memory.Write32(addr + 8, ctx.R6);
                Memory.Write32(addr + 12, ctx.R14);
                // The four stores form one sequential burst, so SequentialSaving credits back part
                // of the cycles charged above.
                Scheduler.Cycles -= CPUTiming.SequentialSaving(addr, 4);
            ctx.R13 -= 16;
            // Reserves 36 bytes of locals: sp+0 holds the stacked fifth argument, sp+4/8 the delta
            // pair, sp+12/16 a callee output pair, and sp+20..27 and sp+28..35 the two pairs
            // filled by sub_80A579C.
            ctx.R13 -= 36;
            ctx.R4 = 0x020399E8;
            // The first state word at B+0 drives a switch. The value 2 falls through to the
            // sub_80AC448 block, 3 goes to L1, 1 goes to L0, and 0 or anything from 4 up skips
            // straight to L3 without a call.
            ctx.R0 = Loads.Word(ctx.R4, 3490828305U);
            uint __v0 = ctx.R0 - 2;
            ctx.Z = __v0 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v1 = ctx.R0;
                uint __v2 = 2;
                uint __v3 = __v1 - __v2;
                ctx.Z = __v3 == 0;
                // C && !Z means unsigned greater than 2. For R0 = 5, 5 - 2 = 3 gives C true and Z
                // false, so the code tests for 3; for R0 = 0 or 1, C is false and it tests for 1.
                ctx.C = __v1 >= __v2;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __v4 = ctx.R0 - 1;
                    ctx.Z = __v4 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L0;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L3;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v5 = ctx.R0 - 3;
                ctx.Z = __v5 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
                L0:
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
                ctx.R1 = 4;
                ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 823931164U);
                ctx.R1 = ctx.R4;
                uint __v6 = ctx.R1;
                uint __v7 = 28;
                uint __v8 = __v6 + __v7;
                ctx.N = ((int)__v8 < 0);
                ctx.Z = __v8 == 0;
                ctx.C = ((__v8 < __v6));
                ctx.V = (int)((__v6 ^ __v8) & (__v7 ^ __v8)) < 0;
                ctx.R1 = __v8;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The link register gets the address after the call with bit 0 set, while
                // TryResumeAt is given the same address with bit 0 clear.
                ctx.R14 = 0x809D28B;
                Funcs.sub_80A8FD8(ctx);
                // If the runtime is unwinding and cannot resume at the address after the call, the
                // routine returns at once, skipping its epilogue, so the saved registers and the
                // 52 bytes of stack are not restored here.
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D28A)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                // The callee's R0 goes to the shared test at L2.
                goto L2;
            }
            // Block for state 2: it builds the same arguments as L0 and L1, but calls sub_80AC448.
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 823931164U);
            ctx.R1 = ctx.R4;
            uint __v9 = ctx.R1;
            uint __v10 = 28;
            uint __v11 = __v9 + __v10;
            ctx.N = ((int)__v11 < 0);
            ctx.Z = __v11 == 0;
            ctx.C = ((__v11 < __v9));
            ctx.V = (int)((__v9 ^ __v11) & (__v10 ^ __v11)) < 0;
            ctx.R1 = __v11;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D299;
            Funcs.sub_80AC448(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D298)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // Block for state 3: same arguments, calls sub_80AD360, then falls into L2 with no
            // jump.
            L1:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            ctx.R1 = 4;
            ctx.R0 = Loads.SignedHalfword(ctx.R4 + ctx.R1, 823931164U);
            ctx.R1 = ctx.R4;
            uint __v12 = ctx.R1;
            uint __v13 = 28;
            uint __v14 = __v12 + __v13;
            ctx.N = ((int)__v14 < 0);
            ctx.Z = __v14 == 0;
            ctx.C = ((__v14 < __v12));
            ctx.V = (int)((__v12 ^ __v14) & (__v13 ^ __v14)) < 0;
            ctx.R1 = __v14;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D2A7;
            Funcs.sub_80AD360(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D2A6)) return;
            // Shared test of the callee result left in R0 by whichever of the three calls ran.
            L2:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
            // Shifting left by 16 keeps only the low halfword, so the compare asks whether that
            // halfword is 0xFFFF. For example, 0x0003FFFF becomes 0xFFFF0000 and matches, while
            // 0x0000FFFE does not.
            ctx.R0 = ctx.R0 << 16;
            ctx.R1 = 0xFFFF0000;
            uint __v15 = ctx.R0 - ctx.R1;
            ctx.Z = __v15 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 0;
                // Clearing B+0 makes the next call take the path with no callee, until other code
                // sets the word again.
                Memory.Write32(ctx.R4, ctx.R0);
            }
            // The second stage always runs: it is reached from every branch of the first switch.
            L3:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R4 = 0x020399E8;
            // The second state word at B+8 picks the movement: 1 goes to L4, 2 to the stepped
            // block after L5, 3 to L5, and any other value to L6.
            ctx.R0 = Loads.Word(ctx.R4 + 8, 3494760525U);
            uint __v16 = ctx.R0 - 2;
            ctx.Z = __v16 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v17 = ctx.R0;
                uint __v18 = 2;
                uint __v19 = __v17 - __v18;
                ctx.Z = __v19 == 0;
                ctx.C = __v17 >= __v18;
                if (ctx.C && !ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    uint __v20 = ctx.R0 - 1;
                    ctx.Z = __v20 == 0;
                    if (ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L4;
                    }
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L6;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v21 = ctx.R0 - 3;
                ctx.Z = __v21 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L5;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L6;
                // Mode 1: target minus current for each axis goes into sp+4 and sp+8.
                L4:
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(2, 2, 3, 4, 1);
                ctx.R0 = Loads.Word(ctx.R4 + 28, 440408640U);
                ctx.R1 = Loads.Word(ctx.R4 + 20, 2416021505U);
                ctx.R0 -= ctx.R1;
                Memory.Write32(ctx.R13 + 4, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R4 + 32, 440408640U);
                ctx.R1 = Loads.Word(ctx.R4 + 24, 2416087042U);
                uint __v22 = ctx.R0;
                uint __v23 = ctx.R1;
                uint __v24 = __v22 - __v23;
                ctx.N = ((int)__v24 < 0);
                ctx.Z = __v24 == 0;
                ctx.C = ((__v22 >= __v23));
                ctx.V = (int)((__v22 ^ __v23) & (__v22 ^ __v24)) < 0;
                ctx.R0 = __v24;
                Memory.Write32(ctx.R13 + 8, ctx.R0);
                // R0 points at the delta pair and R1 carries the word at B+12. The pair is read
                // back from memory after the call, so whatever the callee leaves there is what
                // gets tested and applied.
                ctx.R1 = Loads.Word(ctx.R4 + 12, 4150654821U);
                ctx.R0 = ctx.R13 + 4;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809D2EB;
                Funcs.ClampPixelPos(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D2EA)) return;
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // Only when both words of the pair are zero does the mode end; otherwise the
                // position moves by the pair.
                ctx.R0 = Loads.Word(ctx.R13 + 4, 3506753796U);
                uint __v25 = ctx.R0;
                ctx.Z = __v25 == 0;
                if (!ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                    ctx.R0 = Loads.Word(ctx.R13 + 8, 3506557185U);
                    uint __v26 = ctx.R0;
                    ctx.Z = __v26 == 0;
                    if (!ctx.Z) {
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    }
                    else {
                        Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 1, 0, 0);
                        // R0 is zero here because the branch was taken on it, so this store resets
                        // B+8 and leaves the position untouched.
                        Memory.Write32(ctx.R4 + 8, ctx.R0);
                        Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                        goto L7;
                    }
                }
                // The pair at sp+4/8 is added to the current position at B+20/24; R2 is reloaded
                // with the block address because R4 may not survive the call.
                Scheduler.Cycles += 5 + CPUTiming.ROMFetch(1, 3, 3, 4, 1);
                ctx.R2 = 0x020399E8;
                ctx.R0 = Loads.Word(ctx.R2 + 20, 406853696U);
                ctx.R1 = Loads.Word(ctx.R13 + 4, 1632657744U);
                ctx.R0 += ctx.R1;
                Memory.Write32(ctx.R2 + 20, ctx.R0);
                ctx.R0 = Loads.Word(ctx.R2 + 24, 406853696U);
                ctx.R1 = Loads.Word(ctx.R13 + 8, 1636852112U);
                ctx.R0 += ctx.R1;
                Memory.Write32(ctx.R2 + 24, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
                // Mode 3: the step count for a stepped move is set up from the distance between
                // current and target.
                L5:
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 0, 1, 1, 1);
                ctx.R1 = Loads.Word(ctx.R4 + 28, 436738568U);
                ctx.R0 = Loads.Word(ctx.R4 + 20, 671098880U);
                ctx.R0 = ctx.R1 - ctx.R0;
                uint __v27 = ctx.R0;
                uint __v28 = 0;
                uint __v29 = __v27 - __v28;
                ctx.N = ((int)__v29 < 0);
                ctx.V = (int)((__v27 ^ __v28) & (__v27 ^ __v29)) < 0;
                // A negative difference gets 255 added before the arithmetic shift by 8, so the
                // division by 256 rounds toward zero. For example, -300 becomes -45 and shifts to
                // -1, where a plain shift would give -2.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R0 = ctx.R0 + 255;
                }
                Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 0, 1, 1, 1);
                ctx.R2 = (uint)((int)ctx.R0 >> 8);
                ctx.R1 = Loads.Word(ctx.R4 + 32, 436804105U);
                ctx.R0 = Loads.Word(ctx.R4 + 24, 687876352U);
                ctx.R1 = ctx.R1 - ctx.R0;
                uint __v30 = ctx.R1;
                uint __v31 = 0;
                uint __v32 = __v30 - __v31;
                ctx.N = ((int)__v32 < 0);
                ctx.V = (int)((__v30 ^ __v31) & (__v30 ^ __v32)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint __v33 = ctx.R1;
                    uint __v34 = 255;
                    uint __v35 = __v33 + __v34;
                    ctx.V = (int)((__v33 ^ __v35) & (__v34 ^ __v35)) < 0;
                    ctx.R1 = __v35;
                }
                // Both rounded quotients are shifted back left by 8, so each difference ends as a
                // multiple of 256 rounded toward zero; for example, 1000 gives 3 and then 768.
                Scheduler.Cycles += CPUTiming.ROMFetch(5, 0, 0, 0, 0);
                ctx.R1 = (uint)((int)ctx.R1 >> 8);
                ctx.R0 = ctx.R2 << 8;
                uint __v36 = ctx.R1 << 8;
                ctx.N = ((int)__v36 < 0);
                ctx.Z = __v36 == 0;
                ctx.C = ((ctx.R1 & 0x01000000) != 0);
                ctx.R1 = __v36;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809D339;
                // FP24_8_Hypot receives the two rounded differences in R0 and R1 and returns its
                // result in R0.
                Funcs.FP24_8_Hypot(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D338)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v37 = ctx.R0;
                uint __v38 = 0;
                uint __v39 = __v37 - __v38;
                ctx.N = ((int)__v39 < 0);
                ctx.V = (int)((__v37 ^ __v38) & (__v37 ^ __v39)) < 0;
                // The result is rounded toward zero to a multiple of 256 in the same way, with the
                // 255 bias applied only when it is negative.
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    uint __v40 = ctx.R0;
                    uint __v41 = 255;
                    uint __v42 = __v40 + __v41;
                    ctx.V = (int)((__v40 ^ __v42) & (__v41 ^ __v42)) < 0;
                    ctx.R0 = __v42;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 2, 0, 1);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                uint __v43 = ctx.R0 << 8;
                ctx.N = ((int)__v43 < 0);
                ctx.Z = __v43 == 0;
                ctx.C = ((ctx.R0 & 0x01000000) != 0);
                ctx.R0 = __v43;
                // __divsi3 divides the rounded result by the word at B+12 as signed values. For
                // example, a callee result of 928 rounds to 768, and with 256 at B+12 the count is
                // 3.
                ctx.R1 = Loads.Word(ctx.R4 + 12, 4240243900U);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 0x809D349;
                Funcs.__divsi3(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D348)) return;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // The quotient is stored at B+16 as the remaining step count; a zero or negative
                // quotient is replaced by 1, so the stepped move always runs at least once.
                Memory.Write32(ctx.R4 + 16, ctx.R0);
                uint __v44 = ctx.R0;
                uint __v45 = 0;
                uint __v46 = __v44 - __v45;
                ctx.N = ((int)__v46 < 0);
                ctx.Z = __v46 == 0;
                ctx.V = (int)((__v44 ^ __v45) & (__v44 ^ __v46)) < 0;
                if (!ctx.Z && ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    ctx.R0 = 1;
                    Memory.Write32(ctx.R4 + 16, ctx.R0);
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R0 = 2;
                // Mode becomes 2, and execution falls into the stepped block below, so the first
                // step happens in this same call.
                Memory.Write32(ctx.R4 + 8, ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 2, 4, 0, 2);
            // The stepped call gets R0 = sp+12 for the output pair, R1 = B+20 for the current
            // pair, R2 = B+28 for the target pair, R3 = the count at B+16, and the value 1 at sp+0
            // as a stacked fifth argument.
            ctx.R0 = ctx.R13 + 12;
            ctx.R1 = 0x020399FC;
            ctx.R2 = ctx.R1;
            ctx.R2 += 8;
            // R5 is set to B as 0x020399FC minus 20 and is used for all later B-relative accesses
            // in this block.
            ctx.R5 = ctx.R1;
            uint __v47 = ctx.R5;
            uint __v48 = 20;
            uint __v49 = __v47 - __v48;
            ctx.C = ((__v47 >= __v48));
            ctx.V = (int)((__v47 ^ __v48) & (__v47 ^ __v49)) < 0;
            ctx.R5 = __v49;
            ctx.R3 = Loads.Word(ctx.R5 + 16, 2483065856U);
            uint __v50 = 1;
            ctx.N = ((int)__v50 < 0);
            ctx.Z = __v50 == 0;
            ctx.R4 = __v50;
            Memory.Write32(ctx.R13, ctx.R4);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D36D;
            Funcs.InterpolatePixelPos(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D36C)) return;
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 4, 1);
            // The two words the callee wrote at sp+12/16 replace the current position at B+20/24.
            ctx.R0 = Loads.Word(ctx.R13 + 12, 1634230632U);
            ctx.R1 = Loads.Word(ctx.R13 + 16, 1638490537U);
            Memory.Write32(ctx.R5 + 20, ctx.R0);
            Memory.Write32(ctx.R5 + 24, ctx.R1);
            ctx.R0 = Loads.Word(ctx.R5 + 16, 1630036264U);
            // The count at B+16 drops by one each call; mode 2 continues while it stays above
            // zero, and at zero or below B+8 is cleared.
            ctx.R0 -= 1;
            Memory.Write32(ctx.R5 + 16, ctx.R0);
            uint __v51 = ctx.R0;
            uint __v52 = 0;
            uint __v53 = __v51 - __v52;
            ctx.N = ((int)__v53 < 0);
            ctx.Z = __v53 == 0;
            ctx.V = (int)((__v51 ^ __v52) & (__v51 ^ __v53)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L7;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
            ctx.R0 = 0;
            Memory.Write32(ctx.R5 + 8, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L7;
            // Mode 0 or any unhandled value snaps the current position to the target by copying
            // B+28/32 into B+20/24, then falls into L7.
            L6:
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 0, 4, 1);
            ctx.R2 = 0x020399E8;
            ctx.R0 = Loads.Word(ctx.R2 + 28, 1632657744U);
            ctx.R1 = Loads.Word(ctx.R2 + 32, 1636917649U);
            Memory.Write32(ctx.R2 + 20, ctx.R0);
            Memory.Write32(ctx.R2 + 24, ctx.R1);
            // Third stage: the offset word at B+36 has three cases. The value 1 uses fixed-period
            // random offsets, 2 uses scaled offsets with a stored period, and any other value
            // zeroes both offsets.
            L7:
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(2, 1, 1, 1, 1);
            ctx.R5 = 0x020399E8;
            ctx.R0 = Loads.Word(ctx.R5 + 36, 3490107398U);
            uint __v54 = ctx.R0 - 1;
            ctx.Z = __v54 == 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint __v55 = ctx.R0 - 2;
                ctx.Z = __v55 == 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L8;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 1, 0, 0);
                // The zero in R0 is also what L9 stores at B+56, so both B+52 and B+56 end up
                // zero.
                ctx.R0 = 0;
                Memory.Write32(ctx.R5 + 52, ctx.R0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L9;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // The countdown at B+48 is decremented every call; while it stays positive, the jump
            // to L10 keeps the existing offsets.
            ctx.R0 = Loads.Word(ctx.R5 + 48, 1663591208U);
            ctx.R0 -= 1;
            Memory.Write32(ctx.R5 + 48, ctx.R0);
            uint __v56 = ctx.R0;
            uint __v57 = 0;
            uint __v58 = __v56 - __v57;
            ctx.N = ((int)__v58 < 0);
            ctx.Z = __v58 == 0;
            ctx.V = (int)((__v56 ^ __v57) & (__v56 ^ __v58)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 1, 1, 0, 0);
            // In offset mode 1 the countdown reloads with a fixed 4, so new offsets are drawn on
            // every fourth call.
            ctx.R0 = 4;
            Memory.Write32(ctx.R5 + 48, ctx.R0);
            // The arguments -2 and 2 are passed in R0 and R1. R4 keeps -2 and is reused as the
            // first argument of the second call, so that call depends on the callee leaving R4
            // unchanged.
            ctx.R4 = 2;
            ctx.R4 = 0 - ctx.R4;
            uint __v59 = ctx.R4;
            uint __v60 = 0;
            uint __v61 = __v59 + __v60;
            ctx.C = ((__v61 < __v59));
            ctx.V = (int)((__v59 ^ __v61) & (__v60 ^ __v61)) < 0;
            ctx.R0 = __v61;
            uint __v62 = 2;
            ctx.N = ((int)__v62 < 0);
            ctx.Z = __v62 == 0;
            ctx.R1 = __v62;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D3C3;
            Funcs.OtherRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D3C2)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(4, 1, 1, 0, 0);
            // Each result is scaled by a shift of 10; for example, -1 becomes 0xFFFFFC00 (-1024)
            // and 1 becomes 1024. This first result goes to B+52 and the second, through L9, to
            // B+56.
            ctx.R0 = ctx.R0 << 10;
            Memory.Write32(ctx.R5 + 52, ctx.R0);
            uint __v63 = ctx.R4;
            uint __v64 = 0;
            uint __v65 = __v63 + __v64;
            ctx.C = ((__v65 < __v63));
            ctx.V = (int)((__v63 ^ __v65) & (__v64 ^ __v65)) < 0;
            ctx.R0 = __v65;
            uint __v66 = 2;
            ctx.N = ((int)__v66 < 0);
            ctx.Z = __v66 == 0;
            ctx.R1 = __v66;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D3CF;
            Funcs.OtherRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D3CE)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 10;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L9;
            // Offset mode 2 uses the same countdown at B+48, but reloads it from the word at B+44
            // instead of a fixed 4.
            L8:
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 48, 1663591208U);
            ctx.R0 -= 1;
            Memory.Write32(ctx.R5 + 48, ctx.R0);
            uint __v67 = ctx.R0;
            uint __v68 = 0;
            uint __v69 = __v67 - __v68;
            ctx.N = ((int)__v69 < 0);
            ctx.Z = __v69 == 0;
            ctx.V = (int)((__v67 ^ __v68) & (__v67 ^ __v69)) < 0;
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L10;
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 0, 1, 1, 1);
            ctx.R0 = Loads.Word(ctx.R5 + 44, 604120066U);
            Memory.Write32(ctx.R5 + 48, ctx.R0);
            ctx.R4 = 2;
            ctx.R4 = 0 - ctx.R4;
            uint __v70 = ctx.R4;
            uint __v71 = 0;
            uint __v72 = __v70 + __v71;
            ctx.C = ((__v72 < __v70));
            ctx.V = (int)((__v70 ^ __v72) & (__v71 ^ __v72)) < 0;
            ctx.R0 = __v72;
            uint __v73 = 2;
            ctx.N = ((int)__v73 < 0);
            ctx.Z = __v73 == 0;
            ctx.R1 = __v73;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D3ED;
            Funcs.OtherRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D3EC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 2, 1, 1);
            // The random result is multiplied by the word at B+40, then shifted left by 8; for
            // example, a result of -1 with 3 at B+40 gives -3, then -768.
            ctx.R1 = Loads.Word(ctx.R5 + 40, 33554944U);
            // Multiply charges cycles based on the R0 operand, matching a multiply whose cost
            // depends on that value.
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint __v74 = ctx.R1 * ctx.R0;
            ctx.R0 = __v74;
            ctx.R0 = ctx.R0 << 8;
            Memory.Write32(ctx.R5 + 52, ctx.R0);
            uint __v75 = ctx.R4;
            uint __v76 = 0;
            uint __v77 = __v75 + __v76;
            ctx.C = ((__v77 < __v75));
            ctx.V = (int)((__v75 ^ __v77) & (__v76 ^ __v77)) < 0;
            ctx.R0 = __v77;
            uint __v78 = 2;
            ctx.N = ((int)__v78 < 0);
            ctx.Z = __v78 == 0;
            ctx.R1 = __v78;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D3FD;
            Funcs.OtherRandRange(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D3FC)) return;
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 1, 1);
            ctx.R1 = Loads.Word(ctx.R5 + 40, 33554944U);
            Scheduler.Cycles += CPUTiming.Multiply(ctx.R0);
            uint __v79 = ctx.R1 * ctx.R0;
            ctx.R0 = __v79;
            ctx.R0 = ctx.R0 << 8;
            // Shared store of the second offset; R0 holds the scaled value from mode 1 or 2, or
            // zero from the default case.
            L9:
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 0, 0, 0);
            Memory.Write32(ctx.R5 + 56, ctx.R0);
            // Last stage: it runs on every path, including those that skipped the offset refresh.
            L10:
            Scheduler.Cycles += CPUTiming.ROMFetch(6, 0, 0, 0, 0);
            // sub_80A579C receives sp+20 and sp+28 as two pair addresses, and R5 and R6 keep those
            // addresses for the bound checks below.
            ctx.R5 = ctx.R13 + 20;
            ctx.R6 = ctx.R13 + 28;
            ctx.R0 = ctx.R5;
            uint __v80 = ctx.R6;
            uint __v81 = 0;
            uint __v82 = __v80 + __v81;
            ctx.N = ((int)__v82 < 0);
            ctx.Z = __v82 == 0;
            ctx.C = ((__v82 < __v80));
            ctx.V = (int)((__v80 ^ __v82) & (__v81 ^ __v82)) < 0;
            ctx.R1 = __v82;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 0x809D411;
            Funcs.sub_80A579C(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(0x809D410)) return;
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Only the low byte of the callee result is tested; a zero byte skips the update of
            // B+60, B+64 and B+68.
            ctx.R0 = ctx.R0 << 24;
            uint __v83 = ctx.R0;
            uint __v84 = 0;
            uint __v85 = __v83 - __v84;
            ctx.N = ((int)__v85 < 0);
            ctx.Z = __v85 == 0;
            ctx.C = ((__v83 >= __v84));
            ctx.V = (int)((__v83 ^ __v84) & (__v83 ^ __v85)) < 0;
            if (ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 7 + CPUTiming.ROMFetch(5, 2, 4, 3, 4);
                ctx.R4 = 0x020399E8;
                // X is the position at B+20 plus the offset at B+52, minus 128.
                ctx.R0 = Loads.Word(ctx.R4 + 20, 406853696U);
                ctx.R1 = Loads.Word(ctx.R4 + 52, 469900290U);
                ctx.R0 += ctx.R1;
                ctx.R2 = ctx.R0;
                ctx.R2 -= 128;
                ctx.R0 = Loads.Word(ctx.R4 + 24, 406853696U);
                ctx.R1 = Loads.Word(ctx.R4 + 56, 1226131733U);
                ctx.R0 += ctx.R1;
                // Y is the position at B+24 plus the offset at B+56, plus 0xFFFFF480, which is
                // -2944 as a signed value.
                ctx.R1 = 0xFFFFF480;
                ctx.R3 = ctx.R0 + ctx.R1;
                // X is bounded by the first pair at sp+20 from below, inclusive, and by the second
                // pair at sp+28 from above, exclusive. With bounds 0 and 5000, an X of 6000
                // becomes 4999 and an X of -10 becomes 0. Both compares are signed.
                ctx.R0 = Loads.Word(ctx.R13 + 20, 3657488896U);
                uint __v86 = ctx.R2;
                uint __v87 = ctx.R0;
                uint __v88 = __v86 - __v87;
                ctx.N = ((int)__v88 < 0);
                ctx.V = (int)((__v86 ^ __v87) & (__v86 ^ __v88)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R13 + 28, 3674266368U);
                uint __v89 = ctx.R2;
                uint __v90 = ctx.R0;
                uint __v91 = __v89 - __v90;
                ctx.N = ((int)__v91 < 0);
                ctx.V = (int)((__v89 ^ __v90) & (__v89 ^ __v91)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R2 = ctx.R0 - 1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // R5+4 and R6+4 are sp+24 and sp+32, so Y is bounded by the second word of each
                // pair in the same way.
                ctx.R0 = Loads.Word(ctx.R5 + 4, 3657488896U);
                uint __v92 = ctx.R3;
                uint __v93 = ctx.R0;
                uint __v94 = __v92 - __v93;
                ctx.N = ((int)__v94 < 0);
                ctx.V = (int)((__v92 ^ __v93) & (__v92 ^ __v94)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R0;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                ctx.R1 = Loads.Word(ctx.R6 + 4, 3674266368U);
                uint __v95 = ctx.R3;
                uint __v96 = ctx.R1;
                uint __v97 = __v95 - __v96;
                ctx.N = ((int)__v97 < 0);
                ctx.V = (int)((__v95 ^ __v96) & (__v95 ^ __v97)) < 0;
                if (ctx.N != ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                    ctx.R3 = ctx.R1 - 1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // X minus 30976 (0xFFFF8700) is divided by 256 toward zero, using the same 255
                // bias for negatives. For example, 40000 gives 9024 and then 35, and 30000 gives
                // -976, which biases to -721 and shifts to -3.
                ctx.R1 = 0xFFFF8700;
                ctx.R0 = ctx.R2 + ctx.R1;
                uint __v98 = ctx.R0;
                uint __v99 = 0;
                uint __v100 = __v98 - __v99;
                ctx.N = ((int)__v100 < 0);
                ctx.V = (int)((__v98 ^ __v99) & (__v98 ^ __v100)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    // R1 becomes 0xFFFF87FF, so R0 is recomputed as X - 30976 + 255 rather than
                    // adding 255 to the previous R0.
                    ctx.R1 = ctx.R1 + 255;
                    ctx.R0 = ctx.R2 + ctx.R1;
                }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 2, 1, 1, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                Memory.Write32(ctx.R4 + 60, ctx.R0);
                // Y uses the same rounding with 20480 subtracted (0xFFFFB000) and is stored at
                // B+64.
                ctx.R1 = 0xFFFFB000;
                ctx.R0 = ctx.R3 + ctx.R1;
                uint __v101 = ctx.R0;
                uint __v102 = 0;
                uint __v103 = __v101 - __v102;
                ctx.N = ((int)__v103 < 0);
                ctx.V = (int)((__v101 ^ __v102) & (__v101 ^ __v103)) < 0;
                if (ctx.N == ctx.V) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                    ctx.R1 = ctx.R1 + 255;
                    ctx.R0 = ctx.R3 + ctx.R1;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(3, 2, 1, 0, 0);
                ctx.R0 = (uint)((int)ctx.R0 >> 8);
                Memory.Write32(ctx.R4 + 64, ctx.R0);
                ctx.R1 = ctx.R4;
                uint __v104 = ctx.R1;
                uint __v105 = 68;
                uint __v106 = __v104 + __v105;
                ctx.C = ((__v106 < __v104));
                ctx.V = (int)((__v104 ^ __v106) & (__v105 ^ __v106)) < 0;
                ctx.R1 = __v106;
                uint __v107 = 1;
                ctx.N = ((int)__v107 < 0);
                ctx.Z = __v107 == 0;
                ctx.R0 = __v107;
                // A single byte at B+68 is set to 1 to mark that B+60 and B+64 were just written;
                // neighbouring bytes are not touched.
                Memory.Write8(ctx.R1, (byte)ctx.R0);
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Releases the 36 local bytes, then reloads R4, R5 and R6 from the slots written at
            // entry.
            ctx.R13 = ctx.R13 + 36;
            uint __v108 = ctx.R13;
            uint addr___v108 = __v108;
            ctx.R4 = Memory.Read32(addr___v108, 1191200512U);
            ctx.R5 = Memory.Read32(addr___v108 + 4, 1191200512U);
            ctx.R6 = Memory.Read32(addr___v108 + 8, 1191200512U);
            // The three loads are one sequential burst, so SequentialSaving returns part of their
            // cost.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(addr___v108, 3);
            ctx.R13 = __v108 + 12;
            uint __v109 = ctx.R13;
            uint addr___v109 = __v109;
            // The saved link value is popped into R0, so R0 ends holding the return address rather
            // than any computed result.
            ctx.R0 = Memory.Read32(addr___v109, 2582157800U);
            ctx.R13 = __v109 + 4;
            uint target = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(target, (target & 1) != 0);
            // A target equal to the entry return address ends in a plain C# return. Any other
            // target throws JumpError if it lies inside this routine's own address span; outside
            // that span it is handed to IndirectJump.
            if ((target & ~1U) != HResult) {
                if ((target & ~1U) is >= 0x809D25E and < 0x809D48C) throw Recomp.JumpError("sub_809D25C", 0x809D47A, target);
                Recomp.IndirectJump(ctx, target);
            }
        }
    }
}
