/*
 * Builds a 96-byte area at offset 184 of a structure reached through a pointer held at a fixed
 * address, choosing a copy pattern from two words read through that pointer, then calls
 * ResetUnusedInputStruct and ShowWindows. Everything runs on an emulated register context: R0–R12,
 * SP and LR are refs into ctx, the flags N, Z, C, V live on ctx, and each block charges
 * Scheduler.Cycles and calls Recomp.HandleEvents once NextEvent is reached. Calls pass arguments
 * in R0–R3 and first set LR to a resume point, and after each one an unwinding context can end the
 * routine early. R4–R9 and LR are pushed on the emulated stack at entry and popped at exit, and
 * the popped address decides between a plain return and a jump elsewhere.
 */
using LibRecomp;
using System;
using System.Runtime.CompilerServices;
using static AGBModern.Memory;
using static System.Math;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// On a normal return, R4–R9 and SP hold their entry values again. R0 ends up holding the
        /// popped return address, and R1–R3 and the flags are left changed.
        /// </summary>
        public static void sub_801D220(RecompContext ctx) {
            // ret is the caller's return address with bit 0 cleared. The exit compares the popped
            // address against it to decide whether this is an ordinary return.
            uint ret = ctx.R14 & ~1u;
            ref var R0 = ref ctx.R0;
            ref var R1 = ref ctx.R1;
            ref var R2 = ref ctx.R2;
            ref var R3 = ref ctx.R3;
            ref var R4 = ref ctx.R4;
            ref var R5 = ref ctx.R5;
            ref var R6 = ref ctx.R6;
            ref var R7 = ref ctx.R7;
            ref var R8 = ref ctx.R8;
            ref var R9 = ref ctx.R9;
            ref var R10 = ref ctx.R10;
            ref var R11 = ref ctx.R11;
            ref var R12 = ref ctx.R12;
            ref var SP = ref ctx.R13;
            ref var LR = ref ctx.R14;
            // Charges the entry block's cycles first, so pending scheduler events are handled
            // before any memory is touched.
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(4, 3, 2, 2, 0);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            // Pushes R4–R7 and LR as five words just below SP, lowest register at the lowest
            // address. SP only drops after all five writes.
            uint __locvar_sp20 = SP;
            Write32(__locvar_sp20 - 20, R4);
            Write32(__locvar_sp20 - 16, R5);
            Write32(__locvar_sp20 - 12, R6);
            Write32(__locvar_sp20 - 8, R7);
            Write32(__locvar_sp20 - 4, LR);
            // The five stores are one burst, so the amount CPUTiming.SequentialSaving gives for
            // that burst is taken back off the cycle count.
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_sp20 - 20, 5);
            SP -= 20;
            // R8 and R9 go through R6 and R7 so they can be pushed as a second 8-byte frame. The
            // exit pops that frame first to restore them.
            R7 = R9;
            R6 = R8;
            uint __locvar_sp14 = SP;
            Write32(__locvar_sp14 - 8, R6);
            Write32(__locvar_sp14 - 4, R7);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_sp14 - 8, 2);
            SP -= 8;
            // R4 holds the fixed address whose word is the structure pointer. The pointer is
            // reread from it many times, and R4 keeps the address only until the copy loops reuse
            // R4 for data.
            R4 = 33796688u;
            R0 = Loads.Word(R4, 4159305705u);
            {
                uint __locvar_r00 = R0;
                uint __locvar_r10 = 184u;
                // R0 becomes pointer + 184, the argument for RestoreSavedWindows. The flags are
                // set as an adding instruction would leave them.
                uint __locvar_r20 = __locvar_r00 + __locvar_r10;
                ctx.N = (__locvar_r20 & 0x80000000) != 0; ctx.Z = __locvar_r20 == 0; ctx.C = __locvar_r20 < __locvar_r00; ctx.V = ((__locvar_r00 ^ __locvar_r20) & (__locvar_r10 ^ __locvar_r20) & 0x80000000) != 0;
                R0 = __locvar_r20;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // LR carries the resume point plus one. TryResumeAt gets the same point with bit 0
            // clear, and this pattern repeats at every call below.
            LR = 134337075u;
            Funcs.RestoreSavedWindows(ctx);
            // If the callee leaves Recomp unwinding and TryResumeAt declines this resume point,
            // the routine returns at once without popping its frames. SP then stays 28 bytes below
            // its entry value.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337074u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            R0 = Loads.Word(R4, 671098880u);
            // The selector is the word at pointer + 0x10. It is tested by exact unsigned equality,
            // so for example 2 and 0xFFFFFFFF both take the third path.
            R0 = Loads.Word(R0 + 0x10, 3490369546u);
            {
                uint __locvar_r01 = R0;
                uint __locvar_r11 = 0u;
                uint __locvar_r21 = __locvar_r01 - __locvar_r11;
                ctx.N = (__locvar_r21 & 0x80000000) != 0; ctx.Z = __locvar_r21 == 0; ctx.C = __locvar_r01 >= __locvar_r11; ctx.V = ((__locvar_r01 ^ __locvar_r11) & (__locvar_r01 ^ __locvar_r21) & 0x80000000) != 0;
            }
            // Selector 0 falls through to the block after this if, selector 1 goes to label0, and
            // any other value goes to label4.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                {
                    uint __locvar_r02 = R0;
                    uint __locvar_r12 = 1u;
                    uint __locvar_r22 = __locvar_r02 - __locvar_r12;
                    ctx.N = (__locvar_r22 & 0x80000000) != 0; ctx.Z = __locvar_r22 == 0; ctx.C = __locvar_r02 >= __locvar_r12; ctx.V = ((__locvar_r02 ^ __locvar_r12) & (__locvar_r02 ^ __locvar_r22) & 0x80000000) != 0;
                }
                if (ctx.Z) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto label0;
                }
                AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 1, 1, 0, 1);
                // Sets up the label4 path. R2 is an upward index from 0, R3 is a fixed source
                // address, and R7 keeps the fixed address so the pointer can still be reread after
                // R4 is overwritten.
                R2 = 0u;
                R7 = R4;
                R3 = 135118460u;
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label4;
            }
            // The selector-0 path. It performs the same steps as the label0 path, with R8 and R12
            // swapping roles in its copy loop.
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337109u;
            Funcs.sub_801D4C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337108u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            R0 = Loads.Word(R4, 671098880u);
            // The word at offset 0 of the structure picks the copy. Nonzero repeats one fixed
            // 24-byte block and later writes 9. Zero copies 96 consecutive source bytes and later
            // writes 8.
            R0 = Loads.Word(R0, 3491352601u);
            {
                uint __locvar_r03 = R0;
                ctx.Z = __locvar_r03 == 0;
            }
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            } else {
                AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
                // R12 keeps the fixed address, R8 the fixed source and R9 the block that label1
                // copies afterwards. R3 is the destination offset and R2 the countdown.
                R7 = R4;
                R0 = 135118488u;
                R9 = R0;
                R12 = R7;
                R2 = 135118460u;
                R8 = R2;
                R3 = 0u;
                R2 = 0x00000003u;
            // Each pass rereads the pointer and targets pointer + 184 + R3. It then copies two
            // 12-byte groups, 24 bytes in all, starting at R8.
            loop0:;
                AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
                if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
                R4 = R12;
                R1 = Loads.Word(R4, 834154936u);
                R1 = R1 + R3;
                R1 = R1 + (184u);
                // R8 never advances and R0's advance stays local to the pass, so every pass reads
                // the same 24 source bytes.
                R0 = R8;
                uint __locvar_r04 = R0;
                uint __locvar_r44 = __locvar_r04;
                R4 = Read32(__locvar_r44, 3362834544u);
                R5 = Read32(__locvar_r44 + 4, 3362834544u);
                R6 = Read32(__locvar_r44 + 8, 3362834544u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r44, 3);
                R0 = __locvar_r04 + 12;
                uint __locvar_r14 = R1;
                uint __locvar_r34 = __locvar_r14;
                Write32(__locvar_r34, R4);
                Write32(__locvar_r34 + 4, R5);
                Write32(__locvar_r34 + 8, R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r34, 3);
                R1 = __locvar_r14 + 12;
                uint __locvar_r05 = R0;
                uint __locvar_r45 = __locvar_r05;
                R4 = Read32(__locvar_r45, 857223960u);
                R5 = Read32(__locvar_r45 + 4, 857223960u);
                R6 = Read32(__locvar_r45 + 8, 857223960u);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r45, 3);
                R0 = __locvar_r05 + 12;
                uint __locvar_r15 = R1;
                uint __locvar_r35 = __locvar_r15;
                Write32(__locvar_r35, R4);
                Write32(__locvar_r35 + 4, R5);
                Write32(__locvar_r35 + 8, R6);
                AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r35, 3);
                R1 = __locvar_r15 + 12;
                // After the decrement, the loop repeats while R2 is signed >= 0. R2 goes 2, 1, 0,
                // then -1 stops it, so there are four passes with R3 = 0, 24, 48, 72, covering
                // offsets 184 through 279.
                R3 = R3 + 0x18;
                R2 = R2 - 1;
                {
                    uint __locvar_r06 = R2;
                    uint __locvar_r16 = 0u;
                    uint __locvar_r26 = __locvar_r06 - __locvar_r16;
                    ctx.N = (__locvar_r26 & 0x80000000) != 0; ctx.V = ((__locvar_r06 ^ __locvar_r16) & (__locvar_r06 ^ __locvar_r26) & 0x80000000) != 0;
                }
                // N == V is the signed greater-or-equal test on R2 - 0, computed from just the two
                // flags that were set.
                if (ctx.N == ctx.V) {
                    AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto loop0;
                }
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label1;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            // R8 keeps the fixed address. R9 starts at the source and moves 24 bytes per pass, so
            // this loop copies 96 consecutive bytes into pointer + 184.
            R7 = R4;
            R8 = R7;
            R6 = 135118512u;
            R9 = R6;
            R3 = 0u;
            R2 = 0x00000003u;
        loop1:;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 0, 2, 3, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            R0 = R8;
            // The pointer is reread on every pass, and the destination is rebuilt as pointer + R3
            // + 184 instead of being carried over from the last pass.
            R1 = Loads.Word(R0, 834154936u);
            R1 = R1 + R3;
            R1 = R1 + (184u);
            R0 = R9;
            uint __locvar_r07 = R0;
            uint __locvar_r47 = __locvar_r07;
            R4 = Read32(__locvar_r47, 3362834544u);
            R5 = Read32(__locvar_r47 + 4, 3362834544u);
            R6 = Read32(__locvar_r47 + 8, 3362834544u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r47, 3);
            R0 = __locvar_r07 + 12;
            uint __locvar_r17 = R1;
            uint __locvar_r37 = __locvar_r17;
            Write32(__locvar_r37, R4);
            Write32(__locvar_r37 + 4, R5);
            Write32(__locvar_r37 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r37, 3);
            R1 = __locvar_r17 + 12;
            uint __locvar_r08 = R0;
            uint __locvar_r48 = __locvar_r08;
            R4 = Read32(__locvar_r48, 538451992u);
            R5 = Read32(__locvar_r48 + 4, 538451992u);
            R6 = Read32(__locvar_r48 + 8, 538451992u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r48, 3);
            R0 = __locvar_r08 + 12;
            uint __locvar_r18 = R1;
            uint __locvar_r38 = __locvar_r18;
            Write32(__locvar_r38, R4);
            Write32(__locvar_r38 + 4, R5);
            Write32(__locvar_r38 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r38, 3);
            R1 = __locvar_r18 + 12;
            R0 = 24u;
            // R9 moves on by one 24-byte block per pass. This is the only loop in which the source
            // advances.
            R9 = R9 + R0;
            R3 = R3 + 0x18;
            R2 = R2 - 1;
            {
                uint __locvar_r09 = R2;
                uint __locvar_r19 = 0u;
                uint __locvar_r29 = __locvar_r09 - __locvar_r19;
                ctx.N = (__locvar_r29 & 0x80000000) != 0; ctx.V = ((__locvar_r09 ^ __locvar_r19) & (__locvar_r09 ^ __locvar_r29) & 0x80000000) != 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop1;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // Leaves the zero case for label3, which writes the value 8.
            goto label3;
        // The selector-1 path. It calls sub_801D4C0 and then branches on the word at offset 0 just
        // as the selector-0 path does.
        label0:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337221u;
            Funcs.sub_801D4C0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337220u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            R0 = Loads.Word(R4, 671098880u);
            R0 = Loads.Word(R0, 3492532267u);
            {
                uint __locvar_r010 = R0;
                ctx.Z = __locvar_r010 == 0;
            }
            // A zero word goes to label2, which has the same advancing copy as the block before
            // loop1.
            if (ctx.Z) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label2;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(6, 2, 2, 0, 2);
            // Here R8 keeps the fixed address and R12 holds the fixed source, the reverse of
            // loop0's roles. R9 is set to the same block that loop0's setup uses.
            R7 = R4;
            R2 = 135118488u;
            R9 = R2;
            R8 = R7;
            R3 = 135118460u;
            R12 = R3;
            R3 = 0u;
            R2 = 0x00000003u;
        // Four passes, with the same countdown and the same fixed-source copy as loop0. When it
        // ends it falls through into label1.
        loop2:;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(6, 0, 2, 3, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            R4 = R8;
            R1 = Loads.Word(R4, 834154936u);
            R1 = R1 + R3;
            R1 = R1 + (184u);
            R0 = R12;
            uint __locvar_r011 = R0;
            uint __locvar_r411 = __locvar_r011;
            R4 = Read32(__locvar_r411, 3362834544u);
            R5 = Read32(__locvar_r411 + 4, 3362834544u);
            R6 = Read32(__locvar_r411 + 8, 3362834544u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r411, 3);
            R0 = __locvar_r011 + 12;
            uint __locvar_r111 = R1;
            uint __locvar_r311 = __locvar_r111;
            Write32(__locvar_r311, R4);
            Write32(__locvar_r311 + 4, R5);
            Write32(__locvar_r311 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r311, 3);
            R1 = __locvar_r111 + 12;
            uint __locvar_r012 = R0;
            uint __locvar_r412 = __locvar_r012;
            R4 = Read32(__locvar_r412, 857223960u);
            R5 = Read32(__locvar_r412 + 4, 857223960u);
            R6 = Read32(__locvar_r412 + 8, 857223960u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r412, 3);
            R0 = __locvar_r012 + 12;
            uint __locvar_r112 = R1;
            uint __locvar_r312 = __locvar_r112;
            Write32(__locvar_r312, R4);
            Write32(__locvar_r312 + 4, R5);
            Write32(__locvar_r312 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r312, 3);
            R1 = __locvar_r112 + 12;
            R3 = R3 + 0x18;
            R2 = R2 - 1;
            {
                uint __locvar_r013 = R2;
                uint __locvar_r113 = 0u;
                uint __locvar_r213 = __locvar_r013 - __locvar_r113;
                ctx.N = (__locvar_r213 & 0x80000000) != 0; ctx.V = ((__locvar_r013 ^ __locvar_r113) & (__locvar_r013 ^ __locvar_r213) & 0x80000000) != 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop2;
            }
        // Reached only after loop0 or loop2, so R7 holds the fixed address and R9 the value from
        // their setup. The copy that follows overwrites the first 24 bytes the loop wrote at
        // pointer + 184.
        label1:;
            AGBModern.Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 0, 2, 4, 2);
            // R7 is used rather than R4 because the loops have replaced R4 with copied data. Every
            // path into label1, label3 and label4 sets R7 from R4 beforehand.
            R1 = Loads.Word(R7, 1179141704u);
            R1 = R1 + (184u);
            R0 = R9;
            uint __locvar_r014 = R0;
            uint __locvar_r114 = __locvar_r014;
            R2 = Read32(__locvar_r114, 3359164472u);
            R5 = Read32(__locvar_r114 + 4, 3359164472u);
            R6 = Read32(__locvar_r114 + 8, 3359164472u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r114, 3);
            R0 = __locvar_r014 + 12;
            uint __locvar_r115 = R1;
            uint __locvar_r215 = __locvar_r115;
            Write32(__locvar_r215, R2);
            Write32(__locvar_r215 + 4, R5);
            Write32(__locvar_r215 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r215, 3);
            R1 = __locvar_r115 + 12;
            uint __locvar_r116 = R0;
            uint __locvar_r316 = __locvar_r116;
            R3 = Read32(__locvar_r316, 1748592697u);
            R4 = Read32(__locvar_r316 + 4, 1748592697u);
            R5 = Read32(__locvar_r316 + 8, 1748592697u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r316, 3);
            R0 = __locvar_r116 + 12;
            uint __locvar_r117 = R1;
            uint __locvar_r417 = __locvar_r117;
            Write32(__locvar_r417, R3);
            Write32(__locvar_r417 + 4, R4);
            Write32(__locvar_r417 + 8, R5);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r417, 3);
            R1 = __locvar_r117 + 12;
            // This reload replaces the advanced R1 from the copy. The call receives R0 = pointer +
            // 184 and R1 = pointer + 104.
            R1 = Loads.Word(R7, 817377464u);
            R0 = R1;
            R0 = R0 + (184u);
            {
                uint __locvar_r118 = R1;
                uint __locvar_r218 = 104u;
                uint __locvar_r318 = __locvar_r118 + __locvar_r218;
                ctx.N = (__locvar_r318 & 0x80000000) != 0; ctx.Z = __locvar_r318 == 0; ctx.C = __locvar_r318 < __locvar_r118; ctx.V = ((__locvar_r118 ^ __locvar_r318) & (__locvar_r218 ^ __locvar_r318) & 0x80000000) != 0;
                R1 = __locvar_r318;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337297u;
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337296u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            // Writes the halfword 9 at pointer + 196. Because the pointer is reread after the
            // call, the write goes to whatever the pointer holds at this point.
            R0 = Loads.Word(R7, 554246409u);
            {
                uint __locvar_r019 = R0;
                uint __locvar_r119 = 196u;
                uint __locvar_r219 = __locvar_r019 + __locvar_r119;
                ctx.C = __locvar_r219 < __locvar_r019; ctx.V = ((__locvar_r019 ^ __locvar_r219) & (__locvar_r119 ^ __locvar_r219) & 0x80000000) != 0;
                R0 = __locvar_r219;
            }
            {
                uint __locvar_r120 = 9u;
                // The value 9 sets N and Z on its own, while C and V remain from the add that
                // formed the address.
                ctx.N = (__locvar_r120 & 0x80000000) != 0; ctx.Z = __locvar_r120 == 0;
                R1 = __locvar_r120;
            }
            AGBModern.Memory.Write16(R0, (ushort)R1);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label5;
        // Reached only on selector 1 with a zero word at offset 0. It does the same advancing copy
        // as the block before loop1 and then falls into label3.
        label2:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(5, 1, 1, 0, 1);
            R7 = R4;
            R8 = R7;
            R6 = 135118512u;
            R9 = R6;
            R3 = 0u;
            R2 = 0x00000003u;
        loop3:;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(8, 0, 2, 3, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            R0 = R8;
            R1 = Loads.Word(R0, 834154936u);
            R1 = R1 + R3;
            R1 = R1 + (184u);
            R0 = R9;
            uint __locvar_r021 = R0;
            uint __locvar_r421 = __locvar_r021;
            R4 = Read32(__locvar_r421, 3362834544u);
            R5 = Read32(__locvar_r421 + 4, 3362834544u);
            R6 = Read32(__locvar_r421 + 8, 3362834544u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r421, 3);
            R0 = __locvar_r021 + 12;
            uint __locvar_r121 = R1;
            uint __locvar_r321 = __locvar_r121;
            Write32(__locvar_r321, R4);
            Write32(__locvar_r321 + 4, R5);
            Write32(__locvar_r321 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r321, 3);
            R1 = __locvar_r121 + 12;
            uint __locvar_r022 = R0;
            uint __locvar_r422 = __locvar_r022;
            R4 = Read32(__locvar_r422, 538451992u);
            R5 = Read32(__locvar_r422 + 4, 538451992u);
            R6 = Read32(__locvar_r422 + 8, 538451992u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r422, 3);
            R0 = __locvar_r022 + 12;
            uint __locvar_r122 = R1;
            uint __locvar_r322 = __locvar_r122;
            Write32(__locvar_r322, R4);
            Write32(__locvar_r322 + 4, R5);
            Write32(__locvar_r322 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r322, 3);
            R1 = __locvar_r122 + 12;
            R0 = 24u;
            R9 = R9 + R0;
            R3 = R3 + 0x18;
            R2 = R2 - 1;
            {
                uint __locvar_r023 = R2;
                uint __locvar_r123 = 0u;
                uint __locvar_r223 = __locvar_r023 - __locvar_r123;
                ctx.N = (__locvar_r223 & 0x80000000) != 0; ctx.V = ((__locvar_r023 ^ __locvar_r123) & (__locvar_r023 ^ __locvar_r223) & 0x80000000) != 0;
            }
            if (ctx.N == ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto loop3;
            }
        // Common tail for both advancing copies. It makes the same sub_8012CAC call as label1 but
        // writes the halfword 8 at pointer + 196.
        label3:;
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(4, 0, 1, 0, 1);
            R1 = Loads.Word(R7, 817377464u);
            R0 = R1;
            R0 = R0 + (184u);
            {
                uint __locvar_r124 = R1;
                uint __locvar_r224 = 104u;
                uint __locvar_r324 = __locvar_r124 + __locvar_r224;
                ctx.N = (__locvar_r324 & 0x80000000) != 0; ctx.Z = __locvar_r324 == 0; ctx.C = __locvar_r324 < __locvar_r124; ctx.V = ((__locvar_r124 ^ __locvar_r324) & (__locvar_r224 ^ __locvar_r324) & 0x80000000) != 0;
                R1 = __locvar_r324;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337371u;
            Funcs.sub_8012CAC(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337370u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 1, 2, 0, 1);
            R0 = Loads.Word(R7, 554180872u);
            {
                uint __locvar_r025 = R0;
                uint __locvar_r125 = 196u;
                uint __locvar_r225 = __locvar_r025 + __locvar_r125;
                ctx.C = __locvar_r225 < __locvar_r025; ctx.V = ((__locvar_r025 ^ __locvar_r225) & (__locvar_r125 ^ __locvar_r225) & 0x80000000) != 0;
                R0 = __locvar_r225;
            }
            {
                uint __locvar_r126 = 8u;
                ctx.N = (__locvar_r126 & 0x80000000) != 0; ctx.Z = __locvar_r126 == 0;
                R1 = __locvar_r126;
            }
            AGBModern.Memory.Write16(R0, (ushort)R1);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto label5;
        // Path for selectors other than 0 and 1. The destination is pointer + R2 × 24 + 184, built
        // with shifts. For example, R2 = 2 gives (2 << 1) + 2 = 6, then 6 << 3 = 48, and 48 + 184
        // = 232.
        label4:;
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(7, 0, 2, 3, 2);
            if (AGBModern.Scheduler.Cycles >= AGBModern.Scheduler.NextEvent) Recomp.HandleEvents(ctx);
            R0 = Loads.Word(R7, 411637897u);
            R1 = R2 << 1;
            R1 = R1 + R2;
            R1 = R1 << 3;
            R0 = R0 + R1;
            R0 = R0 + (184u);
            // R3 is never advanced, so each pass copies the same 24 bytes from one fixed source.
            R1 = R3;
            uint __locvar_r127 = R1;
            uint __locvar_r327 = __locvar_r127;
            R4 = Read32(__locvar_r327, 3379612016u);
            R5 = Read32(__locvar_r327 + 4, 3379612016u);
            R6 = Read32(__locvar_r327 + 8, 3379612016u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r327, 3);
            R1 = __locvar_r127 + 12;
            uint __locvar_r027 = R0;
            uint __locvar_r227 = __locvar_r027;
            Write32(__locvar_r227, R4);
            Write32(__locvar_r227 + 4, R5);
            Write32(__locvar_r227 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r227, 3);
            R0 = __locvar_r027 + 12;
            uint __locvar_r128 = R1;
            uint __locvar_r328 = __locvar_r128;
            R4 = Read32(__locvar_r328, 838939137u);
            R5 = Read32(__locvar_r328 + 4, 838939137u);
            R6 = Read32(__locvar_r328 + 8, 838939137u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r328, 3);
            R1 = __locvar_r128 + 12;
            uint __locvar_r028 = R0;
            uint __locvar_r228 = __locvar_r028;
            Write32(__locvar_r228, R4);
            Write32(__locvar_r228 + 4, R5);
            Write32(__locvar_r228 + 8, R6);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_r228, 3);
            R0 = __locvar_r028 + 12;
            // After the increment, the loop repeats while R2 is signed <= 3. R2 = 1, 2, 3 repeat
            // and 4 stops it, so there are four passes filling offsets 184 through 279.
            R2 = R2 + 1;
            {
                uint __locvar_r029 = R2;
                uint __locvar_r129 = 3u;
                uint __locvar_r229 = __locvar_r029 - __locvar_r129;
                ctx.N = (__locvar_r229 & 0x80000000) != 0; ctx.Z = __locvar_r229 == 0; ctx.C = __locvar_r029 >= __locvar_r129; ctx.V = ((__locvar_r029 ^ __locvar_r129) & (__locvar_r029 ^ __locvar_r229) & 0x80000000) != 0;
            }
            // This path skips sub_801D4C0, sub_8012CAC and the halfword write, and goes straight
            // to label5.
            if (ctx.Z || ctx.N != ctx.V) {
                AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto label4;
            }
        // Shared tail for every path. ResetUnusedInputStruct runs before ShowWindows.
        label5:;
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337417u;
            Funcs.ResetUnusedInputStruct(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337416u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 2 + CPUTiming.ROMFetch(5, 1, 1, 1, 1);
            // The pointer is reread from the fixed address itself because R4 now holds copied
            // data. ShowWindows gets R0 = pointer + 184 and R1 = R2 = 1.
            R0 = 33796688u;
            R0 = Loads.Word(R0, 553722113u);
            {
                uint __locvar_r030 = R0;
                uint __locvar_r130 = 184u;
                uint __locvar_r230 = __locvar_r030 + __locvar_r130;
                ctx.C = __locvar_r230 < __locvar_r030; ctx.V = ((__locvar_r030 ^ __locvar_r230) & (__locvar_r130 ^ __locvar_r230) & 0x80000000) != 0;
                R0 = __locvar_r230;
            }
            R1 = 1u;
            {
                uint __locvar_r231 = 1u;
                ctx.N = (__locvar_r231 & 0x80000000) != 0; ctx.Z = __locvar_r231 == 0;
                R2 = __locvar_r231;
            }
            AGBModern.Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            LR = 134337431u;
            Funcs.ShowWindows(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134337430u)) {
                return;
            }
            AGBModern.Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 0, 2, 1, 2);
            // Unwinds the frames in reverse order of the pushes. The R8/R9 pair comes first and
            // then R4–R7, which raises SP by 24.
            uint __locvar_sp32 = SP;
            R3 = Read32(__locvar_sp32, 1184974497u);
            R4 = Read32(__locvar_sp32 + 4, 1184974497u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_sp32, 2);
            SP += 8;
            R8 = R3;
            R9 = R4;
            uint __locvar_sp34 = SP;
            R4 = Read32(__locvar_sp34, 1191200512u);
            R5 = Read32(__locvar_sp34 + 4, 1191200512u);
            R6 = Read32(__locvar_sp34 + 8, 1191200512u);
            R7 = Read32(__locvar_sp34 + 12, 1191200512u);
            AGBModern.Scheduler.Cycles -= CPUTiming.SequentialSaving(__locvar_sp34, 4);
            SP += 16;
            uint __locvar_sp36 = SP;
            // The last pushed word, the entry LR, is popped into R0 and not into a program
            // counter. SP ends up 28 bytes higher, back at its entry value.
            R0 = Read32(__locvar_sp36, 0u);
            SP += 4;
            uint __locvar_r038 = R0;
            // Bit 0 of the popped address is passed along, and CPUTiming.JumpCycles prices the
            // jump from it.
            AGBModern.Scheduler.Cycles += CPUTiming.JumpCycles(__locvar_r038, (__locvar_r038 & 0x00000001) != 0);
            // A popped address equal to ret, ignoring bit 0, is a plain return to the caller, and
            // nothing else is done.
            if ((__locvar_r038 & ~1U) != (ret)) {
                // The unsigned subtraction makes lower targets wrap to large values, so only a
                // target from 0x0801D222 up to 0x0801D3A8 raises JumpError. Any other target is
                // handed to Recomp.IndirectJump.
                if ((__locvar_r038 & ~1U) - 0x0801D222u < 0x186) {
                    throw Recomp.JumpError(nameof(sub_801D220), 134337440u, __locvar_r038);
                } else {
                    Recomp.IndirectJump(ctx, __locvar_r038);
                }
            }
        }
    }
}
