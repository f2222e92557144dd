/*
 * Searches the first six bytes of a byte table at a fixed address for a run of zero bytes whose
 * length comes from GetBodySize. If a run is found, it fills in a record reached through a
 * per-index pointer table, calls sub_8045ACC, marks the run as used and returns the record pointer
 * in R0. If no run fits, it returns 0. Registers R4-R10 are saved on entry and restored before the
 * return jump, and Cycles is advanced as work proceeds so that due events run inside loops and on
 * entry.
 */
using LibRecomp;
using static AGBModern.Memory;
using static AGBModern.Scheduler;
using static LibRecomp.CPUTiming;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        public static void sub_80828E0(RecompContext ctx) {
            // Entry link register with bit 0 cleared; the epilogue compares the popped return
            // target against it.
            uint __origLr = ctx.R14 & ~1u;
            Cycles += ROMFetch(13, 2, 2, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);

            {
                // Stack: push {r4-r7, lr}
                uint __sp = ctx.R13 - 5u * 4u;
                Write32(__sp + 0u, ctx.R4);
                Write32(__sp + 4u, ctx.R5);
                Write32(__sp + 8u, ctx.R6);
                Write32(__sp + 12u, ctx.R7);
                Write32(__sp + 16u, ctx.R14);
            }
            // Five sequential stores cost less than five separate ones, so SequentialSaving takes
            // the difference back off Cycles.
            Cycles -= SequentialSaving(ctx.R13 - 5u*4u, 5);
            ctx.R13 = ctx.R13 - 20u;
            ctx.R7 = ctx.R10;
            ctx.R6 = ctx.R9;
            // R8-R10 can't be pushed directly, so they are copied into R5-R7 and pushed as a
            // second group, below the first.
            ctx.R5 = ctx.R8;
            
            {
                // Stack: push {r5-r7}
                uint __sp = ctx.R13 - 3u * 4u;
                Write32(__sp + 0u, ctx.R5);
                Write32(__sp + 4u, ctx.R6);
                Write32(__sp + 8u, ctx.R7);
            }
            Cycles -= SequentialSaving(ctx.R13 - 3u*4u, 3);
            ctx.R13 = ctx.R13 - 12u;
            ctx.R5 = ctx.R2;
            ctx.R0 = (ctx.R0 << 16);
            // Shifting left 16 and then arithmetic right 16 sign-extends the low halfword, e.g.
            // 0x0001FFFF becomes 0xFFFFFFFF (-1).
            ctx.R0 = (uint)((int)(ctx.R0) >> 16);
            ctx.R10 = ctx.R0;
            ctx.R1 = (ctx.R1 << 16);
            ctx.R1 = (uint)((int)(ctx.R1) >> 16);
            ctx.R8 = ctx.R1;
            ctx.R4 = 1u;
            {
                // R4 = 0 - 1 = 0xFFFFFFFF, the "no run found" marker that is checked after the
                // search.
                uint __a = ctx.R4; uint __b = 0u; uint __r = __b - __a;
                ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __b >= __a; ctx.V = (((__b ^ __a) & (__b ^ __r)) & 0x80000000u) != 0;
                ctx.R4 = __r;
            }
            ctx.R0 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            // R14 holds the return address the callee uses; if unwinding is in progress and
            // resuming here fails, the function returns at once without restoring the stack or
            // registers.
            ctx.R14 = 134752515u;
            GetBodySize(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134752514u)) return;
            Cycles += 1 + ROMFetch(7, 1, 1, 0, 1);
            ctx.R0 = (ctx.R0 << 24);
            // Only the low byte of GetBodySize's result is kept as the run width R6.
            ctx.R6 = ctx.R0 >> 24;
            ctx.R3 = 0u;
            ctx.R0 = 6u;
            // R7 is the last start index to try, so runs never reach past index 5; e.g. R6=2 gives
            // starts 0..4. If R6 > 6, R7 is negative and the first compare ends the search with R4
            // still -1.
            ctx.R7 = ctx.R0 - ctx.R6;
            ctx.R0 = 33746544u;
            ctx.R9 = ctx.R0;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            goto _L1;
        _L0:
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
            ctx.R3 = ctx.R3 + 1u;
        _L1:
            Cycles += ROMFetch(2, 0, 0, 0, 0);
            /* cmp */ { uint __a = ctx.R3; uint __b = ctx.R7; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.V = (((__a ^ __b) & (__a ^ __r)) & 0x80000000u) != 0; }
            // A signed R3 > R7 means every start index failed, leaving R4 at -1.
            if (!ctx.Z && ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); /* branch taken */ } else {
                Cycles += ROMFetch(3, 0, 0, 0, 0);
                ctx.R2 = 0u;
                /* cmp */ { uint __a = ctx.R2; uint __b = ctx.R6; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.V = (((__a ^ __b) & (__a ^ __r)) & 0x80000000u) != 0; }
                // Signed R2 >= R6 with R2=0 means the width is zero or negative; this skips the
                // byte checks, and _L4 accepts R3 only if R6 is exactly 0.
                if (ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); /* branch taken */ } else {
                    Cycles += ROMFetch(3, 0, 0, 0, 0);
                    ctx.R0 = ctx.R9;
                    ctx.R1 = ctx.R3 + ctx.R0;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                    goto _L3;
                _L2:
                    Cycles += ROMFetch(4, 0, 0, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    ctx.R1 = ctx.R1 + 1u;
                    ctx.R2 = ctx.R2 + 1u;
                    /* cmp */ { uint __a = ctx.R2; uint __b = ctx.R6; uint __r = __a - __b; ctx.N = (int)__r < 0; ctx.V = (((__a ^ __b) & (__a ^ __r)) & 0x80000000u) != 0; }
                    if (ctx.N == ctx.V) { Cycles += ROMFetch(1, 1, 0, 0, 0); /* branch taken */ goto _L4; }
                _L3:
                    Cycles += 1 + ROMFetch(1, 0, 1, 0, 1);
                    // Reads the byte at table base + R3 + R2, where R1 advances in step with R2.
                    ctx.R0 = Read8(ctx.R1, 3505967352u);
                    /* cmp */ { uint __a = ctx.R0; uint __b = 0u; uint __r = __a - __b; ctx.Z = __r == 0; }
                    // A zero byte is free, so the scan moves on. A nonzero byte drops to _L4 with
                    // R2 < R6, which rejects this start index.
                    if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); /* branch taken */ goto _L2; }
                }
            _L4:
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                /* cmp */ { uint __r = ctx.R2 - ctx.R6; ctx.Z = __r == 0; }
                // Z here comes only from the R2 - R6 compare above. Unequal means the run was
                // interrupted, so the search retries from R3 + 1 via _L0.
                if (!ctx.Z) { /* bne */ Cycles += ROMFetch(1, 1, 0, 0, 0); goto _L0; }
                Cycles += ROMFetch(1, 0, 0, 0, 0);
                ctx.R4 = ctx.R3;
            }
            Cycles += ROMFetch(4, 0, 0, 0, 0);
            ctx.R0 = 1u;
            ctx.R0 = 0u - ctx.R0;
            /* cmp */ { uint __a = ctx.R4; uint __b = ctx.R0; uint __r = __a - __b; ctx.Z = __r == 0; ctx.C = __a >= __b; ctx.V = (((__a ^ __b) & (__a ^ __r)) & 0x80000000u) != 0; }
            // A search that found nothing (R4 = -1) returns 0 through the shared epilogue.
            if (!ctx.Z) { /* bne */ Cycles += ROMFetch(1, 1, 0, 0, 0); } else {
                Cycles += ROMFetch(2, 0, 0, 0, 0);
                ctx.R0 = 0u;
                ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
                Cycles += ROMFetch(1, 1, 0, 0, 0);
                goto _L5;
            }
            Cycles += 8 + ROMFetch(11, 8, 10, 4, 5);
            ctx.R2 = 33797144u;
            ctx.R0 = Loads.Word(ctx.R2, 1260997417u);
            ctx.R1 = ctx.R5 << 2;
            ctx.R3 = 79228u;
            ctx.R0 = ctx.R0 + ctx.R3;
            ctx.R0 = ctx.R0 + ctx.R1;
            // R7 = word at (word at fixed address + 79228 + R5*4), a record pointer chosen by the
            // third argument.
            ctx.R7 = Loads.Word(ctx.R0, 1182877313u);
            ctx.R0 = 1u;
            ctx.R9 = ctx.R0;
            // R9 keeps the constant 1, and the bytes at offsets 109 and 111 reuse it later.
            Write32(ctx.R7, ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 36u;
            Write8(ctx.R0, (byte)ctx.R5);
            ctx.R0 = ctx.R5 << 6;
            ctx.R0 = ctx.R0 + ctx.R5;
            ctx.R0 = ctx.R0 << 3;
            ctx.R1 = 1692u;
            // R0 = ((R5 << 6) + R5) << 3 + 1692 = R5*520 + 1692; e.g. R5=2 gives 2732. It is added
            // to the same base word and stored at R7+112.
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R1 = Loads.Word(ctx.R2, 1731815225u);
            /* add/adds */ { uint __a = ctx.R1, __b = ctx.R0, __r = __a + __b; ctx.C = __r < __a; ctx.V = (((__a ^ __r) & (__b ^ __r)) & 0x80000000u) != 0; ctx.R1 = __r; }
            Write32(ctx.R7 + 112u, ctx.R1);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            // R5 now holds 0 and supplies the zero bytes at offsets +6 and 108.
            ctx.R5 = ctx.R0;
            ctx.R3 = ctx.R10;
            // The sub-area at R7+112 gets the first argument at +2 and the second at +4 as
            // halfwords.
            Write16(ctx.R1 + 2u, (ushort)ctx.R3);
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 2155970689u);
            ctx.R1 = ctx.R8;
            Write16(ctx.R0 + 4u, (ushort)ctx.R1);
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 1178617408u);
            Write8(ctx.R0 + 6u, (byte)ctx.R5);
            ctx.R0 = ctx.R8;
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134752651u;
            // GetSpriteData gets the sign-extended second argument, and its result is stored at
            // R7+100.
            GetSpriteData(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134752650u)) return;
            Cycles += ROMFetch(8, 8, 9, 0, 0);
            Write32(ctx.R7 + 100u, ctx.R0);
            // Halfword at R7+104 = start index*16 + 64; e.g. R4=3 gives 112.
            ctx.R0 = ctx.R4 << 4;
            ctx.R0 = ctx.R0 + 64u;
            ctx.R1 = ctx.R7;
            ctx.R1 = ctx.R1 + 104u;
            Write16(ctx.R1, (ushort)ctx.R0);
            ctx.R1 = ctx.R1 + 2u;
            ctx.R0 = 7u;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 108u;
            Write8(ctx.R0, (byte)ctx.R5);
            // R1 steps from offset 106 to 107, so bytes 106 and 107 get 7 and 255.
            ctx.R1 = ctx.R1 + 1u;
            ctx.R0 = 255u;
            Write8(ctx.R1, (byte)ctx.R0);
            ctx.R0 = ctx.R7;
            ctx.R0 = ctx.R0 + 109u;
            ctx.R3 = ctx.R9;
            Write8(ctx.R0, (byte)ctx.R3);
            /* add/adds */ { uint __a = ctx.R0, __b = 2u, __r = __a + __b; ctx.C = __r < __a; ctx.V = (((__a ^ __r) & (__b ^ __r)) & 0x80000000u) != 0; ctx.R0 = __r; }
            Write8(ctx.R0, (byte)ctx.R3);
            ctx.R0 = 0u;
            ctx.N = (int)ctx.R0 < 0; ctx.Z = ctx.R0 == 0;
            Write32(ctx.R7 + 28u, ctx.R0);
            Cycles += ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134752701u;
            // R0 is 0 here, and sub_8045ACC receives it as its first argument.
            sub_8045ACC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134752700u)) return;
            Cycles += 3 + ROMFetch(4, 3, 3, 2, 1);
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 406853696u);
            ctx.R1 = 359u;
            ctx.R0 = ctx.R0 + ctx.R1;
            Write8(ctx.R0, (byte)ctx.R4);
            ctx.R0 = Loads.Word(ctx.R7 + 112u, 5963867u);
            ctx.R3 = 180u;
            // 180 << 1 = 360, one past the 359 offset, so the sub-area stores the start index and
            // then the width.
            ctx.R3 = ctx.R3 << 1;
            ctx.R0 = ctx.R0 + ctx.R3;
            Write8(ctx.R0, (byte)ctx.R6);
            /* cmp */ { uint __r = ctx.R6; ctx.Z = __r == 0; }
            // A width of 0 has nothing to mark and skips the loop.
            if (ctx.Z) { Cycles += ROMFetch(1, 1, 0, 0, 0); /* branch taken */ } else {
                Cycles += 1 + ROMFetch(2, 1, 1, 0, 1);
                ctx.R3 = 33746544u;
                ctx.R2 = 1u;
                ctx.R1 = ctx.R6;
                while (true) {
                    Cycles += ROMFetch(4, 1, 1, 0, 0);
                    if (Cycles >= NextEvent) Recomp.HandleEvents(ctx);
                    // Writes 1 into R6 table bytes from the start index, so later searches treat
                    // them as used; e.g. R4=1, R6=3 marks bytes 1, 2 and 3.
                    ctx.R0 = ctx.R4 + ctx.R3;
                    Write8(ctx.R0, (byte)ctx.R2);
                    ctx.R4 = ctx.R4 + 1u;
                    ctx.R1 = ctx.R1 - 1u;
                    /* cmp */ { uint __r = ctx.R1; ctx.Z = __r == 0; }
                    if (ctx.Z) break;
                    Cycles += ROMFetch(1, 1, 0, 0, 0);
                }
            }
            Cycles += ROMFetch(1, 0, 0, 0, 0);
            ctx.R0 = ctx.R7;
            /* add/adds */ { uint __a = ctx.R0, __b = 0u, __r = __a + __b; ctx.N = (int)__r < 0; ctx.Z = __r == 0; ctx.C = __r < __a; ctx.V = (((__a ^ __r) & (__b ^ __r)) & 0x80000000u) != 0; ctx.R0 = __r; }
        // Success and failure paths meet here with the result already in R0.
        _L5:
            Cycles += 3 + ROMFetch(2, 0, 2, 1, 2);
            /* POP {r3-r5} */
            { uint __addr = ctx.R13;
              ctx.R3 = Read32(__addr, 1184974497u);
              ctx.R4 = Read32(__addr + 4u, 1184974497u);
              ctx.R5 = Read32(__addr + 8u, 1184974497u);
              Cycles -= SequentialSaving(__addr, 3);
              ctx.R13 = __addr + 12u; }
            // The second push group comes back first, so its three words restore R8-R10 in their
            // pushed order.
            ctx.R8 = ctx.R3;
            ctx.R9 = ctx.R4;
            ctx.R10 = ctx.R5;
            /* POP {r4-r7} */
            { uint __addr = ctx.R13;
              ctx.R4 = Read32(__addr, 1191724808u);
              ctx.R5 = Read32(__addr + 4u, 1191724808u);
              ctx.R6 = Read32(__addr + 8u, 1191724808u);
              ctx.R7 = Read32(__addr + 12u, 1191724808u);
              Cycles -= SequentialSaving(__addr, 4);
              ctx.R13 = __addr + 16u; }
            /* POP {r1} */
            { uint __addr = ctx.R13;
              // The saved link register value is popped into R1 and becomes the return target.
              ctx.R1 = Read32(__addr, 3021517848u);
              ctx.R13 = __addr + 4u; }
            {
                uint __target = (ctx.R1);
                Cycles += JumpCycles(__target, (__target & 1u) != 0u);
                // A target equal to the entry link register is a plain return. Any other target
                // inside a fixed 294-byte window throws JumpError, and every other target goes
                // through IndirectJump.
                if ((__target & ~1u) != __origLr) {
                    if ((__target & ~1u) - 134752482u < 294u) {
                        throw Recomp.JumpError("sub_80828E0", (134752754u), __target);
                    }
                    Recomp.IndirectJump(ctx, __target);
                }
            }
        }
    }
}
