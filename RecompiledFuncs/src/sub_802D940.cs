/*
 * Three routines act on a shared RecompContext. It holds registers R0–R14 and the N/Z/C/V flags,
 * memory goes through Memory and Loads, and each step adds its cost to Scheduler.Cycles. Each
 * routine pushes its saved registers and calls helpers whose results come back in R0 or in a stack
 * word addressed by R1. From those results it picks a numeric code and, on some paths, passes it
 * in R0 to sub_802D1A0. It then pops the saved return address and either returns normally or hands
 * that address to Recomp.IndirectJump. After every call the routine checks Recomp.IsUnwinding and
 * returns at once if TryResumeAt refuses, so no later step, including the stack restore, runs on
 * that path. The two larger routines reserve a zeroed word below the saved R4 and R14 and read
 * that word to choose a branch.
 */
using LibRecomp;
using AGBModern;

namespace RecompiledFuncs;

public static partial class Funcs {
    public static partial class Original {
        /// <summary>
        /// Pushes R4 and the return address, reserves one zeroed local word, and dispatches on that
        /// word once the lookup helpers have run: 2 goes to L1, 1 to L4, 5 to L0, and any other
        /// value goes straight to the exit at L2.
        /// </summary>
        public static void sub_802D940(RecompContext ctx) { // 0x802D940
            // Function size: 0xb0
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            // Pending scheduler events are serviced here once the cycle total reaches NextEvent;
            // this method checks only at entry.
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            // R4 goes to the lower word and R14 to the word above it; the exit reads them back in
            // that order after first stepping past the local slot.
            ctx.R13 = ctx.R13; uint r13_5 = ctx.R13 - 8;
            Memory.Write32(r13_5, ctx.R4);
            Memory.Write32(r13_5 + 4, ctx.R14);
            // The two stores to consecutive words are accounted for through SequentialSaving,
            // which is subtracted from the cycle total.
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_5, 2);
            ctx.R13 = ctx.R13 - 8;
            // Another 4 bytes are reserved for a local word, set to 0 before any call; the
            // dispatch below reads it whether or not the lookup that targets it runs.
            ctx.R13 = ctx.R13 - 4; uint uVar1 = 0;
            ctx.N = (int)uVar1 < 0;
            ctx.Z = uVar1 == 0;
            ctx.R0 = uVar1;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            // R14 gets an odd value one above the address given to TryResumeAt on the next line;
            // every call in this file uses the same pairing.
            ctx.R14 = 134404429;
            Funcs.sub_802C598(ctx);
            // During an unwind, execution continues here only if TryResumeAt accepts this resume
            // point; otherwise the method returns at once, leaving the pushed words and R13
            // unrestored.
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404428u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R4 = 33796856u;
            // R4 keeps the fixed base address for the rest of the method, and the pointer stored
            // there is reloaded after calls rather than cached in a register.
            ctx.R0 = Loads.Word(ctx.R4, 4159043557u);
            uint uVar2 = ctx.R0;
            uint uVar3 = 120;
            // The pointer plus 120 goes to sub_8012FD8 in R0; flags follow an add, with C set on
            // unsigned wrap and V on signed overflow.
            uint uVar4 = uVar2 + uVar3;
            ctx.N = (int)uVar4 < 0;
            ctx.Z = uVar4 == 0;
            ctx.C = uVar4 < uVar2;
            ctx.V = (int)((uVar2 ^ uVar4) & (uVar3 ^ uVar4)) < 0;
            ctx.R0 = uVar4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404439;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404438u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            // Shifting left by 24 keeps only the low byte of sub_8012FD8's result for the zero
            // test: 0x100 becomes 0 and takes the lookup branch, while 0x01 stays nonzero and
            // skips it.
            ctx.R0 = ctx.R0 << 24;
            uint uVar5 = ctx.R0;
            ctx.Z = uVar5 == 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                // Only when that byte is zero, sub_8013114 receives the same pointer plus 120 in
                // R0 and the local word's address in R1; the local word is read back right after
                // the call.
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint uVar2_2 = ctx.R0;
                uint uVar3_2 = 120;
                uint uVar4_2 = uVar2_2 + uVar3_2;
                ctx.N = (int)uVar4_2 < 0;
                ctx.Z = uVar4_2 == 0;
                ctx.C = uVar4_2 < uVar2_2;
                ctx.V = (int)((uVar2_2 ^ uVar4_2) & (uVar3_2 ^ uVar4_2)) < 0;
                ctx.R0 = uVar4_2;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134404455;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404454u)) { return; }
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
                // A local value other than 1 is also stored at offset 108 from the pointer
                // reloaded through R4; a value of 1 leaves that field alone.
                ctx.R1 = Loads.Word(ctx.R13, 3489779713u);
                uint uVar6 = ctx.R1 - 1;
                ctx.Z = uVar6 == 0;
                if (ctx.Z) { 
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                }
                else {
                    Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 0, 1, 1);
                    ctx.R0 = Loads.Word(ctx.R4, 2550175744u);
                    Memory.Write32(ctx.R0 + 108, ctx.R1);
                }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local word is reloaded and compared with 2 first; equality branches to L1.
            ctx.R0 = Loads.Word(ctx.R13, 3490304009u);
            uint uVar7 = ctx.R0 - 2;
            ctx.Z = uVar7 == 0;
            if (ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar2_3 = ctx.R0;
            uint uVar3_3 = 2;
            uint uVar4_3 = uVar2_3 - uVar3_3;
            ctx.N = (int)uVar4_3 < 0;
            ctx.Z = uVar4_3 == 0;
            ctx.V = (int)((uVar2_3 ^ uVar3_3) & (uVar2_3 ^ uVar4_3)) < 0;
            // Not-equal with N equal to V means signed greater than 2; those values go on to the
            // test against 5, and smaller ones, negatives included, are tested against 1. For
            // example 5 reaches L0, 1 reaches L4, and 0 or -3 end at L2.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint uVar2_4 = ctx.R0;
                uint uVar3_4 = 1;
                uint uVar4_4 = uVar2_4 - uVar3_4;
                ctx.N = (int)uVar4_4 < 0;
                ctx.Z = uVar4_4 == 0;
                ctx.C = uVar2_4 >= uVar3_4;
                ctx.V = (int)((uVar2_4 ^ uVar3_4) & (uVar2_4 ^ uVar4_4)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L4;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar2_5 = ctx.R0;
            uint uVar3_5 = 5;
            uint uVar4_5 = uVar2_5 - uVar3_5;
            ctx.N = (int)uVar4_5 < 0;
            ctx.Z = uVar4_5 == 0;
            ctx.C = uVar2_5 >= uVar3_5;
            ctx.V = (int)((uVar2_5 ^ uVar3_5) & (uVar2_5 ^ uVar4_5)) < 0;
            if (ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // L1 (value 2): a zero byte at offset 9 of the block R3 points to sends control to L3,
            // which passes code 14.
            L1: 
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(2, 1, 1, 2, 1);
            ctx.R0 = 33796856u;
            ctx.R3 = Loads.Word(ctx.R0, 671098880u);
            ctx.R0 = Memory.Read8(ctx.R3 + 9, 3491221527u);
            uint uVar8 = ctx.R0;
            uint uVar9 = 0;
            uint uVar10 = uVar8 - uVar9;
            ctx.Z = uVar10 == 0;
            ctx.C = uVar8 >= uVar9;
            ctx.V = (int)((uVar8 ^ uVar9) & (uVar8 ^ uVar10)) < 0;
            if (ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 4 + CPUTiming.ROMFetch(5, 1, 3, 1, 3);
            ctx.R2 = 33797264u;
            ctx.R1 = Memory.Read8(ctx.R3 + 16, 406853696u);
            // The byte b at offset 16 becomes an offset: ((b << 2) + b) << 2 is b times 20, plus
            // 240. For b = 3: 12 + 3 = 15, 15 << 2 = 60, 60 + 240 = 300. That offset is added to
            // the word loaded through R2, so R1 addresses entries 20 bytes apart.
            ctx.R0 = ctx.R1 << 2;
            ctx.R0 = ctx.R0 + ctx.R1;
            ctx.R0 = ctx.R0 << 2;
            ctx.R0 = ctx.R0 + 240;
            ctx.R1 = Loads.Word(ctx.R2, 2013820936u);
            ctx.R1 = ctx.R1 + ctx.R0;
            ctx.R0 = Memory.Read8(ctx.R1, 3641497868u);
            uint uVar11 = ctx.R0;
            uint uVar12 = 5;
            uint uVar13 = uVar11 - uVar12;
            ctx.Z = uVar13 == 0;
            ctx.C = uVar11 >= uVar12;
            ctx.V = (int)((uVar11 ^ uVar12) & (uVar11 ^ uVar13)) < 0;
            // Unsigned test: an entry byte of 5 or less goes to L3; only 6 and above continue.
            if (!ctx.C || ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            ctx.R0 = Memory.Read8(ctx.R3 + 10, 1116226184u);
            ctx.R1 = Memory.Read8(ctx.R1 + 4, 3507015944u);
            uint uVar14 = ctx.R0;
            uint uVar15 = ctx.R1;
            uint uVar16 = uVar14 - uVar15;
            ctx.Z = uVar16 == 0;
            ctx.C = uVar14 >= uVar15;
            ctx.V = (int)((uVar14 ^ uVar15) & (uVar14 ^ uVar16)) < 0;
            // The entry's byte at offset 4 must equal the byte at offset 10 of R3's block; a
            // mismatch also goes to L3.
            if (!ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L3;
            }
            // All three checks passed, so code 7 goes to sub_802D1A0 and control then jumps to the
            // exit.
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint uVar17 = 7;
            ctx.N = (int)uVar17 < 0;
            ctx.Z = uVar17 == 0;
            ctx.R0 = uVar17;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404537;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404536u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // L3 is the shared fallback for every failed check in L1 and passes code 14.
            L3: 
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint uVar18 = 14;
            ctx.N = (int)uVar18 < 0;
            ctx.Z = uVar18 == 0;
            ctx.R0 = uVar18;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404555;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404554u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // L0 (value 5): stores 12 at offset 4 of the word loaded from the fixed base, then
            // passes code 15.
            L0: 
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 2, 2, 1, 1);
            ctx.R0 = 33796856u;
            ctx.R1 = Loads.Word(ctx.R0, 1615355976u);
            ctx.R0 = 12u;
            Memory.Write32(ctx.R1 + 4, ctx.R0);
            uint uVar19 = 15;
            ctx.N = (int)uVar19 < 0;
            ctx.Z = uVar19 == 0;
            ctx.R0 = uVar19;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404571;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404570u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L2;
            // L4 (value 1) passes code 12 and falls straight into the exit.
            L4: 
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint uVar21 = 12;
            ctx.N = (int)uVar21 < 0;
            ctx.Z = uVar21 == 0;
            ctx.R0 = uVar21;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404583;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404582u)) { return; }
            L2: 
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // The first pop only steps past the local word; R4 is then read from its saved slot
            // and the saved R14 is read into R0, so R0 no longer holds a helper result on return.
            ctx.R13 = ctx.R13 + 4; uint r13_25 = ctx.R13;
            ctx.R4 = Memory.Read32(r13_25, 1191200512u);
            ctx.R13 = ctx.R13 + 4; uint r13_26 = ctx.R13;
            ctx.R0 = Memory.Read32(r13_26, 0u);
            ctx.R13 = ctx.R13 + 4; uint uVar20 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(uVar20, (uVar20 & 1) != 0);
            // A popped address equal to the entry link value returns normally; one inside the
            // range checked here, which starts just past the entry, raises Recomp.JumpError; any
            // other is followed through Recomp.IndirectJump.
            if ((uVar20 & ~1u) != _return) {
                if ((uVar20 & ~1u) >= 0x0802D942 && (uVar20 & ~1u) < 0x0802D9EE) { throw Recomp.JumpError("sub_802D940", 134404588u, uVar20); }
                Recomp.IndirectJump(ctx, uVar20);
            }
        }

        /// <summary>
        /// Same prologue and local word as sub_802D940, but calls sub_8012FD8 with the pointer plus
        /// 120 and again plus 200, then dispatches on the local word: 3 runs L2, 1 or 4 run L0, and
        /// other values exit.
        /// </summary>
        public static void sub_802D9F0(RecompContext ctx) { // 0x802D9F0
            // Function size: 0x70
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 2, 3, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13; uint r13_5 = ctx.R13 - 8;
            Memory.Write32(r13_5, ctx.R4);
            Memory.Write32(r13_5 + 4, ctx.R14);
            Scheduler.Cycles -= CPUTiming.SequentialSaving(r13_5, 2);
            ctx.R13 = ctx.R13 - 8;
            ctx.R13 = ctx.R13 - 4; uint uVar1 = 0;
            ctx.N = (int)uVar1 < 0;
            ctx.Z = uVar1 == 0;
            ctx.R0 = uVar1;
            Memory.Write32(ctx.R13, ctx.R0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404605;
            Funcs.sub_802C598(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404604u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(3, 1, 1, 1, 1);
            ctx.R4 = 33796856u;
            ctx.R0 = Loads.Word(ctx.R4, 4159043557u);
            uint uVar2 = ctx.R0;
            uint uVar3 = 120;
            uint uVar4 = uVar2 + uVar3;
            ctx.N = (int)uVar4 < 0;
            ctx.Z = uVar4 == 0;
            ctx.C = uVar4 < uVar2;
            ctx.V = (int)((uVar2 ^ uVar4) & (uVar3 ^ uVar4)) < 0;
            ctx.R0 = uVar4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404615;
            // This first call's R0 is overwritten by the reload on the next step, so only the
            // second call's result decides the branch.
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404614u)) { return; }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(2, 0, 1, 0, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4159043557u);
            uint uVar5 = ctx.R0;
            uint uVar6 = 200;
            uint uVar7 = uVar5 + uVar6;
            ctx.N = (int)uVar7 < 0;
            ctx.Z = uVar7 == 0;
            ctx.C = uVar7 < uVar5;
            ctx.V = (int)((uVar5 ^ uVar7) & (uVar6 ^ uVar7)) < 0;
            ctx.R0 = uVar7;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404623;
            Funcs.sub_8012FD8(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404622u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            ctx.R0 = ctx.R0 << 24;
            uint uVar8 = ctx.R0;
            ctx.Z = uVar8 == 0;
            // A nonzero low byte skips sub_8013114, leaving the local word as it was.
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += 1 + CPUTiming.ROMFetch(3, 0, 1, 0, 1);
                ctx.R0 = Loads.Word(ctx.R4, 1181304425u);
                uint uVar2_2 = ctx.R0;
                uint uVar3_2 = 200;
                uint uVar4_2 = uVar2_2 + uVar3_2;
                ctx.N = (int)uVar4_2 < 0;
                ctx.Z = uVar4_2 == 0;
                ctx.C = uVar4_2 < uVar2_2;
                ctx.V = (int)((uVar2_2 ^ uVar4_2) & (uVar3_2 ^ uVar4_2)) < 0;
                ctx.R0 = uVar4_2;
                ctx.R1 = ctx.R13;
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                ctx.R14 = 134404639;
                Funcs.sub_8013114(ctx);
                if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404638u)) { return; }
            }
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(1, 0, 1, 0, 1);
            // The local word is compared with 3 first; equality jumps to L2.
            ctx.R0 = Loads.Word(ctx.R13, 3490566157u);
            uint uVar9 = ctx.R0;
            uint uVar10 = 3;
            uint uVar11 = uVar9 - uVar10;
            ctx.N = (int)uVar11 < 0;
            ctx.Z = uVar11 == 0;
            ctx.C = uVar9 >= uVar10;
            ctx.V = (int)((uVar9 ^ uVar10) & (uVar9 ^ uVar11)) < 0;
            if (ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L2;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar2_3 = ctx.R0;
            uint uVar3_3 = 3;
            uint uVar4_3 = uVar2_3 - uVar3_3;
            ctx.N = (int)uVar4_3 < 0;
            ctx.Z = uVar4_3 == 0;
            ctx.V = (int)((uVar2_3 ^ uVar3_3) & (uVar2_3 ^ uVar4_3)) < 0;
            // Signed greater than 3 goes to the test against 4, where anything but 4 exits through
            // L1 and 4 falls into L0; smaller values reach L0 only when equal to 1. For example 4
            // and 1 reach L0, while 2, 5 or -1 exit.
            if (!ctx.Z && ctx.N == ctx.V) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            }
            else {
                Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
                uint uVar2_4 = ctx.R0;
                uint uVar3_4 = 1;
                uint uVar4_4 = uVar2_4 - uVar3_4;
                ctx.N = (int)uVar4_4 < 0;
                ctx.Z = uVar4_4 == 0;
                ctx.C = uVar2_4 >= uVar3_4;
                ctx.V = (int)((uVar2_4 ^ uVar3_4) & (uVar2_4 ^ uVar4_4)) < 0;
                if (ctx.Z) {
                    Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                    goto L0;
                }
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar2_5 = ctx.R0;
            uint uVar3_5 = 4;
            uint uVar4_5 = uVar2_5 - uVar3_5;
            ctx.N = (int)uVar4_5 < 0;
            ctx.Z = uVar4_5 == 0;
            ctx.C = uVar2_5 >= uVar3_5;
            ctx.V = (int)((uVar2_5 ^ uVar3_5) & (uVar2_5 ^ uVar4_5)) < 0;
            if (!ctx.Z) {
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L1;
            }
            // L0 passes code 12 and then exits.
            L0: 
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint uVar12 = 12;
            ctx.N = (int)uVar12 < 0;
            ctx.Z = uVar12 == 0;
            ctx.R0 = uVar12;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404671;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404670u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            goto L1;
            // L2 (value 3): after sub_802C688, the byte at offset 16 of the pointer reloaded
            // through R4 goes to ResetJobSlot in R0; ShiftJobSlotsDown then runs with whatever R0
            // ResetJobSlot leaves, and code 8 is passed last.
            L2: 
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404677;
            Funcs.sub_802C688(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404676u)) { return; }
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(0, 0, 2, 1, 1);
            ctx.R0 = Loads.Word(ctx.R4, 4033474665u);
            ctx.R0 = Memory.Read8(ctx.R0 + 16, 4177066232u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404685;
            Funcs.ResetJobSlot(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404684u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404689;
            Funcs.ShiftJobSlotsDown(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404688u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(3, 0, 0, 0, 0);
            uint uVar13 = 8;
            ctx.N = (int)uVar13 < 0;
            ctx.Z = uVar13 == 0;
            ctx.R0 = uVar13;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404695;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404694u)) { return; }
            L1: 
            Scheduler.Cycles += 2 + CPUTiming.ROMFetch(1, 0, 1, 1, 1);
            // Restores R4 and pops the return address into R0 in the same order as sub_802D940's
            // exit.
            ctx.R13 = ctx.R13 + 4; uint r13_25 = ctx.R13;
            ctx.R4 = Memory.Read32(r13_25, 1191200512u);
            ctx.R13 = ctx.R13 + 4; uint r13_26 = ctx.R13;
            ctx.R0 = Memory.Read32(r13_26, 0u);
            ctx.R13 = ctx.R13 + 4; uint uVar14 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(uVar14, (uVar14 & 1) != 0);
            if ((uVar14 & ~1u) != _return) {
                if ((uVar14 & ~1u) >= 0x0802D9F2 && (uVar14 & ~1u) < 0x0802DA5E) { throw Recomp.JumpError("sub_802D9F0", 134404700u, uVar14); }
                Recomp.IndirectJump(ctx, uVar14);
            }
        }

        /// <summary>
        /// Saves only R14, with no local word, and acts on sub_802DEE0's R0: values 2 and 3 call
        /// sub_802DF24 and pass a loaded code to sub_802D1A0, while 0, 1 and anything above 3 exit
        /// at once.
        /// </summary>
        public static void sub_802DA60(RecompContext ctx) { // 0x802DA60
            uint _return = ctx.R14 & ~1u;
            Scheduler.Cycles += CPUTiming.ROMFetch(0, 1, 2, 0, 0);
            if (Scheduler.Cycles >= Scheduler.NextEvent) {
                Recomp.HandleEvents(ctx);
            }
            ctx.R13 = ctx.R13; uint r13_3 = ctx.R13 - 4;
            Memory.Write32(r13_3, ctx.R14);
            ctx.R13 = ctx.R13 - 4;
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404711;
            Funcs.sub_802DEE0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404710u)) { return; }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar1 = ctx.R0;
            uint uVar2 = 1;
            uint uVar3 = uVar1 - uVar2;
            ctx.N = (int)uVar3 < 0;
            ctx.Z = uVar3 == 0;
            ctx.C = uVar1 >= uVar2;
            ctx.V = (int)((uVar1 ^ uVar2) & (uVar1 ^ uVar3)) < 0;
            // For R0 - 1 unsigned, C clear or Z set means R0 is 0 or 1; 0 - 1 wraps to 0xFFFFFFFF
            // with no carry.
            if (!ctx.C || ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            uint uVar2_2 = ctx.R0;
            uint uVar3_2 = 3;
            uint uVar4_2 = uVar2_2 - uVar3_2;
            ctx.N = (int)uVar4_2 < 0;
            ctx.Z = uVar4_2 == 0;
            ctx.C = uVar2_2 >= uVar3_2;
            ctx.V = (int)((uVar2_2 ^ uVar3_2) & (uVar2_2 ^ uVar4_2)) < 0;
            // C set with a nonzero result means R0 is above 3 unsigned: 4 exits, 3 sets Z and
            // continues, 2 clears C and continues.
            if (ctx.C && !ctx.Z) { 
                Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
                goto L0;
            }
            Scheduler.Cycles += CPUTiming.ROMFetch(2, 0, 0, 0, 0);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404723;
            Funcs.sub_802DF24(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404722u)) { return; }
            Scheduler.Cycles += 3 + CPUTiming.ROMFetch(1, 1, 2, 2, 1);
            // The code for sub_802D1A0 is read from memory here: the word at offset 4 of the
            // pointer stored at the fixed base address.
            ctx.R0 = 33796856u;
            ctx.R0 = Loads.Word(ctx.R0, 4160747519u);
            ctx.R0 = Loads.Word(ctx.R0 + 4, 4220713874u);
            Scheduler.Cycles += CPUTiming.ROMFetch(1, 1, 0, 0, 0);
            ctx.R14 = 134404733;
            Funcs.sub_802D1A0(ctx);
            if (Recomp.IsUnwinding && !Recomp.TryResumeAt(134404732u)) { return; }
            L0: 
            Scheduler.Cycles += 1 + CPUTiming.ROMFetch(0, 0, 1, 0, 1);
            uint r13_10 = ctx.R13; uint uVar4 = r13_10;
            ctx.R0 = Memory.Read32(uVar4, 3002643192u);
            ctx.R13 = r13_10 + 4; uint uVar5 = ctx.R0;
            Scheduler.Cycles += CPUTiming.JumpCycles(uVar5, (uVar5 & 1) != 0);
            // Same return check as the other methods, with the JumpError range starting just past
            // this method's entry.
            if ((uVar5 & ~1u) != _return) {
                if ((uVar5 & ~1u) >= 0x0802DA62 && (uVar5 & ~1u) < 0x0802DA84) { throw Recomp.JumpError("sub_802DA60", 134404734u, uVar5); }
                Recomp.IndirectJump(ctx, uVar5);
            }
        }
    }
}
